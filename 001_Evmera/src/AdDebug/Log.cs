/*
 * Serializable record of one log entry, with every field held as a string.
 */
using System;

namespace Evmera.AdDebug
{
    [Serializable]
    internal struct Log
    {
        public string level;
        public string logger;
        public string value;
        public string createdAt;
    }
}
