/*
 * Keeps commands in a queue ordered by priority and drains it from a KJTime callback that Add and
 * Insert register. Each pass adds the frame's delta time and runs every front command whose delay
 * has been reached. Elapsed time resets to zero after each command runs, so delays count from the
 * previous command. A command with lockSequence halts draining until its Unlock is called. The
 * callback removes itself once the queue is empty, and Clear drops everything at once.
 */
using UnityEngine;
using System.Collections.Generic;
using KJ;

// Runs its commands one at a time on KJTime (the Game space, paused by popups, when pausable).
public class KJSequencer
{
	string name;
	bool debug;
	KJTime.TimeSpaceType space;
	List<KJSequenceCommand> queue = new List<KJSequenceCommand>();
	KJSequenceCommand current;
	float elapsed;

	public KJSequencer(string name, bool pausable, bool debug)
	{
		this.name = name;
		this.debug = debug;
		space = pausable ? KJTime.TimeSpaceType.Game : KJTime.TimeSpaceType.System;
	}

	public void Add(KJSequenceCommand command)
	{
		int i = queue.Count;
		// Scanning back from the end keeps equal priorities in arrival order. For example, with
		// [Attack, Turn] queued, adding another Attack stops at index 1 and gives [Attack, Attack,
		// Turn].
		while (i > 0 && queue[i - 1].priority > command.priority)
			i--;
		queue.Insert(i, command);
		// KJTime.Add first removes any earlier registration of Run, so repeated adds leave one
		// every-frame callback (repeat 0 runs until it is removed).
		KJTime.Add(space, Run, 0, 0);
	}

	public void Add(VoidDelegate callback, float delay, SequenceUtili.Priority priority = SequenceUtili.Priority.Turn)
	{
		Add(new KJSequenceCommand(callback, delay) { priority = priority });
	}

	// Runs next, before everything queued.
	public void Insert(KJSequenceCommand command)
	{
		queue.Insert(0, command);
		KJTime.Add(space, Run, 0, 0);
	}

	public void Clear()
	{
		queue.Clear();
		current = null;
		elapsed = 0;
		KJTime.Remove(Run);
	}

	void Run()
	{
		// While locked, no time accumulates, so the next command's delay counts from the frame
		// after Unlock.
		if (current != null && current.lockSequence && !current.unlocked)
			return;
		elapsed += KJTime.GetTimeSpaceOf(space).DeltaTime;
		while (queue.Count > 0 && elapsed >= queue[0].delay)
		{
			var command = current = queue[0];
			queue.RemoveAt(0);
			elapsed = 0;
			if (debug)
				Debug.Log(name + ": " + command.name);
			command.Execute();
			// If Execute called Clear, current is now null, so the loop goes on with the emptied
			// queue instead of stopping here.
			if (command == current && command.lockSequence && !command.unlocked)
				return;
		}
		if (queue.Count == 0)
		{
			current = null;
			elapsed = 0;
			KJTime.Remove(Run);
		}
	}
}
