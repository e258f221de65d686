/*
 * Server response carrying one flag, data.allowSendingLogs, nested in a Data struct.
 */
namespace Evmera.Communication.Models
{
    internal class LogResponseModel : ResponseModel
    {
        public Data data { get; set; }

        public struct Data
        {
            public bool allowSendingLogs { get; set; }
        }
    }
}
