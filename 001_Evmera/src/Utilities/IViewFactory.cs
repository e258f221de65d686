using Evmera.AdDebug.Views;
using UnityEngine;

namespace Evmera.Utilities
{
    internal interface IViewFactory
    {
        IExpandable BuildExpandable(GameObject gameObject);
    }
}
