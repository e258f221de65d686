/*
 * Holds localized ad text, currently just the ad watermark string.
 */
namespace Evmera.Communication.Models
{
    internal struct LocalizationData
    {
        public string adWatermark { get; set; }
    }
}
