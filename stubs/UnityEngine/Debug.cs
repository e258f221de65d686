// Stand-in for Unity's Debug (the host engine is not rebuilt): prints with the level and keeps
// each line in Engine.Logs for tests to read.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        /// <summary>
        /// This stub always gives false; Unity gives true in the Editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;

        public static void Log(object message) => Engine.Log(LogType.Log, message?.ToString());

        public static void Log(object message, Object context) => Log(message);

        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));

        public static void LogWarning(object message) => Engine.Log(LogType.Warning, message?.ToString());

        public static void LogWarning(object message, Object context) => LogWarning(message);

        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));

        public static void LogError(object message) => Engine.Log(LogType.Error, message?.ToString());

        public static void LogError(object message, Object context) => LogError(message);

        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));

        public static void LogException(Exception exception) => Engine.Log(LogType.Exception, exception.ToString());
    }
}
