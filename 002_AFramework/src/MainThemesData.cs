using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skins of one theme as the shop lists them: premium, rescue (won by level), coin (bought)
/// and the weapons of the skill tab, with the theme's own name and the random skin's cost.
/// </summary>
[CreateAssetMenu(fileName = "MainThemesData", menuName = "Scriptable Object/Main Themes")]
public class MainThemesData : ScriptableObject
{
    public string themeName;
    public bool isBoySkin;
    public bool isDefault;
    public List<string> names = new List<string>();
    public List<ThemeSkinData> premium = new List<ThemeSkinData>();
    public List<ThemeSkinData> rescue = new List<ThemeSkinData>();
    public List<ThemeSkinData> coin = new List<ThemeSkinData>();
    public List<ThemeWeaponData> weapons = new List<ThemeWeaponData>();
    [SerializeField] private int randomCost;
    public int coinRandomSkinIndex;
    public int rescueRandomSkinIndex;

    /// <summary>
    /// The coins the random skin costs.
    /// </summary>
    public int GetCoin()
    {
        return randomCost;
    }

    public List<ThemeWeaponData> GetWeapons()
    {
        return weapons;
    }

    /// <summary>
    /// Whether the item may be used: it is owned, or an ad gave it (see SetSkinFalg).
    /// </summary>
    public bool GetSkinFalg(int index, SkinShopType type)
    {
        switch (type)
        {
            case SkinShopType.Premium:
                return premium[index].isUnlocked || premium[index].granted;
            case SkinShopType.Rescue:
                return rescue[index].IsUnlocked() || rescue[index].granted;
            case SkinShopType.Coin:
                return coin[index].IsUnlocked() || coin[index].granted;
            default:
                return weapons[index].isUnlocked || weapons[index].granted;
        }
    }

    public void SetSkinFalg(int index, bool value, SkinShopType type)
    {
        switch (type)
        {
            case SkinShopType.Premium:
                premium[index].granted = value;
                break;
            case SkinShopType.Rescue:
                rescue[index].granted = value;
                break;
            case SkinShopType.Coin:
                coin[index].granted = value;
                break;
            default:
                weapons[index].granted = value;
                break;
        }
    }
}
