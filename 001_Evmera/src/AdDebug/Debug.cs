using System;
using System.Collections.Generic;
using System.Linq;
using Evmera.Communication.Models;
using Evmera.Networking;
using Newtonsoft.Json;

namespace Evmera.AdDebug
{
    /// <summary>
    /// The SDK's log: prints the levels that are switched on while logs are enabled, and keeps
    /// every entry so that it can be uploaded when the server allows it.
    /// </summary>
    internal class Debug
    {
        private const string DefaultLogger = "Evmera";

        internal static readonly Debug Instance = new Debug();

        private readonly List<Log> kept = new List<Log>();

        private LogSettingsModel logSettings;

        internal bool Enabled { get; set; }

        internal LogLevel LogLevel { get; set; }

        internal static void LogError(string message)
        {
            Instance.Write(LogLevel.Error, DefaultLogger, message);
        }

        internal void Write(LogLevel level, string logger, string message)
        {
            kept.Add(new Log { level = level.ToString(), logger = logger, value = message, createdAt = DateTime.UtcNow.ToString("o") });
            if (!Enabled || (LogLevel & level) == 0)
            {
                return;
            }

            string line = "[" + logger + "] " + message;
            if (level == LogLevel.Error)
            {
                UnityEngine.Debug.LogError(line);
            }
            else if (level == LogLevel.Warning)
            {
                UnityEngine.Debug.LogWarning(line);
            }
            else
            {
                UnityEngine.Debug.Log(line);
            }
        }

        /// <summary>
        /// Takes the server's log settings from the login reply.
        /// </summary>
        internal void SetLogSettings(LogSettingsModel settings)
        {
            logSettings = settings;
        }

        /// <summary>
        /// Uploads the kept entries, as many as fit in the server's size limit, when the server
        /// allows sending logs; its reply says whether later uploads are still allowed.
        /// </summary>
        internal void SendLogs(string accessToken)
        {
            if (!logSettings.allowSendingLogs || kept.Count == 0)
            {
                return;
            }

            var logs = new List<Log>();
            int size = 0;
            foreach (Log log in kept)
            {
                size += JsonConvert.SerializeObject(log).Length;
                if (size > logSettings.maxSizeBytes)
                {
                    break;
                }
                logs.Add(log);
            }
            kept.RemoveRange(0, logs.Count);
            var request = new LogRequestModel { accessToken = accessToken, logs = logs.ToArray() };
            new Transmitter().Post<LogResponseModel>(request, Transmitter.DefaultTimeout, response =>
            {
                logSettings.allowSendingLogs = response.data.allowSendingLogs;
            }, (code, detail) => Write(LogLevel.Warning, DefaultLogger, detail));
        }

        internal void Reset()
        {
            kept.Clear();
            logSettings = default(LogSettingsModel);
        }
    }
}
