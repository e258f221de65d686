namespace Evmera.Native
{
    /// <summary>
    /// Marks a class whose members are answered by the platform's native side.
    /// </summary>
    public interface INativeClass
    {
    }
}
