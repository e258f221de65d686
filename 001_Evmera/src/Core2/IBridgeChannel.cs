namespace Evmera.Core2
{
    internal interface IBridgeChannel
    {
        void CallJs(int code, string data);

        void Release(int code);
    }
}
