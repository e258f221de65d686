using TMPro;
using UnityEngine;

namespace AFramework.UI
{
    public class SystemLoadingPopup : BaseUIMenu
    {
        // Fields
        private TextMeshProUGUI mWaitText;

        /// <summary>
        /// Unity invokes Awake and Update by name, so no code calls them.
        /// </summary>
        private void Awake()
        {
            mWaitText = GetComponentInChildren<TextMeshProUGUI>();
        }

        /// <summary>
        /// The wait text grows by a dot each half second of real time, up to three, and starts
        /// again.
        /// </summary>
        private void Update()
        {
            int dots = (int)(Time.unscaledTime * 2f) % 4;
            mWaitText.text = mWaitText.text.TrimEnd('.') + new string('.', dots);
        }
    }
}
