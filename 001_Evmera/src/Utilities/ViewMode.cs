namespace Evmera.Utilities
{
    // Token: 0x0200017D RID: 381
    internal enum ViewMode
    {
        // Token: 0x040004A9 RID: 1193
        Compact,
        // Token: 0x040004AA RID: 1194
        Expanded,
        // Token: 0x040004AB RID: 1195
        Fullscreen
    }
}
