namespace Evmera.Native
{
    /// <summary>
    /// Native callback with four arguments, as the consent callbacks are raised from native code.
    /// </summary>
    internal delegate void NativeCallback<in T1, in T2, in T3, in T4>(T1 a, T2 b, T3 c, T4 d);
}
