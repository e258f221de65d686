/// <summary>
/// Holds the Adjust event tokens that AnalyticsService passes to AdjustTrackEvent for ad clicks,
/// impressions, reward completion and impression milestones. The fields are public static strings
/// rather than constants, so any code can reassign a token at runtime, and the new value is what
/// the next tracked event sends.
/// </summary>
public class AdjustEventToken
{
	public static string inter_click = "ADJUST_TOKEN_INTER_CLICK";

	public static string inter_impression = "ADJUST_TOKEN_INTER_IMPRESSION";

	public static string reward_click = "ADJUST_TOKEN_REWARD_CLICK";

	public static string reward_completed = "ADJUST_TOKEN_REWARD_COMPLETED";

	public static string reward_impression = "ADJUST_TOKEN_REWARD_IMPRESSION";

	public static string lv5_completed = "ADJUST_TOKEN_LV5_COMPLETED";

	public static string lv10_completed = "ADJUST_TOKEN_LV10_COMPLETED";

	public static string lv15_completed = "ADJUST_TOKEN_LV15_COMPLETED";

	public static string lv20_completed = "ADJUST_TOKEN_LV20_COMPLETED";

	public static string lv25_completed = "ADJUST_TOKEN_LV25_COMPLETED";

	public static string lv30_completed = "ADJUST_TOKEN_LV30_COMPLETED";

	public static string inter_impression_5 = "inter_impression_5";

	public static string reward_impression_4 = "ADJUST_TOKEN_REWARD_IMPRESSION_4";
}
