/*
 * Names the three render targets an ad unit can use: mesh, UI or sprite.
 */
namespace Evmera.AdUnit
{
    public enum RenderType
    {
        Mesh,
        UI,
        Sprite
    }
}
