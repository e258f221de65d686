namespace Evmera.Core3
{
    internal enum ConsentState
    {
        Denied = 0,
        Granted
    }
}
