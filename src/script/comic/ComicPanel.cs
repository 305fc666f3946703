/*
 * Holds per-panel settings for a comic page: the scene to end in, the next comic id, timing, and
 * audio names.
 */
using UnityEngine;

public class ComicPanel : MonoBehaviour
{
	
	public string endScene = "Map";
	
	public string nextComicId = "NULL";	
	
	public float terminateTime = 10;
	
	public bool checkForFightStart = false;
	
	public string audioName = string.Empty;
	
	public string ambientName = string.Empty;
	
}
