using Evmera.AdDebug;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// Uploads the kept log entries, signed with the session's accessToken.
    /// </summary>
    internal class LogRequestModel : RequestModel
    {
        public LogRequestModel() : base("log")
        {
        }

        public string accessToken { get; set; }

        public Log[] logs { get; set; }
    }
}
