using UnityEngine;

namespace AFramework.UI
{
    /// <summary>
    /// A menu or popup of the framework's UI.
    /// </summary>
    public class BaseUIMenu : MonoBehaviour
    {
    }
}
