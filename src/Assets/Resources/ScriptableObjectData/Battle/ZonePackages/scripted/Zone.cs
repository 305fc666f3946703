/*
 * A zone with a base level, an environment, comic ids and two fight lists. CreateFight makes a new
 * current fight whose level offset is the chapter number, and puts it in trainList when isBoss is
 * set, otherwise in fightList. Art names come from the environment name plus a suffix.
 */
using System.Collections.Generic;
using System.Linq;

public class Zone
{
	public enum Environment { Ship, Beach, Jungle, Industry, Winter, LightningLab, Blackhall, ZPCI, Pillars }

	public string name;
	public int level;
	public Environment environment;
	public string start_comic_id = "NULL";
	public string end_comic_id = "NULL";
	public List<Fight> fightList = new List<Fight>();
	public List<Fight> trainList = new List<Fight>();
	public Fight fight;

	public Zone(string name, int level)
	{
		this.name = name;
		this.level = level;
	}

	public void CreateFight(int chapterNumber, bool isBoss)
	{
		fight = new Fight(this, chapterNumber);
		(isBoss ? trainList : fightList).Add(fight);
	}

	public int Length { get { return fightList.Count; } }
	/// <summary>
	/// Needs at least one fight in fightList, since Max throws on an empty sequence; trainList
	/// fights are not counted.
	/// </summary>
	public int MaxLevel { get { return level + fightList.Max(f => f.levelOffset); } }

	/// <summary>
	/// Example: Beach gives "Beach_Sky".
	/// </summary>
	public string SkyIcon { get { return environment + "_Sky"; } }
	public string MidIcon { get { return environment + "_Mid"; } }
	public string GroundIcon { get { return environment + "_Ground"; } }
	public string BlurImage { get { return environment + "_Blur"; } }
}
