/// <summary>
/// A popup with only the close behaviour ClosablePopup provides.
/// </summary>
public class FriendsPopup : ClosablePopup {
}
