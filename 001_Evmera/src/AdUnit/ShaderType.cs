/*
 * Two shader choices, unlit or lit; Unlit is the default value 0.
 */
namespace Evmera.AdUnit
{
    public enum ShaderType
    {
        Unlit,
        Lit
    }
}
