namespace Evmera.Core
{
    internal enum UnitState
    {
        Invalid = -1,
        Idle,
        Loading,
        Loaded,
        Showing,
        Hidden,
        Closed
    }
}
