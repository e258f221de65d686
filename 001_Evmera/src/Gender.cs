/*
 * Gender values; Undefined is the default 0 and is separate from Unknown and Other.
 */
namespace Evmera
{
    public enum Gender
    {
        Undefined,
        Male,
        Female,
        Other,
        Unknown
    }
}
