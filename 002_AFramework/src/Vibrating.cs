using MoreMountains.NiceVibrations;
using UnityEngine;

/// <summary>
/// Makes the phone vibrate when its object is revealed, while vibration is on.
/// </summary>
public class Vibrating : MonoBehaviour
{
    public void Vibrate()
    {
        if (PlayerPrefs.GetInt(GameController.VibrateKey, 1) == 1)
        {
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
        }
    }
}
