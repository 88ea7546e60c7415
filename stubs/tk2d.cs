// Stand-in for 2D Toolkit (tk2dSprite, tk2dUIItem), a Unity plug-in that cannot be had here: a sprite
// keeps the name of the sprite it shows, and nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	/// <summary>
	/// Host side: the sprite shown.
	/// </summary>
	public string spriteName;

	public void SetSprite(string name) {
		spriteName = name;
	}
}

/// <summary>
/// A tappable item; taps reach its handlers through SendMessage.
/// </summary>
public class tk2dUIItem : MonoBehaviour {
}
