using System.Collections.Generic;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// The private setters mean only this class can assign these fields.
    /// </summary>
    internal class LoginRequestModel : RequestModel
    {
        public string clientKey { get; private set; }
        public HardwareModel hardwareDescription { get; private set; }
        public string sdkVersion { get; private set; }
        /// <summary>
        /// Both dictionaries stay null unless this class assigns them.
        /// </summary>
        public Dictionary<string, string> userDescription { get; private set; }
        public Dictionary<string, bool> localSettings { get; private set; }

        public LoginRequestModel()
        {
        }
    }
}
