/// <summary>
/// Six fill modes of Ferr2D terrain, valued 0 to 5 in order.
/// </summary>
public enum Ferr2DT_FillMode
{
	Closed,
	Skirt,
	None,
	InvertedClosed,
	FillOnlyClosed,
	FillOnlySkirt
}
