using UnityEngine;
using UnityEngine.Rendering;

namespace Evmera.Framework
{
    internal static class ExternalTextureCopier
    {
        private const string ShaderPath = "Shaders/AndroidExternalTextureCopy";

        private static readonly Material BlitMaterial = new Material(Resources.Load<Shader>(ShaderPath));

        /// <summary>
        /// Copies an external texture into a target by drawing it with a throwaway camera. If
        /// either texture is null, nothing happens.
        /// </summary>
        public static void CopyTexture(Texture from, Texture into)
        {
            if (from == null || into == null)
            {
                return;
            }
            
            // Culling mask 0 renders no scene objects, so only the queued blit writes into the
            // target. The camera lives on its own object for this one render.
            var host = new GameObject("ExternalTextureCopier");
            Camera camera = host.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 1;
            camera.cullingMask = 0;
            CommandBuffer buffer = new CommandBuffer();
            buffer.Blit(from, into, BlitMaterial);
            camera.AddCommandBuffer(CameraEvent.BeforeForwardOpaque, buffer);
            // The camera renders into the target only when it is a RenderTexture.
            camera.targetTexture = into as RenderTexture;
            camera.Render();
            camera.RemoveCommandBuffer(CameraEvent.BeforeForwardOpaque, buffer);
            buffer.Release();
            Object.Destroy(host);
        }
    }
}
