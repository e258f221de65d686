using System;
using Evmera.Core2;

namespace Evmera.Checks.UnitChecks
{
    public class ViewPortChecker
    {
        private const float CheckInterval = 1f;

        /// <summary>
        /// These delegates are static, so every listener hears enter and exit events from all
        /// checker instances and stays subscribed until it is removed.
        /// </summary>
        private static Action<BaseUnit> unitEntered;
        private static Action<BaseUnit> unitExited;
        private BaseUnit unit;
        private ActionScheduler scheduler;

        internal static void AddUnitEnteredListener(Action<BaseUnit> action)
        {
            unitEntered += action;
        }

        /// <summary>
        /// Removal only succeeds when the same delegate instance that was added is passed; removing
        /// one that was never added is a no-op.
        /// </summary>
        internal static void RemoveUnitEnteredListener(Action<BaseUnit> action)
        {
            unitEntered -= action;
        }

        internal static void AddUnitExitedListener(Action<BaseUnit> action)
        {
            unitExited += action;
        }

        internal static void RemoveUnitExitedListener(Action<BaseUnit> action)
        {
            unitExited -= action;
        }

        internal void Initialize()
        {
        }

        internal void Start()
        {
        }

        internal void CheckViewport()
        {
        }

        private void UpdateViewport()
        {
        }
    }
}
