using UnityEngine;

public class WorldScene : MonoBehaviour
{
	[SerializeField]
	private MapButton[] mapButtons;

	void Start()
	{
		for (int i = 0; i < mapButtons.Length; i++)
			mapButtons[i].SetZoneId(i, OnZone);
	}

	// An open zone becomes the current one; a newly unlocked zone opens with its comic.
	private void OnZone(int zoneId)
	{
		if (zoneId > Profile.Singleton.zoneMaxId)
			return;

		Profile.Singleton.zoneId = zoneId;
		string comic = Profile.Singleton.Zone.start_comic_id;
		if (Profile.Singleton.unlockNewZone && zoneId == Profile.Singleton.zoneMaxId && comic != "NULL")
		{
			Profile.Singleton.unlockNewZone = false;
			Profile.Singleton.globalManager.comicPanel = comic;
			KJCore.Singleton.FadeToScene("Comic");
		}
		else
			KJCore.Singleton.FadeToScene("Map");
	}
}
