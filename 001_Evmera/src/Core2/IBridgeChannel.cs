namespace Evmera.Core2
{
    // Token: 0x02000057 RID: 87
    internal interface IBridgeChannel
    {
        // Token: 0x06000238 RID: 568
        void CallJs(int code, string data);

        // Token: 0x06000239 RID: 569
        void Release(int code);
    }
}
