// Stand-in for Unity's Time, Input, Screen, Application, Debug, PlayerPrefs, GUI, yield instructions, SceneManager and pointer events (UnityEngine), for running Sonny's scripts without the engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	// A frame is always 1/60 s, so a run repeats.
	public static class Time
	{
		internal static int frames;
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float realtimeSinceStartup { get { return frames / 60f; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// A key the player presses is down for one frame and up the next.
	public static class Input
	{
		static KeyCode key;
		static int since = 9;
		internal static void Press(KeyCode k) { key = k; since = 0; }
		internal static void Tick() { if (since < 9) since++; }
		public static bool GetKeyDown(KeyCode key) { return key == Input.key && since == 1; }
		public static bool GetKeyUp(KeyCode key) { return key == Input.key && since == 2; }
		/// <summary>
		/// Always zero in this stub, where Unity reports the pointer's current screen position.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 here, where Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static string dataPath { get { return Path.GetDirectoryName(Engine.res); } }
		public static string persistentDataPath
		{
			get { var s = Environment.GetEnvironmentVariable("SONNY_DATA"); return Path.GetFullPath(string.IsNullOrEmpty(s) ? "save" : s); }
		}
		public static string loadedLevelName { get { return Engine.scene; } }
		public static int targetFrameRate { get; set; }
		public static void Quit() { PlayerPrefs.Save(); Player.HasQuit = true; }
		/// <summary>
		/// Only writes a line to the output, where Unity opens the link in a browser.
		/// </summary>
		public static void OpenURL(string url) { Player.Say("[open url] " + url); }
	}

	public static class Debug
	{
		/// <summary>
		/// Printed only when SONNY_LOG is set, where Unity always logs; LogError goes through here
		/// too, not marked as an error.
		/// </summary>
		public static void Log(object message) { if (Environment.GetEnvironmentVariable("SONNY_LOG") != null) Player.Say("[log] " + message); }
		public static void LogError(object message) { Log(message); }
	}

	// Kept in PlayerPrefs.json under Application.persistentDataPath: loaded at Boot, written on Save (and Quit).
	public static class PlayerPrefs
	{
		static Dictionary<string, string> d = new Dictionary<string, string>();
		static string File_ { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static readonly CultureInfo C = CultureInfo.InvariantCulture;

		internal static void Load() { d = File.Exists(File_) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(File_)) : new Dictionary<string, string>(); }
		public static void Save() { Directory.CreateDirectory(Application.persistentDataPath); File.WriteAllText(File_, JsonSerializer.Serialize(d)); }

		static string Get(string key, char type) { return d.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null; }
		public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, C); }
		public static float GetFloat(string key, float defaultValue = 0) { var v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, C); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void SetInt(string key, int value) { d[key] = "i" + value.ToString(C); }
		public static void SetFloat(string key, float value) { d[key] = "f" + value.ToString("R", C); }
		public static void SetString(string key, string value) { d[key] = "s" + value; }
		public static bool HasKey(string key) { return d.ContainsKey(key); }
		public static void DeleteKey(string key) { d.Remove(key); }
		public static void DeleteAll() { d.Clear(); }
	}

	public static class GUI
	{
		/// <summary>
		/// Always false here, so no such button is ever clicked, where Unity returns true when it
		/// is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
	}

	public sealed class WaitForSeconds
	{
		internal float s;
		public WaitForSeconds(float seconds) { s = seconds; }
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	// The scene is built from the table at the end of the frame; an async load reaches 0.9 over three frames first.
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.pend = new AsyncOperation { scene = sceneName, progress = .9f }; }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.pend = new AsyncOperation { scene = sceneName }; }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { public RaycastResult pointerCurrentRaycast; }
	public struct RaycastResult { public GameObject gameObject; }
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
