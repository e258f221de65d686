using System.Collections.Generic;
using UnityEngine;

namespace Evmera.Utility
{
    /// <summary>
    /// A lazily created, process-wide cache of loaded assets and shaders. It is not thread-safe and
    /// is meant for Unity's main thread.
    /// </summary>
    public static class AssetsManager
    {
        private static Dictionary<string, Object> dx;
        private static Dictionary<string, Shader> dY;

        public static T GetAsset<T>(string path) where T : Object
        {
            if (dx == null)
            {
                dx = new Dictionary<string, Object>();
            }
            // Failed loads are cached as null too, so a missing path is never retried until the
            // process restarts.
            if (!dx.TryGetValue(path, out var value))
            {
                value = Resources.Load<T>(path);
                if (!dx.ContainsKey(path))
                {
                    dx.Add(path, value);
                }
            }
            // A cached entry loaded under a different T fails this check and is logged, not
            // reloaded. For example, a path first read as a Texture2D and then requested as a
            // Sprite returns null.
            if (value is T)
            {
                return value as T;
            }

            new Logger("Assets Manager").Error("Can't load asset type @" + typeof(T).Name + "! Path: " + path);
            return null;
        }

        public static Shader GetShader(string name)
        {
            if (dY == null)
            {
                dY = new Dictionary<string, Shader>();
            }
            if (dY.TryGetValue(name, out var value))
            {
                return value;
            }

            // Like assets, a shader that is not found is cached as null and later calls return
            // null without searching again.
            value = Shader.Find(name);
            if (!dY.ContainsKey(name))
            {
                dY.Add(name, value);
            }
            return value;
        }
    }
}
