using Evmera.Communication.Models;
using UnityEngine;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// Base for requests that must carry the caller's access token and application type.
    /// </summary>
    internal class SignedRequestModel : RequestModel
    {
        public SignedRequestModel(string tag) : base(tag)
        {
        }

        public string accessToken { get; set; }
        public string applicationType { get; set; }
    }
}
