using TMPro;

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
        }

        private void Update()
        {
        }

        public SystemLoadingPopup()
        {
        }
    }
}
