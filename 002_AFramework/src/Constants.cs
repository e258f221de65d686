/// <summary>
/// Save keys, analytics event names, fight numbers and time limits shared by the stick-clash
/// screens and fighters.
/// </summary>
public static class Constants
{
    public const string KEY_LEVEL = "StickClashLevel";
    public const string KEY_CHOSEN_SWORD_SKIN = "StickClashChosenSwordSkin";

    public const string CLICK_ADS_BUTTON = "click_ads_button";
    public const string CLICK_GETADS_COIN_WIN_SC = "click_getads_coin_win_sc";
    public const string CLICK_NO_THANK_WIN_SC = "click_no_thank_win_sc";
    public const string CLICK_NO_THANK_LOSE_SC = "click_no_thank_lose_sc";
    public const string CLICK_X2COIN_WIN_SC = "click_x2coin_win_sc";
    public const string WATCH_X2COIN_WIN_SC = "watch_x2coin_win_sc";

    public static class Fight
    {
        /// <summary>
        /// Fight ids: 0 is the clash, and levels run from 1 to 10.
        /// </summary>
        public const int CLASH_FIGHT = 0;
        public const int LEVEL_ONE_FIGHT = 1;
        public const int LEVEL_LAST_FIGHT = 10;
        /// <summary>
        /// ID_BOSS indexes STICKER_NAME_LIST, where entry 2 is "Boss", after StickMan at 0 and
        /// StickWomen at 1.
        /// </summary>
        public const int ID_BOSS = 2;
        public static readonly string[] STICKER_NAME_LIST = { "StickMan", "StickWomen", "Boss" };

        /// <summary>
        /// Spine skin names made from STICKER_NAME_LIST entries 0 and 1 with a 1 appended.
        /// </summary>
        public static class SkinCharSpinePlayer
        {
            public const string STICK_MAN1 = "StickMan1";
            public const string STICK_WOMEN1 = "StickWomen1";
        }
    }

    public static class Limits
    {
        /// <summary>
        /// Bounds of the random delay before an attack animation; the boss's range, 0.5 to 2, is
        /// shorter than the fighters' range of 1 to 3.
        /// </summary>
        public const float MIN_TIMEDELAY_RANDOM_ATTACK_ANIMATION = 1f;
        public const float MAX_TIMEDELAY_RANDOM_ATTACK_ANIMATION = 3f;
        public const float MIN_TIMEDELAY_RANDOM_ATTACK_ANIMATION_BOSS = 0.5f;
        public const float MAX_TIMEDELAY_RANDOM_ATTACK_ANIMATION_BOSS = 2f;
    }
}
