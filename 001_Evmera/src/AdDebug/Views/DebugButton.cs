using UnityEngine;

namespace Evmera.AdDebug.Views
{
    /// <summary>
    /// A button of the SDK's debug view.
    /// </summary>
    internal class DebugButton : MonoBehaviour
    {
    }
}
