namespace Evmera.Utilities
{
    internal interface ISourceUnit
    {
        BaseUnit SourceUnit();
    }
}
