// Stand-in for Unity's Resources (the host engine is not rebuilt): the asset the host registered
// at a path with Engine.AddResource, else a blank placeholder of the asked type: a new instance
// of a ScriptableObject type, a prefab-like GameObject kept out of the scene for a GameObject
// (or an untyped load, which in the project always asks for a prefab).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // A registered GameObject is an asset, as a prefab is: it leaves the scene's objects.
        internal static void Register(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject prefab)
            {
                foreach (Transform part in prefab.GetComponentsInChildren<Transform>(true))
                {
                    Engine.Objects.Remove(part.gameObject);
                }
            }
        }

        internal static void Clear() => assets.Clear();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset))
            {
                return asset;
            }
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance))
            {
                ScriptableObject created = ScriptableObject.CreateInstance(systemTypeInstance);
                created.name = name;
                return created;
            }
            if (systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Object))
            {
                var prefab = new GameObject(name);
                Engine.Objects.Remove(prefab);
                return prefab;
            }
            var placeholder = (Object)Activator.CreateInstance(systemTypeInstance, true);
            placeholder.name = name;
            return placeholder;
        }
    }
}
