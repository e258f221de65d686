/*
 * Static holder that groups three enums: session lifecycle state, a success, retry or failure
 * result code, and an on/off flag.
 */
namespace Evmera.Bootstrap
{
    internal static class SessionCodes
    {
        public enum SessionState
        {
            Idle,
            Active,
            Ended
        }

        public enum ResultCode
        {
            Success,
            Retry,
            Failure
        }

        internal enum SessionFlag
        {
            Disabled,
            Enabled
        }
    }
}
