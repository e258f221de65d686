namespace Evmera.Utility
{
    /// <summary>
    /// Reaches a beacon to subscribe to: aAP.DI(beacon).DG(callback).
    /// </summary>
    internal static class aAP
    {
        internal static LifetimeBeacon DI(LifetimeBeacon beacon)
        {
            return beacon;
        }
    }
}
