namespace Evmera.Utility
{
    /// <summary>
    /// Base of a class with one shared instance, made on first use.
    /// </summary>
    internal abstract class SharedInstanceBase<T> where T : SharedInstanceBase<T>, new()
    {
        private static T shared;

        public static T Shared => shared ?? (shared = new T());
    }
}
