/*
 * Adapts the unit's SpriteRenderer to the renderer interface; every member but Initialize uses the
 * component that Initialize takes, so Initialize must run first.
 */
using UnityEngine;

namespace Evmera.AdUnit.Renderer
{
    /// <summary>
    /// Renderer for ad units drawn with a SpriteRenderer.
    /// </summary>
    public class SpriteUnitRenderer : UnitRenderer
    {
        internal SpriteRenderer SpriteRenderer { get; private set; }

        internal override RenderType GetRenderType()
        {
            return RenderType.Sprite;
        }

        internal override Material GetMaterial()
        {
            // The shared material is read and written, so a change reaches every renderer that
            // uses the same material asset.
            return SpriteRenderer.sharedMaterial;
        }

        internal override void SetMaterial(Material material)
        {
            SpriteRenderer.sharedMaterial = material;
        }

        internal void SetSprite(Sprite sprite)
        {
            SpriteRenderer.sprite = sprite;
        }

        internal override bool IsRenderReady()
        {
            // False when the unit's object has no SpriteRenderer; BaseUnit then refuses the unit.
            return SpriteRenderer != null;
        }

        internal override void Initialize(BaseUnit unit)
        {
            base.Initialize(unit);
            SpriteRenderer = unit.GetComponent<SpriteRenderer>();
        }

        internal override void SetRenderingActive(bool active)
        {
            SpriteRenderer.enabled = active;
        }

        internal override bool IsRenderActive()
        {
            // Also false while the object or any of its parents is inactive.
            return SpriteRenderer.enabled && SpriteRenderer.gameObject.activeInHierarchy;
        }

        internal override void ResetRendering()
        {
            SpriteRenderer.sprite = null;
        }

        internal override Texture GetDefaultTexture()
        {
            return SpriteRenderer.sprite != null ? SpriteRenderer.sprite.texture : null;
        }

        internal override Vector2 GetUnitSize()
        {
            // The size is the transform's world scale, not the sprite's bounds: a lossyScale of
            // (2, 1.5, 1) gives (2, 1.5).
            Vector3 scale = SpriteRenderer.transform.lossyScale;
            return new Vector2(scale.x, scale.y);
        }
    }
}
