/*
 * Bundles a session token, settings and localization; IsValid defaults to false.
 */
using Evmera.Communication.Models;

namespace Evmera.Bootstrap
{
    internal struct SessionInfo
    {
        public string Token;
        public SettingsData Settings;
        public LocalizationData Localization;
        public bool IsValid;
    }
}
