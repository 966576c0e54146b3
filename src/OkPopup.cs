/// <summary>
/// Shows the message string in its text when it starts, then wires the close button.
/// </summary>
public class OkPopup : ClosablePopup {
	public string message;
	public CCText messageText;

	protected override void Start () {
		messageText.Text = message;
		base.Start();
	}
}
