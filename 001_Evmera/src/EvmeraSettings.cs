/*
 * Holds the SDK's configuration as a ScriptableObject singleton and exposes most of its serialized
 * fields through static properties that read and write the single Instance. API keys flow from
 * UpdateSettings or OnValidate into SetAPIKey. SetAPIKey decodes each key with DecodeAPIKey and
 * checks the decoded text against VALIDATE_PATTERN. On success it stores and saves the key and
 * takes the log level from the key's second '$'-separated field. previousAPIKey records the last
 * processed key, so OnValidate only repeats that work when apiKey changes. Most static accessors
 * go through Instance, so they need the asset to be loaded.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using Evmera.AdDebug;
using Evmera.Communication.Models;
using Evmera.Utility.Misc;
using Evmera.Utility.RenderPipeline;
using Debug = Evmera.AdDebug.Debug;

namespace Evmera
{
    public class EvmeraSettings : SOSingleton<EvmeraSettings, EvmeraSettingsFactory>, IEvmeraScriptableObject
    {
        public enum Mode
        {
            Mobile = 0,
            AR = 1,
            VR = 2
        }

        public enum ClickHandlingType
        {
            Internal = 0,
            External = 1
        }

        /// <summary>
        /// Rejects text that starts with 'undefined' and requires a '$' followed later by the host
        /// words and the com or internal ending that the pattern lists; it is applied to the
        /// decoded key, not the raw one.
        /// </summary>
        private const string VALIDATE_PATTERN = @"^(?!undefined).*\$\bhttps\b.*\badserver\b.*\b.\bevmera\b.\b(com|internal)\b.*$";
#pragma warning disable CS0067
        public event Action APIKeyChanged;
#pragma warning restore CS0067
        public event Action<bool> PublicLogsStateChanged;

        public const string VERSION = "4.1.0";
        public const string API_VERSION = "0.3";

        [SerializeField] private bool enableLogs;
        [SerializeField] private Mode platform;
        [SerializeField] private string apiKey;
        [SerializeField] private string hostUrl;
        [SerializeField] private bool isLazyLoadAllowed;
        [SerializeField, Obsolete("Deprecated")] private ClickHandlingType clickHandling;
        [SerializeField] private bool sandboxMode;
        [HideInInspector, SerializeField] private string renderPipelineType;
        [HideInInspector, SerializeField] private string renderPipelineVersion;

        private string applicationKey;
        private bool restrictUserData;
        private UserData userData;
        private HardwareModel hardwareModel;
        /// <summary>
        /// Last key that SetAPIKey processed; OnValidate compares apiKey with it to skip decoding
        /// and saving when the key is unchanged. Having no SerializeField, it is not stored in the
        /// asset, so it starts null after each load and the first OnValidate processes the stored
        /// key.
        /// </summary>
        private string previousAPIKey;
        private EvmeraLocalFeatures localSettings;
        private LogLevel evmeraLogLevel;
        /// <summary>
        /// Static, so unlike the instance fields it is not stored in the asset; it is read and
        /// written only through GetPublicLogsState and SetPublicLogsState.
        /// </summary>
        private static bool publicLogsState;

        public Camera MainCamera { get; private set; }
        public static string HostUrl => Instance.hostUrl;
        internal static HardwareModel GetHardwareModel()
        {
            return Instance.hardwareModel;
        }

        internal static void SetHardwareModel(HardwareModel value)
        {
            Instance.hardwareModel = value;
        }

        public static UserData UserData
        {
            get => Instance.userData;
            internal set => Instance.userData = value;
        }

        public static bool RestrictUserData
        {
            get => Instance.restrictUserData;
            set => Instance.restrictUserData = value;
        }

        public static bool SandboxMode
        {
            get => Instance.sandboxMode;
            set => Instance.sandboxMode = value;
        }

        public static string APIKey
        {
            get => Instance.apiKey;
            set => Instance.apiKey = value;
        }

        public static Mode Platform
        {
            get => Instance.platform;
            set => Instance.platform = value;
        }

        
        internal static bool GetPublicLogsState()
        {
            return publicLogsState;
        }

        internal static void SetPublicLogsState(bool value)
        {
            publicLogsState = value;
        }
        
        public static bool EnableLogs
        {
            get => Instance.enableLogs;
            set => Instance.enableLogs = value;
        }

        public static LogLevel EvmeraLogLevel
        {
            get => Instance.evmeraLogLevel;
            set => Instance.evmeraLogLevel = value;
        }

        public static bool IsAPIKeyValid
        {
            // Decodes the stored key on every read and is true only when the decoded text matches
            // VALIDATE_PATTERN.
            get => DecodeAPIKey(Instance.apiKey) != null;
        }

        public static bool IsLazyLoadAllowed
        {
            get => Instance.isLazyLoadAllowed;
            set => Instance.isLazyLoadAllowed = value;
        }

        [Obsolete("Deprecated")]
        public static ClickHandlingType ClickHandling
        {
            get => Instance.clickHandling;
            set => Instance.clickHandling = value;
        }

        internal static EvmeraLocalFeatures GetLocalSettings()
        {
            return Instance.localSettings;
        }

        internal static void SetLocalSettings(EvmeraLocalFeatures value)
        {
            Instance.localSettings = value;
        }

        public static Assembly ProductAssembly { get; set; }

        public static Assembly NativeAssembly { get; set; }

        /// <summary>
        /// Applies the asset's serialized values when the asset is first used.
        /// </summary>
        public void Initialize()
        {
            // Takes the same path Unity uses on validation: it pushes the log settings to Debug,
            // reprocesses the key if it changed and raises PublicLogsStateChanged.
            OnValidate();
        }

        public static void SetMainCamera(Camera camera)
        {
            Instance.MainCamera = camera;
        }

        public void ResetLogSettings()
        {
            OnValidate();
        }

        internal static RenderPipelineData GetRenderPipelineData()
        {
            // Builds a new RenderPipelineData from the two hidden serialized strings on each call.
            return new RenderPipelineData(Instance.renderPipelineType, Instance.renderPipelineVersion);
        }

        internal static void SetRenderPipelineData(string type, string version)
        {
            Instance.renderPipelineType = type;
            Instance.renderPipelineVersion = version;
            // Saves right after both fields are set, so the pair is written together.
            Instance.Save();
        }

        protected void OnValidate()
        {
            // Log settings are applied before key handling, so a valid new key's log level set in
            // SetAPIKey overrides the evmeraLogLevel written on the next line.
            Debug.Instance.Enabled = EnableLogs;
            Debug.Instance.LogLevel = evmeraLogLevel;
            if (!string.Equals(previousAPIKey, apiKey))
            {
                SetAPIKey(apiKey);
                // Recorded after SetAPIKey, which clears apiKey to an empty string for an invalid
                // key, so the cleared value is what the next comparison uses.
                previousAPIKey = apiKey;

                Save();
            }
            
            // Raised on every validation with the current enableLogs, whether or not that value
            // changed.
            PublicLogsStateChanged?.Invoke(enableLogs);
        }

        static void SetAPIKey(string key)
        {
            // A null key, or one containing 'undefined' in any letter case, leaves every field
            // untouched, and so does a missing Instance.
            if (Instance == null || !IsValidInput()) return;

            var keyValues = DecodeAPIKey(key);
            if (keyValues != null)
            {
                Instance.apiKey = key;
                Instance.Save();

                // The host stays the one the settings hold (hostUrl).
                // The second '$'-separated field sets the log level; Int32.Parse throws if it is
                // not an integer.
                Debug.Instance.LogLevel = Instance.evmeraLogLevel = (LogLevel) Int32.Parse(keyValues[1]);
                Instance.previousAPIKey = key;
            }
            else
            {
                // Reached for empty, odd-length or non-matching keys. For example, ClearAPIKey
                // passes string.Empty, which passes IsValidInput but decodes to null, so this
                // error is logged and the key, host and hardware model are cleared.
                Debug.LogError("Provided API key is invalid");
                Instance.apiKey = "";
                Instance.hostUrl = "";
                Instance.hardwareModel = new HardwareModel();
                Instance.previousAPIKey = Instance.apiKey;
            }

            bool IsValidInput() => key != null && !key.ToLower().Contains("undefined");
        }


        public static void ClearAPIKey()
        {
            if (Instance != null)
            {
                Instance.filePath = Instance.localFilePath = null;
                SetAPIKey(string.Empty);
                Instance.DeleteAssets();
            }
        }

        public static bool ValidateAPIKey(string key)
        {
            // Regex.IsMatch throws ArgumentNullException for a null key, so callers must pass a
            // non-null string.
            return Regex.IsMatch(key, VALIDATE_PATTERN);
        }

        /// <summary>
        /// Modifies and saves settings. <br />
        /// Use PublicLogsStateChanged to detect state changes
        /// </summary>
        /// <param name="apiKey">Application API key provided by Evmera</param>
        /// <param name="platform">Display environment</param>
        /// <param name="restrictUserData">Should user symbols be hidden to Evmera</param>
        /// <param name="userData">Optional user data</param>
        public static void UpdateSettings(string apiKey, Mode platform, bool restrictUserData, [Optional] UserData userData)
        {
            // Runs before the other fields are set. For a valid key it already sets
            // previousAPIKey, so the OnValidate call below does not decode or save the key again.
            SetAPIKey(apiKey);
            Instance.platform = platform;
            Instance.restrictUserData = restrictUserData;
            
            Instance.userData = userData;
            ApplicationSettings.Instance.UpdateApplicationSettings();

            // Pushes the log settings to Debug and raises PublicLogsStateChanged; the explicit
            // Save afterwards runs even when OnValidate skipped its own.
            Instance.OnValidate();
            Instance.Save();
        }

        private static string[] DecodeAPIKey(string apiKey)
        {
            // The key is read as pairs of characters, each pair giving one decoded character, so
            // null, empty and odd-length keys fail here.
            if (apiKey == null || apiKey.Length == 0 || apiKey.Length % 2 == 1) return null;

            var value = new char[apiKey.Length / 2];
            int j = 0;
            for (int i = 0; i < apiKey.Length; i += 2)
            {
                // Each character of a pair contributes three bits: the first its offset from '0'
                // masked to 0-7, the second that offset plus one, masked. For example, the pair
                // "12" gives c1 = 1 and c2 = (2 + 1) & 7 = 3, so the decoded char is (1 << 3) | 3
                // = 11.
                var c1 = (byte) ((apiKey[i] - 48) & 7);
                var c2 = (byte) (((apiKey[i + 1] - 48) + 1) & 7);
                value[j++] = (char) ((c1 << 3) | c2);
            }

            var str = new string(value);
            // Only text matching VALIDATE_PATTERN is split; SetAPIKey parses index 1 as the log
            // level.
            return !ValidateAPIKey(str) ? null : str.Split('$');
        }
    }
}
