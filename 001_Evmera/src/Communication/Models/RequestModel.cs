namespace Evmera.Communication.Models
{
    /// <summary>
    /// Base of every request to the ad server; tag names the request, and the server's address
    /// for it.
    /// </summary>
    internal abstract class RequestModel
    {
        protected RequestModel(string tag)
        {
            this.tag = tag;
        }

        public string tag { get; }
    }
}
