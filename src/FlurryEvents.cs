/// <summary>
/// String constants used as analytics event names. The SCREEN_ values name screens; StatisticsPopup
/// and StorePopup store theirs through Configuration.lastScreen. The middle group are short outcome
/// and variant names such as clicked, closed or succeeded. The last group name player actions and
/// figures: sharing, save-me and turbo use, and collected items. Nothing here reads or sends them;
/// they are only shared names.
/// </summary>
public static class FlurryEvents
{
	public const string SCREEN_SUMMARY = "Screen_Summary";
	public const string SCREEN_SUMMARY_LOGIN = "Screen_SummaryLogin";
	public const string SCREEN_STORE = "Screen_Store";
	public const string SCREEN_REVIEW = "Screen_Review";
	public const string SCREEN_FREE = "Screen_Free";
	public const string SCREEN_SCRATCH_CARD = "Screen_ScratchCard";
	public const string SCREEN_STATISTICS = "Screen_Statistics";

	public const string BY_SESSION = "By_Session";
	public const string CLICKED = "Clicked";
	public const string CLOSED = "Closed";
	public const string SUCCEEDED = "Succeeded";
	public const string WITH_LOGIN = "With_Login";
	public const string WITH_INVITE = "With_Invite";
	public const string WITH_SAVE_ME = "With_SaveMe";
	public const string WITHOUT_SAVE_ME = "Without_SaveMe";

	public const string CARDS_BUY_CLICK = "Cards_Buy_Click";
	public const string CAVE_UNLOCK_POPUP = "Cave_Unlock_Popup";
	public const string GO_PAGE = "Go_Page";
	public const string GO_LOGIN_PAGE = "Go_Login_Page";
	public const string HOME_TAPPED = "Home_Tapped";
	public const string SHARE_CLICK = "Share_Click";
	public const string SHARE_SUMMARY = "Share_Summary";
	public const string SAVE_ME_CLICKED = "SaveMe_Clicked";
	public const string SAVE_ME_USED = "SaveMe_Used";
	public const string TURBO_USED = "Turbo_Used";
	public const string LONGEST_DISTANCE = "Longest_Distance";
	public const string COLLECTED_CHERRIES = "Collected_Cherries";
	public const string COLLECTED_MELONS = "Collected_Melons";
	public const string COLLECTED_BOXES = "Collected_Boxes";
	public const string COMBOS_MADE = "Combos_Made";
}
