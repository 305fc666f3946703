using UnityEngine;

// Scene changes go through the KJTransitioner: fade out, then load.
public class KJCore : KJSingleton<KJCore>
{
	KJTransitioner transitioner;

	public KJTransitioner Transitioner
	{
		get
		{
			if (transitioner == null)
			{
				var holder = new GameObject("KJTransitioner");
				Object.DontDestroyOnLoad(holder);
				transitioner = holder.AddComponent<KJTransitioner>();
			}
			return transitioner;
		}
	}

	public void FadeToScene(string scene) { Transitioner.FadeToScene(scene); }

	// Also records where the player came from (the inventory returns to it).
	public void FadeFromToScene(string fromScene, string toScene)
	{
		Profile.Singleton.globalManager.previousScene = fromScene;
		FadeToScene(toScene);
	}
}
