/// <summary>
/// Scene names; GAME is the game scene.
/// </summary>
public static class Scenes
{
	public const string GAME = "Game";
}
