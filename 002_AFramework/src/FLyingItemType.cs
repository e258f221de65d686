/// <summary>
/// Three kinds of flying item, valued Heart 0, Coin 1 and Magnet 2.
/// </summary>
public enum FLyingItemType
{
	Heart,
	Coin,
	Magnet
}
