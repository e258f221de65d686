using UnityEngine;

/// <summary>
/// What the level's bosses reach through one place: the player, the layers their effects go on
/// (ground, sky and front) and the chance, out of 100, that a boss at low health shows the banner.
/// </summary>
public class GameContext : SingletonMonoBehaviour<GameContext>
{
    public GameObject vFXGround;

    [SerializeField]
    private Transform vFXSkyLayer;

    [SerializeField]
    private Transform frontEffectLayer;

    [SerializeField]
    [Range(0, 100)]
    private int probabilityBannerShowLowHPBoss;

    public static Transform vFXSky => Instance.vFXSkyLayer;

    public static Transform frontEffect => Instance.frontEffectLayer;

    public PlayerController playerController => PlayerController.instance;

    // No context in the level means no chance.
    public static int getProbabilityBannerShowLowHPBoss()
    {
        return Instance != null ? Instance.probabilityBannerShowLowHPBoss : 0;
    }
}
