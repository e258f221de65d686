/*
 * Adapts the unit's UI Image to the renderer interface; every member but Initialize uses the Image
 * that Initialize takes from the unit's object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evmera.AdUnit.Renderer
{
    /// <summary>
    /// Renderer for ad units drawn with a UI Image.
    /// </summary>
    public class UIUnitRenderer : UnitRenderer
    {
        internal Image Image { get; private set; }

        internal override RenderType GetRenderType()
        {
            return RenderType.UI;
        }

        internal override Material GetMaterial()
        {
            return Image.material;
        }

        internal override void SetMaterial(Material material)
        {
            Image.material = material;
        }

        internal override bool IsRenderReady()
        {
            return Image != null;
        }

        internal override void Initialize(BaseUnit unit)
        {
            base.Initialize(unit);
            Image = unit.GetComponent<Image>();
        }

        internal override void SetRenderingActive(bool active)
        {
            Image.enabled = active;
        }

        internal override bool IsRenderActive()
        {
            return Image.isActiveAndEnabled;
        }

        internal override void ResetRendering()
        {
            // Only the material is cleared, so the Image falls back to its default material and
            // keeps its sprite.
            Image.material = null;
        }

        internal override Texture GetDefaultTexture()
        {
            return Image.sprite != null ? Image.sprite.texture : null;
        }

        internal override Vector2 GetUnitSize()
        {
            // sizeDelta equals the rect's size only when its anchors meet, giving for example
            // (300, 250); with stretched anchors it is an offset from the parent's size.
            return Image.rectTransform.sizeDelta;
        }
    }
}
