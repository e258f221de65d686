namespace Evmera.Core3
{
    // Token: 0x020000C8 RID: 200
    internal enum ConsentState
    {
        // Token: 0x04000217 RID: 535
        Denied = 0,
        // Token: 0x04000218 RID: 536
        Granted
    }
}
