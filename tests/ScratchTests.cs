using System.Linq;
using UnityEngine;
using Xunit;

public class ScratchTests : SceneTest
{
	static ScratchItem item(SCRATCH_TYPE type, string id)
	{
		ScratchItem it = new GameObject("item").AddComponent<ScratchItem>();
		it.type = type;
		it.id = id;
		it.gameObject.SetActive(false);
		return it;
	}

	[Fact]
	public void revealsByTypeAndAtRandom()
	{
		ScratchObject card = new GameObject("card").AddComponent<ScratchObject>();
		ScratchItem[] items = { item(SCRATCH_TYPE.CHERRY, "1"), item(SCRATCH_TYPE.CHERRY, "2"), item(SCRATCH_TYPE.MELON, "1"), item(SCRATCH_TYPE.USELESS, "1") };
		card.scratchItems = items;
		Assert.Same(items[1], card.activateItemOfType(item(SCRATCH_TYPE.CHERRY, "2")));
		Assert.Equal(SCRATCH_TYPE.CHERRY, card.getActiveItemType());
		Assert.Equal(new[] { items[1] }, items.Where(i => i.gameObject.activeSelf));
		Random.seed = 5;
		var seen = new System.Collections.Generic.HashSet<ScratchItem>();
		for (int k = 0; k < 20; k++)
		{
			ScratchItem shown = card.activateRandomItem(new[] { items[0], items[3] });
			Assert.True(shown == items[1] || shown == items[2]);
			Assert.Equal(new[] { shown }, items.Where(i => i.gameObject.activeSelf));
			Assert.Equal(shown.type, card.getActiveItemType());
			seen.Add(shown);
		}
		Assert.Equal(2, seen.Count);
	}

	[Fact]
	public void itemsEqualByTypeAndId()
	{
		ScratchItem a = item(SCRATCH_TYPE.MELON, "1");
		Assert.True(a.Equals(item(SCRATCH_TYPE.MELON, "1")));
		Assert.False(a.Equals(item(SCRATCH_TYPE.MELON, "2")));
		Assert.False(a.Equals(item(SCRATCH_TYPE.CHERRY, "1")));
		Assert.False(a.Equals(null));
	}
}
