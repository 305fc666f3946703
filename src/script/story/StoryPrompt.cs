/*
 * On Start, shows storyUID's popup when the profile's zone and fightMaxId match this prompt, or
 * zone is -1, and storyManager.Check returns false.
 */
using UnityEngine;

public class StoryPrompt : MonoBehaviour
{
	[SerializeField]
	string storyUID;
	
	[SerializeField]
	int zone;
	
	[SerializeField]
	int fight;
	
	void Start()
	{
		if((Profile.Singleton.zoneId == zone && Profile.Singleton.fightMaxId == fight) || zone == -1)
		{
			if(!Profile.Singleton.storyManager.Check(storyUID))
				StoryPopup.Deploy(storyUID);
		}
	}
}
