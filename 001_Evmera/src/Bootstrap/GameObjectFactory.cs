/*
 * Builds the SDK's host GameObject, created with an Importer component and then given QuitHandler
 * and RenderingEventManager, as a new object on every call.
 */
using Evmera.Utility;
using UnityEngine;

namespace Evmera.Bootstrap
{
    internal class GameObjectFactory : IFactory<GameObject>
    {
        private const string EncodedTag = "YWR2ZXJ0eQ==";

        public GameObject Create()
        {
            var gameObject = new GameObject("MelleRex", typeof(Importer));

            gameObject.AddComponent<QuitHandler>();
            gameObject.AddComponent<RenderingEventManager>();

            return gameObject;
        }
    }
}
