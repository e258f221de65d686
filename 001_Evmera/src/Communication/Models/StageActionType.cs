namespace Evmera.Communication.Models
{
    /// <summary>
    /// Internal action types; AdInteracted is the only one.
    /// </summary>
    internal enum StageActionType
    {
        AdInteracted
    }
}
