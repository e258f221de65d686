/*
 * Caches Unity assets loaded from Resources and shaders found by name, in two dictionaries created
 * on first use. Each path or name is loaded only once, and the result is stored and returned on
 * later calls even when it is null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evmera.Utility
{
    public static class AssetsManager
    {
        private static Dictionary<string, Object> assets;
        private static Dictionary<string, Shader> shaders;

        /// <summary>
        /// The cache is keyed by path alone, so an asset first loaded as one type and later
        /// requested as another is logged as an error and returned as null. A missing asset is also
        /// cached as null and logged on every request.
        /// </summary>
        public static T GetAsset<T>(string path) where T : Object
        {
            if (assets == null)
            {
                assets = new Dictionary<string, Object>();
            }
            if (!assets.TryGetValue(path, out var value))
            {
                value = Resources.Load<T>(path);
                if (!assets.ContainsKey(path))
                {
                    assets.Add(path, value);
                }
            }
            if (value is T)
            {
                return value as T;
            }

            new Logger("Assets Manager").Error("Can't load asset type @" + typeof(T).Name + "! Path: " + path);
            return null;
        }

        public static Shader GetShader(string name)
        {
            if (shaders == null)
            {
                shaders = new Dictionary<string, Shader>();
            }
            if (shaders.TryGetValue(name, out var value))
            {
                return value;
            }

            value = Shader.Find(name);
            if (!shaders.ContainsKey(name))
            {
                shaders.Add(name, value);
            }
            return value;
        }
    }
}
