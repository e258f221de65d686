using System.Runtime.InteropServices;

namespace Evmera.Native
{
    /// <summary>
    /// Sequential layout keeps the field order for native marshalling; do not reorder the fields.
    /// </summary>
    [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct NativeIABData
    {
        internal string Data;

        internal string Signature;

        internal int ResponseCode;
    }
}
