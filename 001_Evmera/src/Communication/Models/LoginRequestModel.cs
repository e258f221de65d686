/*
 * Builds the "login" request body at construction from static EvmeraSettings values: API key,
 * hardware model, SDK version, optional user data and local feature flags.
 */
using System.Collections.Generic;

namespace Evmera.Communication.Models
{
    internal class LoginRequestModel : RequestModel
    {
        public string clientKey { get; private set; }
        public HardwareModel hardwareDescription { get; private set; }
        public string sdkVersion { get; private set; }
        /// <summary>
        /// userDescription stays null when the settings restrict user data.
        /// </summary>
        public Dictionary<string, string> userDescription { get; private set; }
        public Dictionary<string, bool> localSettings { get; private set; }

        public LoginRequestModel() : base("login")
        {
            clientKey = EvmeraSettings.APIKey;
            hardwareDescription = EvmeraSettings.GetHardwareModel();
            sdkVersion = EvmeraSettings.VERSION;
            UserData userData = EvmeraSettings.UserData;
            // This is null either when user data is restricted or when no UserData is set.
            userDescription = EvmeraSettings.RestrictUserData || userData == null ? null : UserData.GetModel(userData);
            EvmeraLocalFeatures features = EvmeraSettings.GetLocalSettings();
            // Missing local settings give an empty dictionary rather than null, unlike
            // userDescription.
            localSettings = features != null ? EvmeraLocalFeatures.GetFeatureFlags(features) : new Dictionary<string, bool>();
        }
    }
}
