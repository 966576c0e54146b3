/// <summary>
/// Records the statistics screen as the last screen, then wires the close button.
/// </summary>
public class StatisticsPopup : ClosablePopup {
	protected override void Start () {
		Configuration.lastScreen(FlurryEvents.SCREEN_STATISTICS);
		base.Start();
	}
}
