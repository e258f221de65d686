namespace Evmera.Utilities
{
    // Token: 0x02000177 RID: 375
    internal interface ISourceUnit
    {
        // Token: 0x06000955 RID: 2389
        BaseUnit SourceUnit();
    }
}
