using UnityEngine;

/// <summary>
/// The library of character skins and skills (Resources "Arr Character Library File/SkinCharacterLib");
/// entry 0 is the base character.
/// </summary>
public class SkinsLibrarySO : ScriptableObject
{
    public SkinLibraryEntry[] arrSkins;
}
