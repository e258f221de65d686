/*
 * Sequential-layout record filled by native code with IAB consent, privacy and response data.
 * Marshaling matches fields by order, so any change to their order or count must be made on the
 * native side too.
 */
using System.Runtime.InteropServices;

namespace Evmera.Native
{
    [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct NativeIABData
    {
        internal string Data;

        internal string Signature;

        internal int ResponseCode;

        internal int ErrorCode;

        internal string Message;

        internal float Value;

        internal string TcString;

        internal string UsPrivacyString;

        internal int GdprApplies;

        internal string fL;

        /// <summary>
        /// Without a MarshalAs attribute, a bool struct field marshals as a 4-byte Win32 BOOL, so
        /// the native side must use that size.
        /// </summary>
        internal bool aj;

        internal bool hp;

        internal string ht;

        internal int hu;

        internal bool hg;

        internal int he;

        internal bool kR;

        internal int kS;

        internal bool kT;

        internal int kU;

        internal string cp;

        /// <summary>
        /// The consent string is the record's first IAB field, TcString.
        /// </summary>
        internal string ConsentString => TcString;
    }
}
