using UnityEngine;

namespace Evmera.Bootstrap
{
    /// <summary>
    /// Marks the SDK's host object ("MelleRex"), the one object its services live on.
    /// </summary>
    internal class Importer : MonoBehaviour
    {
    }
}
