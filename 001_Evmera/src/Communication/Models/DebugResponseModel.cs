/*
 * Response whose only payload is a flag for debug mode.
 */
namespace Evmera.Communication.Models
{
    internal class DebugResponseModel : ResponseModel
    {
        public bool IsDebugEnabled { get; set; }
    }
}
