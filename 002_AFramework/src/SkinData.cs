using System;

/// <summary>
/// A skin choice of the stick-clash mode.
/// </summary>
[Serializable]
public class SkinData
{
    public int currentSkin;
}
