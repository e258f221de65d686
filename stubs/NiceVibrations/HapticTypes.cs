// Stand-in for NiceVibrations (a device's haptics, not rebuilt): the haptic kinds the game plays.
namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes
    {
        Selection,
        Success,
        MediumImpact,
        LightImpact
    }
}
