/*
 * Describes one music set: its clips tagged by track type, the set type, which sets may follow it
 * and how long it lasts.
 */
using UnityEngine;
using System.Collections.Generic;

public class KCSet : MonoBehaviour {
	
	public string name;
	
	
	[System.Serializable]
	public class KCMiniClip {
		
		public KJCanary.TrackType track;
		public AudioClip audioClip;
	}
	
	public KCMiniClip [] clips;
	[HideInInspector]
	public KCMiniClip currentClip;
	
	/// <summary>
	/// Collects every clip whose track matches and picks one at random; returns null when no clip
	/// has that track.
	/// </summary>
	public KCMiniClip RandomClipForTrack (KJCanary.TrackType trackType) {
		
		List <KCMiniClip> groupList = new List <KCMiniClip> ();
		
		foreach (KCMiniClip clip in clips) {
			
			if (clip.track == trackType) {
				
				groupList.Add (clip);
			}
		}
		
		if (groupList.Count > 0) {
		
			return KJDice.TrueRandomMemberOf <KCMiniClip> (groupList);
			
		} else {
			
			return null;
		}
	}
	
	public KJCanary.SetType type;
	/// <summary>
	/// These fields drive the choice of the next set; canGoToAllSets lets a set follow on to any
	/// set type.
	/// </summary>
	public KJCanary.SetType [] setsToGoTo;
	public bool canGoToAllSets;
	
	public float lengthInSeconds;//30f will be 1 progress.
	//aka the progress calcualtor must be calculated (60f / (lengthInSeconds * 60)
}
