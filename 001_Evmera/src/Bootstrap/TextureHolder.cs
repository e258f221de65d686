/*
 * Holds one texture and loads it asynchronously through ImageLoader, recording progress in
 * loadState: 1 while loading, 3 after success and 2 after an error. A successful load stores the
 * result through SetTexture, while an error leaves the stored texture as it was. GetTexture
 * returns whatever is stored, which is null until a texture is set.
 */
using Evmera.Utility;
using UnityEngine;
using Logger = Evmera.Utility.Logger;

namespace Evmera.Bootstrap
{
    internal class TextureHolder
    {
        private Texture2D texture;

        private int loadState;

        public Texture2D GetTexture()
        {
            return texture;
        }

        public void Load()
        {
            if (Debug.isDebugBuild)
            {
                new Logger(GetType().Name).Debug("Image load begin");
            }
            loadState = 1;
            new ImageLoader().SendAsync(delegate(Texture2D loaded)
            {
                loadState = 3;
                SetTexture(loaded);
                if (Debug.isDebugBuild)
                {
                    new Logger(GetType().Name).Debug("Image loaded " + loaded + ". " + texture);
                }
            }, delegate
            {
                loadState = 2;
                if (Debug.isDebugBuild)
                {
                    new Logger(GetType().Name).Debug("Image error");
                }
            });
        }

        public void SetTexture(Texture2D value)
        {
            if (Debug.isDebugBuild)
            {
                new Logger(GetType().Name).Debug("Set texture " + value);
            }
            texture = value;
        }
    }
}
