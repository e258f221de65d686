using UnityEngine;

namespace Evmera.Bootstrap
{
    /// <summary>
    /// The host object's component for the SDK's render events (issued by the ad units).
    /// </summary>
    internal class RenderingEventManager : MonoBehaviour
    {
    }
}
