/*
 * Tracks whether one ad unit is on screen and raises static entered and exited events when that
 * changes. Initialize must run before Start or Stop, since it creates the scheduler that both use.
 * The scheduler calls UpdateViewport at the interval, which stops the checks once the unit is null
 * and otherwise runs CheckViewport. CheckViewport compares IsInView with the last stored result.
 * IsInView requires an activated, rendering unit, then maps its position to viewport coordinates:
 * by screen size for UI units, else through the settings camera or Camera.main.
 */
using System;
using Evmera.AdUnit;
using Evmera.Core2;
using UnityEngine;

namespace Evmera.Checks.UnitChecks
{
    public class ViewPortChecker
    {
        private const float CheckInterval = 1f;

        /// <summary>
        /// Static, so a listener hears about every checker's unit, not only one.
        /// </summary>
        private static Action<BaseUnit> unitEntered;
        private static Action<BaseUnit> unitExited;
        private BaseUnit unit;
        private ActionScheduler scheduler;
        private bool inViewport;

        internal ViewPortChecker(BaseUnit unit)
        {
            this.unit = unit;
        }

        internal bool IsInViewport => inViewport;

        internal static void AddUnitEnteredListener(Action<BaseUnit> action)
        {
            unitEntered += action;
        }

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
            scheduler = new ActionScheduler(CheckInterval, UpdateViewport);
        }

        internal void Start()
        {
            scheduler.Start();
        }

        internal void Stop()
        {
            scheduler.Stop();
        }

        /// <summary>
        /// Tests the unit against the view and tells the listeners when it entered or left it.
        /// </summary>
        internal void CheckViewport()
        {
            bool inView = IsInView();
            // Only a change notifies. Because inViewport starts false, a unit visible on its first
            // check raises entered, and a hidden one raises nothing.
            if (inView == inViewport)
            {
                return;
            }
            inViewport = inView;
            if (inView)
            {
                unitEntered?.Invoke(unit);
            }
            else
            {
                unitExited?.Invoke(unit);
            }
        }

        /// <summary>
        /// The scheduler's tick: a unit that is gone stops its checks.
        /// </summary>
        private void UpdateViewport()
        {
            if (unit == null)
            {
                Stop();
                return;
            }
            CheckViewport();
        }

        /// <summary>
        /// In view when it is rendered and its centre lies in the camera's view (a UI unit: on
        /// the screen).
        /// </summary>
        private bool IsInView()
        {
            if (!unit.IsActivated || !unit.Renderer.IsRenderActive())
            {
                return false;
            }
            Vector3 point;
            if (unit.Configuration.RenderType == RenderType.UI)
            {
                Vector3 position = unit.transform.position;
                // Screen pixels scaled to 0..1: x 960 on a 1920-wide screen gives 0.5. Setting z
                // to 0 lets it pass the z test.
                point = new Vector3(position.x / Screen.width, position.y / Screen.height, 0f);
            }
            else
            {
                Camera camera = EvmeraSettings.Instance.MainCamera != null ? EvmeraSettings.Instance.MainCamera : Camera.main;
                if (camera == null)
                {
                    return false;
                }
                point = camera.WorldToViewportPoint(unit.transform.position);
            }
            // A negative z means the point is behind the camera, so it counts as out of view.
            return point.z >= 0f && point.x >= 0f && point.x <= 1f && point.y >= 0f && point.y <= 1f;
        }
    }
}
