namespace Evmera.Core3
{
    // Token: 0x020000F9 RID: 249
    internal enum ResolveResult
    {
        // Token: 0x040002CD RID: 717
        Success = 0,
        // Token: 0x040002CE RID: 718
        Pending,
        // Token: 0x040002CF RID: 719
        Failed
    }
}
