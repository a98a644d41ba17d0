using UnityEngine;

/// <summary>
/// Purfles rich text with tags for color, font size, and so on
/// </summary>
public static class RichTextPurfler {
	
	/// <summary>
	/// ToHtmlStringRGBA gives eight hex digits with alpha, for example opaque red becomes
	/// "FF0000FF".
	/// </summary>
	public static string Colorize(Color color, string baseText) {
		return "<color=#" + ColorUtility.ToHtmlStringRGBA(color) + ">" + baseText + "</color>";
	}

	/// <summary>
	/// The string must be a hex colour without the leading "#", which is added here.
	/// </summary>
	public static string Colorize(string color, string baseText) {
		return "<color=#" + color + ">" + baseText + "</color>";
	}

	public static string Size(int sizeOffset, string baseText) {
		return "<size=" + sizeOffset + ">" + baseText + "</size>";
	}

	/// <summary>
	/// Keeps the first character full size and shrinks the rest to 75%; an empty string is returned
	/// unchanged.
	/// </summary>
	public static string InitialLetter(string text) {
		if(text.Length > 0) {
			return text[0] + "<size=75%>" + text.Substring(1) + "</size>";
		}
		return text;
	}
}
