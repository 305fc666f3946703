/*
 * Seeded values are read from a cached list filled from a System.Random stream, and index points
 * at the next one. SetListForSeed rebuilds the stream, pre-fills count values and resets index.
 * Next extends the list on demand. Setting index back replays the same values, because the list is
 * kept.
 */
using UnityEngine;
using System.Collections.Generic;

// True random through UnityEngine.Random; seeded random from a stream that the same seed always rebuilds.
public static class KJDice
{
	public static int index;
	static List<double> list = new List<double>();
	static System.Random stream = new System.Random(0);
	static int reseeds;

	public static void SetListForSeed(int seed, int count)
	{
		stream = new System.Random(seed);
		list.Clear();
		index = 0;
		while (list.Count < count)
			list.Add(stream.NextDouble());
	}

	static double Next()
	{
		while (index >= list.Count)
			list.Add(stream.NextDouble());
		return list[index++];
	}

	/// <summary>
	/// Gives a result in [min, max), because Next is below 1. Example: min 2, max 5, Next 0.7 gives
	/// 2 + (int)2.1 = 4. The long cast keeps max - min from overflowing.
	/// </summary>
	public static int SeededRange(int min, int max) { return min + (int)(Next() * ((long)max - min)); }

	public static float SeededRange(float min, float max) { return min + (float)Next() * (max - min); }

	/// <summary>
	/// Takes percent on a 0 to 100 scale: 30 succeeds when Next is below 0.3.
	/// </summary>
	public static bool SeededRoll(float percent) { return Next() * 100 < percent; }

	/// <summary>
	/// An empty list still uses up one seeded value, through SeededRange(0, 0), before Take returns
	/// default.
	/// </summary>
	public static T SeededRandomMemberOf<T>(IList<T> list, bool remove = false) { return Take(list, SeededRange(0, list.Count), remove); }

	/// <summary>
	/// Here chance is a 0 to 1 fraction, unlike SeededRoll.
	/// </summary>
	public static bool Roll(float chance) { return Random.value < chance; }

	public static int RegularRange(int min, int max) { return Random.Range(min, max); }

	/// <summary>
	/// The growing counter gives different seeds to calls made within the same millisecond.
	/// </summary>
	public static void ResetUnitySeed() { Random.InitState((int)(Time.realtimeSinceStartup * 1000) + ++reseeds); }

	public static T TrueRandomMemberOf<T>(IList<T> list, bool remove = false) { return Take(list, Random.Range(0, list.Count), remove); }

	public static int TrueRandomIndexOf<T>(IList<T> list) { return Random.Range(0, list.Count); }

	static T Take<T>(IList<T> list, int i, bool remove)
	{
		// An empty list returns default(T) before any indexing.
		if (list.Count == 0)
			return default(T);
		T item = list[i];
		if (remove)
			list.RemoveAt(i);
		return item;
	}
}
