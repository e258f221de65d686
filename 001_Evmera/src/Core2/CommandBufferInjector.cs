using UnityEngine;

namespace Evmera.Core2
{
    /// <summary>
    /// The host object's component that adds the SDK's render commands to the camera.
    /// </summary>
    internal class CommandBufferInjector : MonoBehaviour
    {
    }
}
