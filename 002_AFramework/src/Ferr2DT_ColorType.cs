/// <summary>
/// Four color modes of Ferr2D terrain, valued 0 to 3 in order.
/// </summary>
public enum Ferr2DT_ColorType
{
	SolidColor,
	Gradient,
	DistanceGradient,
	PreserveVertColor
}
