/*
 * Singleton holding the font and materials assigned in the scene for text rendering; static
 * getters read them from the first instance.
 */
using UnityEngine;

/// <summary>
/// The font and text materials set in the scene.
/// </summary>
public class FontLocalizer : MonoBehaviour
{
	public static FontLocalizer instance;

	public CCFont font;
	public Material shadow;
	public Material smooth;
	public Material outlineBlack;
	public Material outlineWhite;

	void Awake()
	{
		if (instance)
		{
			print("Only one instance of the FontLocalizer script in a scene is allowed");
			return;
		}
		instance = this;
	}

	public static CCFont getFont()
	{
		// Returns null while no instance exists, and callers such as SummaryGoals pass that null
		// on.
		return instance ? instance.font : null;
	}

	public static Material getShadow()
	{
		return instance ? instance.shadow : null;
	}

	public static Material getSmooth()
	{
		return instance ? instance.smooth : null;
	}

	public static Material getOutline(FontOutlineColor color)
	{
		if (!instance) return null;
		// Any colour other than Black gets the white outline.
		return color == FontOutlineColor.Black ? instance.outlineBlack : instance.outlineWhite;
	}
}
