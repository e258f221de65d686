namespace Evmera.Core
{
    // Token: 0x0200016C RID: 364
    internal interface IUnitHolder
    {
        // Token: 0x060008A5 RID: 2213
        BaseUnit CurrentUnit();
    }
}
