/*
 * Internal rendering modes; Default has the value 0, so it is the initial value.
 */
namespace Evmera.Core
{
    internal enum RenderMode
    {
        Default,
        Texture,
        Mesh
    }
}
