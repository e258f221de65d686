using Evmera.AdDebug.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Evmera.Utilities
{
    internal interface IViewBuilder
    {
        Camera ViewCamera();

        Text TitleLabel();

        GameObject SpawnObject(string name, GameObject parent = null);

        void DestroyObject(GameObject gameObject);

        void Attach(GameObject gameObject);

        Image FindImage(GameObject gameObject);

        DebugButton CreateDebugButton(GameObject parent, string title);

        Text CreateLabel(GameObject parent, string text);

        VerticalLayoutGroup GetLayout(GameObject gameObject);

        void Detach(GameObject gameObject);

        VerticalLayoutGroup GetContentLayout(GameObject gameObject);
    }
}
