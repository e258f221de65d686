/*
 * Gives each settings-asset type one lazily created instance: the factory makes it, its JSON file
 * path is set under the persistent data folder, and only then is Initialize called, so Initialize
 * can rely on filePath. Save reflects over the runtime type's fields marked [SerializeField] and
 * writes them as one JSON object to each non-empty path; DeleteAssets removes the same files.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;

namespace Evmera.Utility.Misc
{
    /// <summary>
    /// A settings asset with one instance, made by its factory on first use and initialized then.
    /// Save writes its serialized fields to filePath (and localFilePath); DeleteAssets removes
    /// those files.
    /// </summary>
    public abstract class SOSingleton<T, TFactory> : ScriptableObject
        where T : SOSingleton<T, TFactory>, IEvmeraScriptableObject
        where TFactory : IFactory<T>, new()
    {
        private static T instance;

        protected string filePath;

        protected string localFilePath;

        public static T Instance
        {
            get
            {
                // Unity's null check also treats a destroyed asset as null, so a destroyed
                // instance is recreated on the next access.
                if (instance == null)
                {
                    instance = new TFactory().Create();
                    instance.filePath = Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json");
                    instance.Initialize();
                }
                return instance;
            }
        }

        public void Save()
        {
            var values = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(f => f.GetCustomAttribute<SerializeField>() != null)
                .ToDictionary(f => f.Name, f => f.GetValue(this));
            string json = JsonConvert.SerializeObject(values);
            // An unset localFilePath is skipped, so in that case only filePath is written.
            foreach (string path in new[] { filePath, localFilePath }.Where(p => !string.IsNullOrEmpty(p)))
            {
                File.WriteAllText(path, json);
            }
        }

        public void DeleteAssets()
        {
            foreach (string path in new[] { filePath, localFilePath }.Where(p => !string.IsNullOrEmpty(p)))
            {
                File.Delete(path);
            }
        }
    }
}
