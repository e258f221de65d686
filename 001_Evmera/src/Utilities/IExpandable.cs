using Evmera.AdDebug.Views;

namespace Evmera.Utilities
{
    internal interface IExpandable
    {
        void Expand();

        void Collapse();
    }
}
