namespace Evmera.Core
{
    // Token: 0x02000174 RID: 372
    internal enum UnitState
    {
        // Token: 0x04000489 RID: 1161
        Invalid = -1,
        // Token: 0x0400048A RID: 1162
        Idle,
        // Token: 0x0400048B RID: 1163
        Loading,
        // Token: 0x0400048C RID: 1164
        Loaded,
        // Token: 0x0400048D RID: 1165
        Showing,
        // Token: 0x0400048E RID: 1166
        Hidden,
        // Token: 0x0400048F RID: 1167
        Closed
    }
}
