using UnityEngine;

namespace Evmera.Utilities
{
    internal interface IViewPanel
    {
        string Caption();

        bool IsInteractable();

        void Open();

        void Dismiss();

        void Refresh();
    }
}
