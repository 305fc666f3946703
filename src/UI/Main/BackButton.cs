/*
 * In Awake, binds the attached KJButtonCore's action to refresh the player's Sonny icon and then
 * fade back to the Map scene.
 */
using UnityEngine;

public class BackButton : MonoBehaviour 
{
	private KJButtonCore button;

	void Awake()
	{
		button = GetComponent<KJButtonCore>();
		button.SetActionDelegate(BackToMap);
	}

	private void BackToMap()
	{
		Profile.Singleton.SetSonnyIcon();
		KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("Map");
	}
}
