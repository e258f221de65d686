using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;

/// <summary>
/// The camera's shakes a boss asks for: a boom is the strongest preset.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    [SerializeField]
    private ProCamera2DShake shake;

    [SerializeField]
    private int presetBoom;

    public void ForceBoomCamera()
    {
        shake.Shake(presetBoom);
    }
}
