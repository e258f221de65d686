/*
 * Unity render pipeline kinds: built-in, URP or HDRP, with Unknown as the default 0.
 */
namespace Evmera.Utility.RenderPipeline
{
    public enum RenderPipelineType
    {
        Unknown,
        BuiltIn,
        URP,
        HDRP
    }
}
