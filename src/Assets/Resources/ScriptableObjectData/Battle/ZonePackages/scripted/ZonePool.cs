/*
 * Fills zoneList when the singleton is first reached, by building each of the ten CoreZonePool
 * subclasses and appending its zone in the order listed.
 */
using System.Collections.Generic;

public class ZonePool : KJSingleton<ZonePool>
{
	public List<Zone> zoneList = new List<Zone>();
	public Dictionary<string, Fight> easterDict = new Dictionary<string, Fight>();

	public int Length { get { return zoneList.Count; } }

	protected override void OnInitialize()
	{
		foreach (CoreZonePool pool in new CoreZonePool[] { new Zone_1(), new Zone_2(), new Zone_3(), new Zone_4(), new Zone_5(), new Zone_6(), new Zone_7(), new Zone_8(), new Zone_9(), new Zone_10() })
			zoneList.Add(pool.zone);
	}
}
