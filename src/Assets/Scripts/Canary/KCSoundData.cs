/*
 * Plays named sound effects through a pool of 35 AudioSources used in turn. Initialize must run
 * first: it builds the name lookup and creates the sources as children. Each named effect can play
 * at most once until ResetPlayStatus clears its flag, and each play advances to the effect's next
 * variant clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class KCSoundData : MonoBehaviour {

	[System.Serializable]
	public class KCSoundEffectClip {
		
		public string name;
		
		public AudioClip [] audioClip;
		/// <summary>
		/// Index of the variant clip to play next; it wraps to 0 after the last one.
		/// </summary>
		[HideInInspector]
		public int currentIndex = 0;
		/// <summary>
		/// Set on the first play and cleared only by ResetPlayStatus, so any further request before
		/// then is ignored.
		/// </summary>
		[HideInInspector]
		public bool hasBeenPlayed = false;
	}
	
	public KCSoundEffectClip [] clips;
	
	private Dictionary <string, KCSoundEffectClip> soundDictionary;
	
	private AudioSource [] audioSources;
	/// <summary>
	/// The next pool slot to use; after 35 plays it wraps back to the first source, cutting off
	/// whatever that source was playing.
	/// </summary>
	private int currentSourceIndex;
	private AudioSource CurrentAudioSource { get { return audioSources [currentSourceIndex]; } } 
	
	public void Initialize () {
		
		soundDictionary = new Dictionary <string, KCSoundEffectClip> ();
		
		foreach (KCSoundEffectClip effectClip in clips) {
			
			// Dictionary.Add throws if two effects share the same name.
			soundDictionary.Add (effectClip.name, effectClip);
		}
		
		//Create sources
		int sourceAmount = 35;
		this.audioSources = new AudioSource [sourceAmount];
		for (int i = 0; i < sourceAmount; i ++) {
			
			GameObject source = new GameObject ("Sound Effect Source " + i);
			audioSources [i] = source.AddComponent <AudioSource>();
			source.transform.parent = transform;
			audioSources [i].dopplerLevel = 0f;
			audioSources [i].maxDistance = 800f;
			audioSources [i].spatialBlend = 0.5f;
			audioSources [i].rolloffMode = AudioRolloffMode.Linear;
		}
	}  
	
	 
	public AudioSource PlaySoundById (string soundName, Vector2 position, bool randomPitch = false) {
		
		// The indexer throws KeyNotFoundException for an unknown name.
		KCSoundEffectClip runClip = soundDictionary [soundName];
		
		if (runClip.hasBeenPlayed) {
			
			return null;
			
		} else {
			
			runClip.hasBeenPlayed = true;
		}
		
		AudioSource source = CurrentAudioSource;
		source.volume = 1f;
		source.clip = runClip.audioClip [runClip.currentIndex];
		
		if (randomPitch) {
		
			// Random.value lies in [0, 1], so the pitch lies between 0.75 and 1.25.
			source.pitch = (Random.value * 0.5f) + 0.75f;
			
		} else {
			
			source.pitch = 1f;
		}
		
		source.Play ();
		// Takes z from the main camera so that only x and y position the sound.
		source.transform.position = new Vector3 (position.x, position.y, Camera.main.transform.position.z);
		
		if (++ runClip.currentIndex == runClip.audioClip.Length) { runClip.currentIndex = 0; }
		if (++ currentSourceIndex == audioSources.Length) { currentSourceIndex = 0; }
				
		return source;
	}
	
	public void ResetPlayStatus () {
		
		foreach (KCSoundEffectClip effectClip in clips) {
			
			effectClip.hasBeenPlayed = false;
		}
	}
}
