using UnityEngine;

namespace Evmera.AdUnit.Renderer
{
    /// <summary>
    /// The Unity renderer an ad unit draws its ad with (mesh, sprite or UI), seen through one
    /// interface.
    /// </summary>
    public abstract class UnitRenderer
    {
        internal BaseUnit Unit { get; private set; }

        internal abstract RenderType GetRenderType();

        internal abstract Material GetMaterial();

        internal abstract void SetMaterial(Material material);

        internal abstract bool IsRenderReady();

        internal virtual void Initialize(BaseUnit unit)
        {
            Unit = unit;
        }

        internal abstract void SetRenderingActive(bool active);

        internal abstract bool IsRenderActive();

        internal abstract void ResetRendering();

        /// <summary>
        /// The texture the unit was given to show until its ads come, if any.
        /// </summary>
        internal virtual Texture GetDefaultTexture()
        {
            return null;
        }

        /// <summary>
        /// The unit's drawn size: world units for meshes and sprites, pixels for UI.
        /// </summary>
        internal abstract Vector2 GetUnitSize();
    }
}
