using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	static T live<T>(GameObject prefab) where T : Component
	{
		var go = (GameObject)Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
		return go.GetComponent<T>();
	}

	[Fact]
	public void cherriesTextAndIconFollow()
	{
		Configuration.cherries(12345);
		GameObject prefab = Engine.loadPrefab("cherries", typeof(CherriesUpdate));
		CCText text = prefab.GetComponent<CherriesUpdate>().cherriesText;
		text.transform.localPosition = new Vector3(2, 0, 0);
		text.Font = new CCFont { spaceAdvance = 0.5f };
		for (char c = '0'; c <= '9'; c++)
			text.Font.chars[c] = new CCFont.Char { width = 0.5f + (c - '0') * 0.1f, xOffset = 0.1f };
		text.Font.chars[' '] = new CCFont.Char { width = 0.2f };
		CherriesUpdate counter = live<CherriesUpdate>(prefab);
		Engine.frame();
		Assert.Equal("12 345", counter.cherriesText.Text);
		Assert.Equal(2 + 4.5f + 0.7f + 0.75f, counter.iconToReposition.position.x, 4);
		Configuration.cherries(9);
		Engine.frame();
		Assert.Equal("9", counter.cherriesText.Text);
		Assert.Equal(2 + 1.5f + 0.75f, counter.iconToReposition.position.x, 4);
	}

	[Fact]
	public void bonusShownThenHidden()
	{
		var bonus = live<DailyChallengeCompletedBonus>(Engine.loadPrefab("bonus", typeof(DailyChallengeCompletedBonus)));
		bonus.cherry.SetActive(false);
		bonus.bonus.gameObject.SetActive(false);
		bonus.startAnimation(250);
		Assert.Equal("+250", bonus.bonus.Text);
		Assert.Equal(-8, bonus.bonus.transform.position.x);
		Assert.Equal(8, bonus.cherry.transform.position.x);
		Engine.runSeconds(4.75f);
		Assert.Equal(0, bonus.bonus.transform.position.x);
		Assert.Equal(0, bonus.cherry.transform.position.x);
		Engine.runSeconds(2.55f);
		Assert.True(bonus.cherry.activeSelf && bonus.bonus.gameObject.activeSelf);
		Engine.runSeconds(0.1f);
		Assert.False(bonus.cherry.activeSelf || bonus.bonus.gameObject.activeSelf);
	}

	[Fact]
	public void pulseCycleThenStop()
	{
		var pulse = new GameObject("pulse").AddComponent<PulsingPopup>();
		pulse.gameObject.SetActive(false);
		pulse.startPulse(true);
		Assert.True(pulse.gameObject.activeSelf);
		Engine.runSeconds(0.5f);
		Assert.Equal(0.8f, pulse.transform.localScale.y, 4);
		Engine.runSeconds(1);
		Assert.Equal(1, pulse.transform.localScale.y, 4);
		Engine.runSeconds(0.2f);
		pulse.startPulse(false);
		Assert.False(pulse.gameObject.activeSelf);
		float scale = pulse.transform.localScale.x;
		pulse.gameObject.SetActive(true);
		Engine.runSeconds(1);
		Assert.Equal(scale, pulse.transform.localScale.x);
		pulse.startPulse(true);
		Engine.runSeconds(1.5f);
		Assert.Equal(1, pulse.transform.localScale.y, 4);
	}

	[Fact]
	public void idleClipsAndSoundUntilDisabled()
	{
		var ant = new AudioClip { name = "ant" };
		SoundManager.instance.bugIdleClips = new[] { new AudioClip { name = "bee" }, ant };
		GameObject bug = new GameObject("bug");
		Animation anim = bug.AddComponent<Animation>();
		var idle = bug.AddComponent<CharRandomIdleAnim>();
		idle.mainIdleAnim = "idle";
		idle.idleAnimations = new[] { "jump", "spin" };
		idle.charId = "ant";
		Random.seed = 12;
		idle.enable(true);
		Engine.runSeconds(1);
		Assert.Contains("idle", anim.played);
		Assert.Contains(anim.played, c => c != "idle");
		Assert.Contains(ant, SoundManager.instance.GetComponent<AudioSource>().played);
		Assert.DoesNotContain(SoundManager.instance.GetComponent<AudioSource>().played, c => c != ant);
		idle.enable(false);
		int count = anim.played.Count;
		Engine.runSeconds(1);
		Assert.Equal(count, anim.played.Count);
	}
}
