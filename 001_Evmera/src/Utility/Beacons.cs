namespace Evmera.Utility
{
    /// <summary>
    /// Reaches a beacon to subscribe to: Beacons.Of(beacon).Subscribe(callback).
    /// </summary>
    internal static class Beacons
    {
        internal static LifetimeBeacon Of(LifetimeBeacon beacon)
        {
            return beacon;
        }
    }
}
