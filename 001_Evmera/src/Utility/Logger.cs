using Evmera.AdDebug;

namespace Evmera.Utility
{
    /// <summary>
    /// A named writer to the SDK's log; each line carries the logger's name and its level.
    /// </summary>
    internal class Logger
    {
        private readonly string name;

        public Logger(string name)
        {
            this.name = name;
        }

        public void Debug(string message)
        {
            AdDebug.Debug.Instance.Write(LogLevel.Debug, name, message);
        }

        public void Warning(string message)
        {
            AdDebug.Debug.Instance.Write(LogLevel.Warning, name, message);
        }

        public void Error(string message)
        {
            AdDebug.Debug.Instance.Write(LogLevel.Error, name, message);
        }
    }
}
