// Replacement of the text-box package: CCText (a text on a Renderer) and CCFont (glyph metrics the host may put in).
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class CCText : MonoBehaviour
{
	CCFont font = new CCFont();
	string text = "";

	public CCFont Font
	{
		get { return font; }
		set { font = value; }
	}

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}

/// <summary>A blank font has no glyphs and gives zero metrics.</summary>
public class CCFont : Object
{
	public class Char
	{
		public float width;
		public float xOffset;
	}

	public Dictionary<char, Char> chars = new Dictionary<char, Char>();
	public float spaceAdvance;

	public Char this[char c]
	{
		get { return chars.TryGetValue(c, out Char glyph) ? glyph : new Char(); }
	}
}
