/*
 * Offers fifteen public demo-loading methods and a GUIHide flag; every method body here, Update
 * included, is empty, so calling any of them changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ToonFX
{
    public class ToonFXSceneSelect : MonoBehaviour
    {
        public bool GUIHide;

        /// <summary>
        /// Public and parameterless, so each of these can be picked as a Button OnClick target in
        /// the Inspector.
        /// </summary>
        public void LoadSceneDemo1() { }

        public void LoadSceneDemo2() { }

        public void LoadSceneDemo3() { }

        public void LoadSceneDemo4() { }

        public void LoadSceneDemo5() { }

        public void LoadSceneDemo6() { }

        public void LoadSceneDemo7() { }

        public void LoadSceneDemo8() { }

        public void LoadSceneDemo9() { }

        public void LoadSceneDemo10() { }

        public void LoadSceneDemo11() { }

        public void LoadSceneDemo12() { }

        public void LoadSceneDemo13() { }

        public void LoadSceneDemo14() { }

        public void LoadSceneDemo15() { }

        private void Update() { }
    }
}
