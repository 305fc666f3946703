using UnityEngine;
using UnityEngine.SceneManagement;

// Kept across scenes by KJCore: after the fade time it loads the scene asked for last.
public class KJTransitioner : MonoBehaviour
{
	const float FadeTime = 0.3f;
	string scene;
	float time;

	public void FadeToScene(string scene)
	{
		if (this.scene == null)
			time = 0;
		this.scene = scene;
	}

	void Update()
	{
		if (scene == null || (time += Time.deltaTime) < FadeTime)
			return;
		string next = scene;
		scene = null;
		SceneManager.LoadScene(next);
	}
}
