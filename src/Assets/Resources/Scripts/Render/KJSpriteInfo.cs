/*
 * Holds one sprite loaded from Resources and shows it through its SpriteRenderer, so it can be
 * positioned and rendered into an atlas.
 */
using UnityEngine;

public class KJSpriteInfo : MonoBehaviour {

	[HideInInspector]
	public string name;
	[HideInInspector]
	public Rect rect;
	[HideInInspector]
	public Sprite sprite;

	public SpriteRenderer spriteRenderer;
	
	public void Deploy (string name, string directory = "") {
		
		string directoryString = string.Empty;
		if (directory != string.Empty) { directoryString = directory + "/"; }
		
		string addString = directoryString + name;
		
		// Stores the full "directory/name" path in name.
		this.name = addString;
		sprite = Resources.Load <Sprite> (addString);
		spriteRenderer.sprite = sprite;
	}
}
