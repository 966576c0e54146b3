using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene built by the host, as the example builds it.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.reset();
		Configuration.lastScreen(null);
		Scene.build();
	}

	/// <summary>A tap as the engine sends it, then one frame.</summary>
	protected static void tap(GameObject button)
	{
		Engine.tap(button);
		Engine.frame();
	}

	protected static void escape()
	{
		Engine.pressKey(KeyCode.Escape);
		Engine.frame();
	}

	protected static T front<T>() where T : Component
	{
		GameObject go = Scene.front();
		return go == null ? null : go.GetComponent<T>();
	}
}
