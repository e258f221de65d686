namespace Evmera.Core3
{
    internal enum ResolveResult
    {
        Success = 0,
        Pending,
        Failed
    }
}
