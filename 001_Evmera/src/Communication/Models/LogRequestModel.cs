namespace Evmera.Communication.Models
{
    /// <summary>
    /// The only field this request adds to RequestModel is accessToken.
    /// </summary>
    internal class LogRequestModel : RequestModel
    {
        public string accessToken { get; set; }
    }
}
