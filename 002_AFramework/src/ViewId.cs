/// <summary>
/// The stick-clash panels the UI shows and hides by name.
/// </summary>
public enum ViewId
{
    StickClashBasePanel,
    StickClashResultPanel,
    StickClashOpenChestPanel
}
