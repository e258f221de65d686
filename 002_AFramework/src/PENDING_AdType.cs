// Placeholder for the enum of issue 3 (Ads and purchases); dropped at merge.
public enum AdType
{
	Top,
	Bottom
}
