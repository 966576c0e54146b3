using UnityEngine;
using Xunit;

public class SmokeTest : SceneTest
{
	[Fact]
	public void summaryOpens()
	{
		Scene.level.distancePassed = 75;
		PopupManager.instance.showEndGamePopup(Scene.level, "", null);
		Engine.frame();
		Engine.frame();
		Assert.NotNull(front<EndGameLoginPopup>());
	}
}
