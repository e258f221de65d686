using UnityEngine;

namespace Evmera.Utility.Misc
{
    /// <summary>
    /// Makes a settings asset: the one kept in Resources under the type's name.
    /// </summary>
    public class SOFactory<T> : IFactory<T> where T : ScriptableObject
    {
        public T Create()
        {
            return Resources.Load<T>(typeof(T).Name);
        }
    }
}
