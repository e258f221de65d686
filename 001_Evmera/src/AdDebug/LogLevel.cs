/*
 * Bit-flag log levels that can be combined, so Debug | Error has the value 5 (1 + 4).
 */
using System;

namespace Evmera.AdDebug
{
    [Flags]
    public enum LogLevel
    {
        None = 0,
        Debug = 1 << 0,
        Warning = 1 << 1,
        Error = 1 << 2
    }
}
