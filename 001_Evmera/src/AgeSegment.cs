/*
 * Age groups; Undefined is the default value 0 and is distinct from Unknown.
 */
namespace Evmera
{
    public enum AgeSegment
    {
        Undefined,
        Child,
        Teen,
        Adult,
        Unknown
    }
}
