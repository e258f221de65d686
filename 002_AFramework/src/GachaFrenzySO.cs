using UnityEngine;

/// <summary>
/// The gacha's settings (Resources "GachaFrenzySO"): the skins of the pack on offer.
/// </summary>
public class GachaFrenzySO : ScriptableObject
{
    public static GachaFrenzySO Instance => Resources.Load<GachaFrenzySO>("GachaFrenzySO");

    public SkinPackList listSkinsForCurrentPack = new SkinPackList();
}
