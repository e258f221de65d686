/*
 * Enumerations for clipping operations, path end styles, and internal edge side and direction.
 */
namespace ClipperLibFerr
{
    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor };
    public enum EndType { etClosedPolygon, etClosedLine, etOpenButt, etOpenSquare, etOpenRound };
	internal enum EdgeSide { esLeft, esRight };
	internal enum Direction { dRightToLeft, dLeftToRight };
}
