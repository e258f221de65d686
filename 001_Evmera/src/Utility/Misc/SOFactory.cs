using UnityEngine;

namespace Evmera.Utility.Misc
{
    /// <summary>
    /// Makes a settings asset.
    /// </summary>
    public class SOFactory<T> : IFactory<T> where T : ScriptableObject
    {
        public T Create()
        {
            return ScriptableObject.CreateInstance<T>();
        }
    }
}
