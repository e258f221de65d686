/*
 * Gathers device, graphics, XR, engine and render-pipeline facts into one hardware model, adds the
 * system language and user agent from the platform, and stores the model in the SDK settings; each
 * call builds a fresh model.
 */
using Evmera.Bootstrap;
using Evmera.Communication.Models;
using Evmera.Framework;
using UnityEngine;

namespace Evmera.Utility.Misc
{
    /// <summary>
    /// Describes the device and the application to the ad server: builds the settings' hardware
    /// model from what the device reports.
    /// </summary>
    internal class ApplicationSettings
    {
        /// <summary>
        /// One shared instance, and the class keeps no state of its own.
        /// </summary>
        public static readonly ApplicationSettings Instance = new ApplicationSettings();

        public void UpdateApplicationSettings()
        {
            // With RestrictUserData set, deviceID is left null, so no device identifier goes into
            // the model.
            var model = new HardwareModel
            {
                OperatingSystem = SystemInfo.operatingSystem,
                platform = EvmeraSettings.Platform.ToString(),
                deviceModel = SystemInfo.deviceModel,
                deviceType = SystemInfo.deviceType.ToString(),
                graphicsAPI = SystemInfo.graphicsDeviceType.ToString(),
                deviceID = EvmeraSettings.RestrictUserData ? null : SystemInfo.deviceUniqueIdentifier,
                HeadMountedDisplay = XRInputUtils.GetXrDeviceName(),
                supportsComputeShaders = SystemInfo.supportsComputeShaders,
                unityVersion = Application.unityVersion,
                screenResolution = new ScreenResolution(Screen.currentResolution),
                renderPipelineData = EvmeraSettings.GetRenderPipelineData()
            };
            SdkController.Platform.RequestSystemLanguage((language, success, code, message) =>
            {
                // The locale stays null when the language request reports failure.
                model.locale = success ? language : null;
            });
            model.userAgent = SdkController.Platform.UserAgent();
            EvmeraSettings.SetHardwareModel(model);
        }
    }
}
