/// <summary>
/// Shows the paid scratch-card count when onCardsBought is called, and can stop its running
/// coroutines.
/// </summary>
public class ScratchPopup : ClosablePopup {
	public CCText cardsText;

	public void stopScheduledTask () {
		StopAllCoroutines();
	}

	public void onCardsBought () {
		cardsText.Text = Configuration.scratchCards(ScratchData.CARD_TYPE_NAME[CARD_TYPE.PAID]).ToString();
	}
}
