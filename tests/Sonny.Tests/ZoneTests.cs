/*
 * Checks the campaign that ZonePool holds after boot. Zone names must come in order, matching the
 * Zone_ classes, and each zone's fight and training counts must be as listed. Fights and waves
 * must find their stories by id, and an unknown id gives null.
 */
using System.Linq;
using Xunit;

// The campaign that ZonePool builds from the zone files, and the story ids that its fights name.
public class ZoneTests
{
	[Fact]
	public void ZonesComeInOrderWithTrainingFightsApart()
	{
		Game.Boot();
		var zones = KJSingleton<ZonePool>.Singleton.zoneList;
		Assert.Equal(new[] { new Zone_1().zone.name, new Zone_2().zone.name, new Zone_9().zone.name, new Zone_10().zone.name },
			new[] { zones[0].name, zones[1].name, zones[8].name, zones[9].name });
		// Ten zones; the first and the last have no training fights.
		Assert.Equal(new[] { 5, 9, 9, 10, 11, 10, 10, 11, 13, 10 }, zones.Select(z => z.fightList.Count));
		Assert.Equal(new[] { 0, 3, 3, 4, 4, 5, 5, 5, 5, 0 }, zones.Select(z => z.trainList.Count));
	}

	[Fact]
	public void FightsAndWavesFindTheirStoriesById()
	{
		Game.Boot();
		var fight = KJSingleton<ZonePool>.Singleton.zoneList[0].fightList[0];
		Assert.Equal(fight.start_script_id, fight.startScript.UID);
		var wave = KJSingleton<ZonePool>.Singleton.zoneList.SelectMany(z => z.fightList).SelectMany(f => f.waveList).First(w => !string.IsNullOrEmpty(w.startScriptId));
		Assert.Equal(wave.startScriptId, wave.startScript.UID);
		// Changing the id after boot changes the result, so startScript is looked up from the id
		// each time it is read.
		fight.start_script_id = "NO_SUCH_SCRIPT";
		Assert.Null(fight.startScript);
	}
}
