using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Core;
using UnityEngine;

namespace Evmera
{
    /// <summary>
    /// Base of the ad units placed in scenes. When it wakes it checks its configuration, takes
    /// the renderer of its render type, keeps its size to its ratio and shows its default texture
    /// (else the placeholder) through its shader unit until an ad comes.
    /// </summary>
    public abstract class BaseUnit : MonoBehaviour
    {
        private static int lastId;

        public abstract UnitConfiguration Configuration { get; }

        public abstract UnitType UnitType { get; }

        public int Id { get; private set; }

        public bool IsActivated { get; private set; }

        internal UnitSettings Settings { get; private set; }

        internal UnitRenderer Renderer { get; private set; }

        internal ShaderAdUnit ShaderUnit { get; private set; }

        /// <summary>
        /// The ad shown on the unit, null until one comes.
        /// </summary>
        internal WebViewAd Ad { get; set; }

        private void Awake()
        {
            Id = ++lastId;
            UnitConfiguration configuration = Configuration;
            if (configuration == null || !configuration.IsSetUp())
            {
                Refuse(UnitConfigurationValidator.InvalidSizeMessage);
                return;
            }
            Renderer = CreateRenderer(configuration.RenderType);
            Renderer.Initialize(this);
            if (!Renderer.IsRenderReady())
            {
                Refuse(UnitConfigurationValidator.MeshRequiredMessage);
                return;
            }
            Settings = new UnitSettings(configuration);
            SizeConfigurator.Configurate(gameObject, configuration.ViewData, configuration.RenderType);
            ShaderUnit = new ShaderUnitFactory().Create(this);
            ShaderUnit.LoadTexture(Renderer.GetDefaultTexture() ?? PlaceholderTextures.GetPlaceholderTexture(), null, false);
            IsActivated = true;
            EvmeraEvents.RaiseUnitActivated(this);
        }

        private void OnDestroy()
        {
            if (IsActivated)
            {
                IsActivated = false;
                EvmeraEvents.RaiseUnitDeactivated(this);
            }
        }

        private void Refuse(string message)
        {
            Debug.LogError("[Evmera] " + name + ": " + message);
            EvmeraEvents.RaiseUnitActivationFailed(this);
        }

        private static UnitRenderer CreateRenderer(RenderType renderType)
        {
            switch (renderType)
            {
                case RenderType.Sprite:
                    return new SpriteUnitRenderer();
                case RenderType.UI:
                    return new UIUnitRenderer();
                default:
                    return new MeshUnitRenderer();
            }
        }
    }
}
