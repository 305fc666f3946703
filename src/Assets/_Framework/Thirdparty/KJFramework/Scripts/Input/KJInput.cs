using UnityEngine;

// Global input lock read by the buttons: all locked, or only popup interactables allowed.
public class KJInput
{
	enum Mode { Free, PopUpOnly, Locked }

	static Mode mode;

	// Set when a menu opens on an escape key-up, so the open popup ignores that same key; cleared once the key is over.
	public bool isLockForOpen;

	public static void Lock() { mode = Mode.Locked; }

	public static void LockForPopUp() { mode = Mode.PopUpOnly; }

	public static void Unlock() { mode = Mode.Free; }

	public static bool CanInteract(bool isPopUp) { return mode == Mode.Free || mode == Mode.PopUpOnly && isPopUp; }

	public static void OnEscapeToOpen()
	{
		KJSingleton<KJInput>.Singleton.isLockForOpen = true;
		KJTime.Add(KJTime.TimeSpaceType.System, ReleaseOpenLock, 0, 0);
	}

	static void ReleaseOpenLock()
	{
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Escape))
			return;
		KJSingleton<KJInput>.Singleton.isLockForOpen = false;
		KJTime.Remove(ReleaseOpenLock);
	}
}
