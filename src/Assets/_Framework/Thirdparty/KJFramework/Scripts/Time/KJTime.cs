/*
 * A scheduler of timed callbacks held in static state. The first Add creates one hidden,
 * scene-surviving KJTime object, and that object's Update drives every entry. Each frame, every
 * time space gets this frame's delta, or zero when it is paused. The entries are then walked from
 * a snapshot: entries whose owner was destroyed are dropped, and due entries are fired and counted
 * down. Each delegate has at most one entry, because Add removes it first. Callback exceptions do
 * not stop the other entries.
 */
using UnityEngine;
using System.Collections.Generic;
using KJ;

// Scheduler with three time spaces, driven by its own hidden DontDestroyOnLoad object.
public class KJTime : MonoBehaviour
{
	public enum TimeSpaceType { Game, UI, System }

	public class TimeSpace
	{
		public float DeltaTime { get; internal set; }
		internal bool paused;
	}

	class Entry
	{
		public VoidDelegate callback;
		public GameObject owner;
		public TimeSpace space;
		public float delay, time;
		public int left;
	}

	static readonly TimeSpace[] spaces = { new TimeSpace(), new TimeSpace(), new TimeSpace() };
	static List<Entry> entries = new List<Entry>();
	static KJTime driver;

	public static float DeltaTime { get { return spaces[0].DeltaTime; } }

	public static TimeSpace GetTimeSpaceOf(TimeSpaceType type) { return spaces[(int)type]; }

	// repeat: number of calls, 0 = until removed, -1 = once if delayed, else every frame
	public static void Add(VoidDelegate callback, float delay = 0, int repeat = -1)
	{
		Add(TimeSpaceType.Game, callback, null, delay, repeat);
	}

	public static void Add(TimeSpaceType space, VoidDelegate callback, float delay = 0, int repeat = -1)
	{
		Add(space, callback, null, delay, repeat);
	}

	public static void Add(TimeSpaceType space, VoidDelegate callback, GameObject owner, float delay = 0, int repeat = -1)
	{
		Remove(callback);
		// Unity's null check also reports a destroyed driver, so a new holder is made if the old
		// one is gone.
		if (driver == null)
		{
			var holder = new GameObject("KJTime");
			DontDestroyOnLoad(holder);
			driver = holder.AddComponent<KJTime>();
		}
		// left is the number of calls still to make. With repeat -1 and delay 2 it is 1, so the
		// callback runs once. With repeat -1 and delay 0 it is 0, so it runs every frame. With
		// repeat 3 it runs three times.
		entries.Add(new Entry { callback = callback, owner = owner, space = spaces[(int)space], delay = delay, left = repeat < 0 ? (delay > 0 ? 1 : 0) : repeat });
	}

	public static void Remove(VoidDelegate callback) { entries.RemoveAll(e => e.callback == callback); }

	public static void RemoveAll() { entries.Clear(); }

	public static void RemoveFromObject(GameObject owner) { entries.RemoveAll(e => e.owner == owner); }

	public static void Pause(TimeSpaceType space) { spaces[(int)space].paused = true; }

	public static void Resume(TimeSpaceType space) { spaces[(int)space].paused = false; }

	public static void Flash(VoidDelegate on, VoidDelegate off, float interval, int count, VoidDelegate onDone = null)
	{
		Flash(TimeSpaceType.Game, on, off, null, interval, count, onDone);
	}

	// on now, then off/on every interval, count flashes (0 = until removed), then onDone
	public static void Flash(TimeSpaceType space, VoidDelegate on, VoidDelegate off, GameObject owner, float interval, int count, VoidDelegate onDone = null)
	{
		int step = 0;
		on();
		// Flash with count 2 gives repeat 3: step 1 calls off, step 2 calls on, step 3 calls off
		// and then onDone. With count 0, step never equals -1, so onDone never runs.
		Add(space, () => {
			if (++step % 2 == 1)
				off();
			else
				on();
			if (step == count * 2 - 1 && onDone != null)
				onDone();
		}, owner, interval, count > 0 ? count * 2 - 1 : 0);
	}

	internal static bool Gone(object o)
	{
		var u = o as Object;
		// This is true only for a Unity object that was destroyed, which Unity's overloaded ==
		// reports as null while the reference is still set. A plain null, or an object that is not
		// a Unity object, gives false.
		return !ReferenceEquals(u, null) && u == null;
	}

	// Runs every due entry; the first error is rethrown after all have run.
	void Update()
	{
		System.Exception error = null;
		foreach (var s in spaces)
			s.DeltaTime = s.paused ? 0 : Time.deltaTime;
		foreach (var e in entries.ToArray())
		{
			// The snapshot can hold entries that an earlier callback removed this frame; those
			// entries are skipped here.
			if (!entries.Contains(e) || e.space.paused)
				continue;
			if (Gone(e.owner))
			{
				entries.Remove(e);
				continue;
			}
			e.time += e.space.DeltaTime;
			if (e.time < e.delay)
				continue;
			// Overshoot carries over to the next wait. With delay 0.5 and time 0.7, time becomes
			// 0.2. With no delay, time goes back to zero.
			e.time = e.delay > 0 ? e.time - e.delay : 0;
			// An entry with left at 0 is never counted down, so it repeats until Remove is called.
			if (e.left > 0 && --e.left == 0)
				entries.Remove(e);
			try { e.callback(); }
			catch (System.Exception ex) { error = error ?? ex; }
		}
		if (error != null)
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
	}
}
