namespace Evmera.Core3
{
    // Token: 0x020000F8 RID: 248
    internal abstract class UnitResolver
    {
        // Token: 0x0600062C RID: 1580
        public abstract ResolveResult Resolve(AdBase ad);
    }
}
