using UnityEngine;

namespace Evmera.Ads.Templates
{
    /// <summary>
    /// The SDK's manager of the shown ads on the host object.
    /// </summary>
    internal class AdPresenter : MonoBehaviour
    {
    }
}
