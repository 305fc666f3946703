/*
 * Session state, reached through Profile.Global, that one scene sets for the next. It carries the
 * fight outcome, training mode, bonus factors, the story to play and its completion callback.
 * Scene changes go through KJCore.FadeToScene. The hover tooltip object is created lazily the
 * first time it is read.
 */
using UnityEngine;
using System.Collections;

public class GlobalManager
{	
	public bool wonFight = false;
	public bool isTraining = false;
	public bool isBossLevel = false;
	
	public bool goToSelectClass = false;
		
	public bool replayCinematic = false;
	
	public int inventoryIndex = 0;
	
	public Zone zoneStory, zoneComic;
	public int playAllComicIndex;
	public bool playAllComic = false;
	
	public string treeSelectedId = null;
		
	//Story 
	public bool showAdsReward = false;
	public StoryScript storyScript;
	public KJ.VoidDelegate onStoryDone;
	
	public int combatLevel = 1;
	//bonus
	public float goldBonusFactor = 1;
	public float xpBonusFactor = 1;
	public bool reviveAvailable = true;
	
	public string currentTrack = "NULL";
	public string easterUDID = "NULL";
	public string comicPanel = "NULL";
	public string previousScene = "NULL";
	
	public float _totalXP;
	
	/// <summary>
	/// The script and callback are stored before the fade so the "Story" scene can read them from
	/// this shared object.
	/// </summary>
	public void GoToStoryScene(StoryScript storyScript, KJ.VoidDelegate onStoryDone = null)
	{
		this.storyScript = storyScript;
		this.onStoryDone = onStoryDone;
		KJSingleton<KJCore>.Singleton.FadeToScene("Story");
	}
	
	/// <summary>
	/// Does nothing unless MarkSelectClass was called first. The flag is cleared before fading, so
	/// a second call does not fade again.
	/// </summary>
	public void GoToSelectClassScene()
	{
		if(goToSelectClass == true)
        {
            goToSelectClass = false;
			KJSingleton<KJCore>.Singleton.FadeToScene("TreeSelect");
		}
	}
	
	public void MarkSelectClass()
	{
		goToSelectClass = true;
	}
	
	public float TotalXP 
	{
		get{return _totalXP;}
        set{_totalXP = value;}
	}
	
	private System.Collections.IEnumerator WaitForSecound()
	{
		yield return new WaitForSeconds(2f);
	}	
	
	HoverTooltips _hoverToolTips = null;	
	/// <summary>
	/// The first read instantiates the "Hover" prefab from Resources, finds its HoverTooltips child
	/// and initializes it. If that Unity object is later destroyed, Unity's null check becomes true
	/// and a fresh one is built on the next read.
	/// </summary>
	public HoverTooltips HoverToolTips
	{
		get
		{	
			if(_hoverToolTips == null)
			{	
				GameObject hover = Object.Instantiate<GameObject>(Resources.Load<GameObject>("Hover"), Vector3.zero, Quaternion.identity);
				_hoverToolTips = hover.GetComponentInChildren<HoverTooltips>();
				_hoverToolTips.Initialize();
			}
			
			return _hoverToolTips;
		}
	}
}
