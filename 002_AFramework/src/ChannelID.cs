/// <summary>
/// One id per channel, among them the home and game screens, shops and popups.
/// </summary>
public enum ChannelID
{
	RevivePopup,
	Home,
	Game,
	PausePopup,
	SkinShop,
	DailyReward,
	RequestCoin,
	ShopPopup,
	SpinPopup,
	PersonalShop,
	LotteryPopup,
	StickClash,
	Achievement,
	Dice
}
