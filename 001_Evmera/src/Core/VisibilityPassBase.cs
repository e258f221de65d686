using System.Linq;
using Evmera.AdUnit.Renderer;
using UnityEngine;

namespace Evmera.Core
{
    /// <summary>
    /// Shared visibility pass: measures the renderers of a kind of unit and gives their ads their
    /// screen bounds, front to back (highest layer first, then nearest).
    /// </summary>
    internal abstract class VisibilityPassBase<TRenderer, TAd> where TRenderer : UnitRenderer where TAd : WebViewAd
    {
        protected abstract void Assign(Rect[] rects, TAd[] ads);

        protected abstract float GetDistance(TRenderer renderer);

        protected abstract Rect GetBounds(TRenderer renderer);

        protected abstract int GetLayerIndex(TRenderer renderer);

        /// <summary>
        /// Passes the ads whose units draw with this kind of renderer; returns them in the order
        /// measured.
        /// </summary>
        internal TAd[] Run(WebViewAd[] ads)
        {
            TAd[] measured = ads.OfType<TAd>().Where(ad => ad.Unit != null && ad.Unit.Renderer is TRenderer)
                .OrderByDescending(ad => GetLayerIndex((TRenderer)ad.Unit.Renderer))
                .ThenBy(ad => GetDistance((TRenderer)ad.Unit.Renderer)).ToArray();
            Assign(measured.Select(ad => GetBounds((TRenderer)ad.Unit.Renderer)).ToArray(), measured);
            return measured;
        }

        /// <summary>
        /// The screen rectangle, in pixels, of a world box seen by the camera.
        /// </summary>
        protected static Rect GetScreenRect(Camera camera, Vector3 center, Vector3 size)
        {
            Vector3 min = camera.WorldToScreenPoint(center - size / 2f);
            Vector3 max = camera.WorldToScreenPoint(center + size / 2f);
            return new Rect(Mathf.Min(min.x, max.x), Mathf.Min(min.y, max.y), Mathf.Abs(max.x - min.x), Mathf.Abs(max.y - min.y));
        }
    }
}
