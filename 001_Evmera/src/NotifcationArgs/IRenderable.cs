/*
 * Identified notification argument that also reports whether it is rendered.
 */
namespace Evmera.NotifcationArgs
{
    public interface IRenderable : IIdentified
    {
        bool IsRendered { get; }
    }
}
