/// <summary>
/// Uses TryAgainPopup's close and try-again buttons unchanged.
/// </summary>
public class UpgradesPopup : TryAgainPopup {
}
