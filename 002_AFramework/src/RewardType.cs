/// <summary>
/// Four values, Request, Impression, Completed and Cancel, numbered 0 to 3.
/// </summary>
public enum RewardType
{
	Request, Impression, Completed, Cancel
}
