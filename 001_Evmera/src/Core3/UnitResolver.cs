namespace Evmera.Core3
{
    internal abstract class UnitResolver
    {
        public abstract ResolveResult Resolve(AdBase ad);
    }
}
