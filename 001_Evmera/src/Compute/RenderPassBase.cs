using System;
using System.Collections.Generic;
using System.Linq;
using Evmera.AdUnit.Renderer;
using Evmera.Core3;
using UnityEngine;

namespace Evmera.Compute
{
    /// <summary>
    /// A render pass over the units' renderers: it is given the renderers drawn for a camera and
    /// answers which ads they hold.
    /// </summary>
    internal abstract class RenderPassBase : IRendererPool
    {
        private readonly List<UnitRenderer> renderers = new List<UnitRenderer>();

        protected Camera PassCamera { get; private set; }

        public List<UnitRenderer> ActiveRenderers()
        {
            return renderers.Where(renderer => renderer.Unit != null && renderer.IsRenderActive()).ToList();
        }

        public virtual void DrawRenderers(List<UnitRenderer> drawn, Camera camera)
        {
            renderers.Clear();
            renderers.AddRange(drawn);
            PassCamera = camera;
        }

        public abstract void RequestContexts(Action<IEnumerable<AdBase>> onFillProvided);

        public abstract void Flush();

        public virtual void ReleaseAll()
        {
            Flush();
            renderers.Clear();
        }
    }
}
