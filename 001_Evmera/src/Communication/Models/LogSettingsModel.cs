/*
 * Log settings pairing a send permission flag with a byte-size limit.
 */
namespace Evmera.Communication.Models
{
    internal struct LogSettingsModel
    {
        public bool allowSendingLogs { get; set; }
        public int maxSizeBytes { get; set; }
    }
}
