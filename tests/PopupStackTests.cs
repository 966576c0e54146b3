using UnityEngine;
using Xunit;

public class PopupStackTests : SceneTest
{
	public class Calls : MonoBehaviour
	{
		public int n;
		void closed() { n++; }
		public static Calls make() { return new GameObject("target").AddComponent<Calls>(); }
	}

	[Fact]
	public void popupsStackAndCallBack()
	{
		Calls calls = Calls.make();
		PopupManager.instance.showSettingsPopup("closed", calls.gameObject);
		GameObject settings = Scene.front();
		GameObject ok = PopupManager.instance.showOkPopup("hello", "closed", calls.gameObject);
		Engine.frame();
		Assert.Equal(-4f, settings.transform.position.z);
		Assert.Equal(-6f, ok.transform.position.z);
		OkPopup popup = ok.GetComponent<OkPopup>();
		Assert.Equal(calls.gameObject, popup.callbackTarget);
		Assert.Equal("hello", popup.messageText.Text);
		tap(popup.closeButton);
		Assert.Equal(1, calls.n);
		Assert.False(ok);
		Assert.True(settings && PopupManager.isPopupActive());
		tap(settings.GetComponent<SettingsMenuPopup>().closeButton);
		Assert.Equal(2, calls.n);
		Assert.False(settings || PopupManager.isPopupActive());
	}

	[Fact]
	public void sorryPopupShowsMessageAndCallsBack()
	{
		Calls calls = Calls.make();
		GameObject sorry = PopupManager.instance.showSorryPopup("sorry", "closed", calls.gameObject);
		Engine.frame();
		OkPopup popup = sorry.GetComponent<OkPopup>();
		Assert.Equal("sorry", popup.messageText.Text);
		tap(popup.closeButton);
		Assert.Equal(1, calls.n);
		Assert.False(sorry);
	}
}
