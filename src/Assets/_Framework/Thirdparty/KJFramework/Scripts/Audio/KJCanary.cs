/*
 * Plays music, looping ambience and short sound effects through audio sources on one object, which
 * is built on first use and kept across scene loads. The music and sound switches are static and
 * are checked before anything plays. Effects rotate through a fixed ring of eight sources.
 */
using UnityEngine;

public class KJCanary : KJSingleton<KJCanary>
{
	public enum TrackType { Base, Melody, Rhythm }
	public enum SetType { Intro, Loop, Outro }

	const string MapTrack = "Overworld2";
	static bool musicOn = true, soundOn = true;

	public string currentRenderTrackId = "NULL";
	GameObject holder;
	AudioSource music, ambience;
	AudioSource[] effects = new AudioSource[8];
	int effectIndex;

	public static bool IsMusicEnabled { get { return musicOn; } }
	public static bool IsSoundEnabled { get { return soundOn; } }

	/// <summary>
	/// Every static entry point goes through this property, so the sources exist before they are
	/// used.
	/// </summary>
	static KJCanary Canary { get { Singleton.Initialize(); return Singleton; } }

	public void Initialize()
	{
		if (holder != null)
			return;
		holder = new GameObject("KJCanary");
		Object.DontDestroyOnLoad(holder);
		music = holder.AddComponent<AudioSource>();
		ambience = holder.AddComponent<AudioSource>();
		music.loop = ambience.loop = true;
		for (int i = 0; i < effects.Length; i++)
			effects[i] = holder.AddComponent<AudioSource>();
	}

	static void Play(AudioSource source, string path)
	{
		source.clip = Resources.Load<AudioClip>(path);
		source.Play();
	}

	public static void PlayRenderedMusic(string trackName)
	{
		KJCanary c = Canary;
		// Asking for the track that is already playing does nothing, so repeated requests do not
		// restart it.
		if (c.currentRenderTrackId == trackName && c.music.isPlaying)
			return;
		// The id is stored even when music is off.
		c.currentRenderTrackId = trackName;
		if (musicOn)
			Play(c.music, "Music/" + trackName);
	}

	public void PlayMapMusic()
	{
		PlayRenderedMusic(MapTrack);
	}

	public static void StopMusic()
	{
		Canary.music.Stop();
		// Resetting the id to NULL lets the next request for the same track start it again.
		Singleton.currentRenderTrackId = "NULL";
	}

	public void PlayBGMusic(int zone)
	{
		PlayBGMusic("Zone" + zone);
	}

	public void PlayBGMusic(string ambientName)
	{
		Initialize();
		if (musicOn)
			Play(ambience, "Ambient/" + ambientName);
	}

	public void StopBGMusic()
	{
		Initialize();
		ambience.Stop();
	}

	public static void EnableMusic()
	{
		musicOn = true;
	}

	public static void DisableMusic()
	{
		musicOn = false;
		StopMusic();
		Singleton.StopBGMusic();
	}

	public static void EnableSoundEffects()
	{
		soundOn = true;
	}

	public static void DisableSoundEffects()
	{
		soundOn = false;
		foreach (AudioSource source in Canary.effects)
			source.Stop();
	}

	public static AudioSource PlaySoundEffect(string name, bool randomPitch = true)
	{
		// Returns null while sound is off, so callers have to check the result.
		if (!soundOn)
			return null;
		KJCanary c = Canary;
		// The index advances before use, so the first effect plays on source 1, and the ninth
		// effect in a row reuses the oldest source.
		AudioSource source = c.effects[c.effectIndex = (c.effectIndex + 1) % c.effects.Length];
		// Random.value lies between 0 and 1, so the pitch ranges from 0.75 to 1.25.
		source.pitch = randomPitch ? Random.value * 0.5f + 0.75f : 1f;
		Play(source, "Sound/" + name);
		return source;
	}
}
