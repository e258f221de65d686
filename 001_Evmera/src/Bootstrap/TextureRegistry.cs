using System.Collections.Generic;
using Evmera.Utility;

namespace Evmera.Bootstrap
{
    /// <summary>
    /// Defers image reloads until the lifetime beacon becomes active, then flushes every deferred
    /// holder in one pass.
    /// </summary>
    internal static class TextureRegistry
    {
        private static readonly List<TextureHolder> pendingHolders;

        static TextureRegistry()
        {
            pendingHolders = new List<TextureHolder>();
            // The list is cleared after iterating rather than during it, because removing items
            // inside the foreach would throw.
            Beacons.Of(LifetimeBeacon.Instance).Subscribe((float _) => {
                foreach (var item in pendingHolders)
                {
                    item.Load();
                }
                pendingHolders.Clear();
            });
        }

        internal static void Register(TextureHolder holder)
        {
            if (LifetimeBeacon.IsActive)
            {
                holder.Load();
            }
            else
            {
                // The same holder can be added more than once and would then be loaded once per
                // entry when the list flushes.
                pendingHolders.Add(holder);
            }
        }

        internal static void Unregister(TextureHolder holder)
        {
            // While the beacon is active the list has already been flushed, so nothing is queued
            // to remove.
            if (LifetimeBeacon.IsActive)
            {
                return;
            }
            pendingHolders.Remove(holder);
        }
    }
}
