using System;
using System.Collections.Generic;
using Evmera.AdUnit.Renderer;
using UnityEngine;

namespace Evmera.Core3
{
    internal interface IRendererPool
    {
        List<UnitRenderer> ActiveRenderers();

        void DrawRenderers(List<UnitRenderer> drawn, Camera camera);

        void RequestContexts(Action<IEnumerable<AdBase>> onFillProvided);

        void Flush();

        void ReleaseAll();
    }
}
