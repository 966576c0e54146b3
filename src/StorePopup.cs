/// <summary>
/// Records the store as the last screen, then wires the close button.
/// </summary>
public class StorePopup : ClosablePopup {
	public bool scrollToMelons;

	protected override void Start () {
		Configuration.lastScreen(FlurryEvents.SCREEN_STORE);
		base.Start();
	}
}
