/// <summary>
/// Fills its message with the box count through a localised placeholder.
/// </summary>
public class TreasureBoxPopup : ClosablePopup {
	public int boxes;
	public CCText boxesText;

	protected override void Start () {
		boxesText.Text = Localizer.getString("treasureBox_message", new string[]{boxes.ToString()});
		base.Start();
	}
}
