using Evmera.Bootstrap;
using Evmera.Communication.Models;
using UnityEngine;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// Base for requests that must carry the caller's access token and application type: the
    /// current session's token and the settings' platform.
    /// </summary>
    internal class SignedRequestModel : RequestModel
    {
        public SignedRequestModel(string tag) : base(tag)
        {
            SessionHolder session = SdkBootstrap.GetCurrentSession();
            accessToken = session != null ? session.GetSessionInfo().Token : null;
            applicationType = EvmeraSettings.Platform.ToString();
        }

        public string accessToken { get; set; }
        public string applicationType { get; set; }
    }
}
