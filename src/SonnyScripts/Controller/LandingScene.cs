/*
 * Initializes the pop-up, audio and profile systems and resets the ability-tree pool on start;
 * pressing start fades to the map.
 */
using UnityEngine;

public class LandingScene : MonoBehaviour
{
	void Start()
	{
		KJPopUp.Singleton.Initialize();
        KJCanary.Singleton.Initialize();
        Profile.Singleton.Initialize();
        AbilityTreePool.Singleton.Reset();
	}	

	public void OnPressStart()
	{
		KJCore.Singleton.FadeToScene("Map");
	}
}
