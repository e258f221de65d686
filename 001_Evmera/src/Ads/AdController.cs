using UnityEngine;

namespace Evmera.Ads
{
    /// <summary>
    /// The SDK's ad service on the host object.
    /// </summary>
    internal class AdController : MonoBehaviour
    {
    }
}
