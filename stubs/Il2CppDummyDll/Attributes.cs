// Stand-in for the Il2CppDummyDll attributes (metadata markers left by a decompiler): empty.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }

    [AttributeUsage(AttributeTargets.All)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }

    [AttributeUsage(AttributeTargets.All)]
    public class AddressAttribute : Attribute
    {
        public string RVA;
        public string Offset;
        public string VA;
        public string Slot;
    }
}
