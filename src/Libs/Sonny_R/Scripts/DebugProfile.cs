/*
 * Fast-forwards the player profile to the zone and fight set in the static fields, for testing.
 * LevelForZone sets the progress ids and can unlock allies, wipe PlayerPrefs and add a test item.
 * It then replays the XP of every fight before that point onto the party, sets gold and adds the
 * optional skill trees. The Random*ForZone helpers build item ids of the form "Z{zone}_I{n}" from
 * per-zone index tables for EquipItemAllParty. Profile.Singleton calls LevelForZone on first
 * creation when isEnable is set, so these fields must be set before the profile is first touched.
 */
using UnityEngine;

public class DebugProfile
{
	public static int zone = 0;
	
	public static int fight = 4;
	
	public static bool isEnable = false;
	
	public static bool disableTutorial = false;
	
	public static bool allyEnable = false;
	
	public static bool equipItem = false;	
	
	public static bool autoActiveAbility = false;
	
	public static bool disableStory = false;
	
	public enum TreeDefine{
		FIRE 	= 2,
		NATURE 	= 3,
		FROST	= 4,
		LIGHTING = 5,
		SHADOW 	= 6,
		NONE	= 0
	};
	
	/// <summary>
	/// Each non-NONE entry is added to Profile.SkillTree as "T" plus its numeric value, so FIRE
	/// adds "T2".
	/// </summary>
	static TreeDefine[] optionalTrees = new TreeDefine[]{TreeDefine.FIRE, TreeDefine.NONE};
		
		
	public static void LevelForZone(int level)
	{
		float xp = 0;
		Profile.Singleton.fightMaxId = fight;
		Profile.Singleton.zoneMaxId = zone;
		Profile.Singleton.fightId = fight;
		Profile.Singleton.zoneId = zone;
		
		// The unit unlocks below run only when the unit manager reports ZoneAllyEnable. Slot 1 is
		// always unlocked and active. The other slots need isEnable and these thresholds: slot 2
		// at zone 2 fight 4 or later, or any zone above 2; slot 3 above zone 3; slot 4 above zone
		// 4.
		if(Profile.Singleton.unitManager.ZoneAllyEnable)
		{
			Profile.Singleton.unitManager.AllUnits[1].isUnlocked = true;
			Profile.Singleton.unitManager.AllUnits[1].isActive = true;
			
			if(isEnable)
			{	
				
				// Removes every PlayerPrefs key for the application before the debug state is
				// built.
				PlayerPrefs.DeleteAll();
				if(autoActiveAbility)
				{
					ActiveAbilityTest();
				}
				
				if(zone > 2 || (zone == 2 && (fight > 3)))
				{
					Profile.Singleton.unitManager.AllUnits[2].isUnlocked = true;
					Profile.Singleton.unitManager.AllUnits[2].isActive = true;
				}
				
				if(zone > 3)
				{
					Profile.Singleton.unitManager.AllUnits[3].isUnlocked = true;
				}
				
				if(zone > 4)
				{
					Profile.Singleton.unitManager.AllUnits[4].isUnlocked = true;
				}
				
				Profile.Singleton.itemManager.AddToInventory("EX");
			}
		}
		
		// Caps zone in place to the range 0..Formula.FinalZone, because it indexes zoneList below.
		KJMath.Cap(ref zone, 0, Formula.FinalZone);
		
		// Grants XP for every fight of the zones before zone, but only for the first fight fights
		// of the current zone. For example, zone = 0 and fight = 4 grants fights 0..3 of zone 0.
		// fight must not exceed the current zone's fight count.
		for(int j = 0; j <= zone; j++)
		{
			int count = KJSingleton<ZonePool>.Singleton.zoneList[j].fightList.Count;
			if(j == zone) {
				count = fight;
			}
			
			for(int i = 0; i < count; i++)
			{
				xp = KJSingleton<ZonePool>.Singleton.zoneList[j].fightList[i].TotalXP;
				int level_xp = KJSingleton<ZonePool>.Singleton.zoneList[j].fightList[i].Level;
				// The party's gear is replaced before each fight's XP is granted, using the
				// player's level as it stands before that grant.
				if(zone > 1 || fight >= 4)
				{
					if(equipItem)
					{
						EquipItemAllParty(Profile.Singleton.unitManager.Player.level);
					}
				}
				Profile.Singleton.unitManager.GainXPForAllParty(xp, level_xp);	
			}
		}
		
		// Gold is overwritten, not added, with ten times the gold value at the level reached after
		// all the XP.
		Profile.Singleton.Gold = Formula.GoldValue(Profile.PlayerUnitProfile.level) * 10;
		
		if(optionalTrees != null)
		{
			foreach(TreeDefine tree in optionalTrees)
			{
				if(tree != TreeDefine.NONE)
				{
					Profile.Singleton.SkillTree.Add("T" + (int)tree);
				}
			}
		}
		
		// This final re-equip uses the level reached after all the XP.
		if(zone >= 0 || fight >= 4)
		{
			if(equipItem)
			{
				EquipItemAllParty(Profile.Singleton.unitManager.Player.level);
			}
		}
	}
	
	/// <summary>
	/// Requires activeTreeDic to already hold a "T1" entry. Indices 0..15 are added to it, then
	/// eight abilities are placed in active slots 0..7.
	/// </summary>
	public static void ActiveAbilityTest()
	{
		AbilityManager abManager = Profile.Singleton.abilityManager;
		
		for(int i = 0; i < 16; i++)
		{
			abManager.activeTreeDic["T1"].Add(i);
		}
		
		abManager.AddToActive("SP_STRIKE", 0);
		abManager.AddToActive("SP_REGENERATE", 1);
		abManager.AddToActive("SP_CRIPPLE", 2);
		abManager.AddToActive("SP_BREAK", 3);
		abManager.AddToActive("SP_WOUND", 4);
		abManager.AddToActive("SP_EXPOSE", 5);
		abManager.AddToActive("SP_DRILLSTRIKE", 6);
		abManager.AddToActive("SS_CHAOSWIND", 7);
		
	}
	
	/// <summary>
	/// Overwrites all four equipment slots of every unit, locked or not: 0 weapon, 1 helm, 2 body,
	/// 3 accessory, the same slot order CompareItemForUnit uses. Items are drawn for the static
	/// zone field, and each generated id must exist in ItemPool.itemDict, whose entry supplies the
	/// item's level.
	/// </summary>
	public static void EquipItemAllParty(int level)
	{
		System.Collections.Generic.List<UnitProfile> thisProfiles = Profile.Singleton.unitManager.AllUnits;
		level += 1;
		for(int i = 0; i < thisProfiles.Count; i++)
		{
			thisProfiles[i].equipment[0] = new Item(RandomWeaponForZone(zone));
			thisProfiles[i].equipment[0].level = KJSingleton<ItemPool>.Singleton.itemDict[thisProfiles[i].equipment[0].UDID].level;
			thisProfiles[i].equipment[2] = new Item(RandomBodyForZone(zone));
			thisProfiles[i].equipment[2].level = KJSingleton<ItemPool>.Singleton.itemDict[thisProfiles[i].equipment[2].UDID].level;
			thisProfiles[i].equipment[1] = new Item(RandomHelmForZone(zone));
			thisProfiles[i].equipment[1].level = KJSingleton<ItemPool>.Singleton.itemDict[thisProfiles[i].equipment[1].UDID].level;
			thisProfiles[i].equipment[3] = new Item(RandomAccForZone(zone));
			thisProfiles[i].equipment[3].level = KJSingleton<ItemPool>.Singleton.itemDict[thisProfiles[i].equipment[3].UDID].level;
		}
	}
	
	/// <summary>
	/// Picks one index from the zone's table; the zone-0 table is new int[1], which holds just 0,
	/// giving "Z0_I0". A zone outside 0..8 leaves i null, and the indexing throws
	/// NullReferenceException.
	/// </summary>
	public static string RandomWeaponForZone(int zone)
	{
		string res = null;
		int[] i = null;
		
		if(zone == 0)
			i = new int[1];
		if(zone == 1)
			i = new int[]{ 0,4 };
		if(zone == 2)
			i = new int[]{ 0,1 };
		if(zone == 3)
			i = new int[]{ 0,1,2 };
		
		if(zone == 4)
			i = new int[]{ 1,5,9 };
		
		if(zone == 5)
			i = new int[]{ 1,2,3,4 };
		if(zone == 6)
			i = new int[]{ 1,2,3,4 };
		if(zone == 7)
			i = new int[]{ 1,2,3,4 };
		if(zone == 8)
			i = new int[]{ 1,2,3,4 };
		
		int tmpZone = zone;
		// Zones above 5 are shifted up by one in the id, so zone 6 yields "Z7_I…" and zone 5 stays
		// "Z5_I…".
		if(tmpZone>5) tmpZone++;
		
		res = "Z"+tmpZone+"_I"+i[KJDice.RegularRange(0, i.Length)];
			
		return res;
	}
	
	/// <summary>
	/// Uses the same id scheme and zone shift as RandomWeaponForZone, with body index tables.
	/// </summary>
	public static string RandomBodyForZone(int zone)
	{
		string res = null;
		int[] i = null;
		if(zone == 0)
			i = new int[]{2};
		if(zone == 1)
			i = new int[]{2,6};
		if(zone == 2)
			i = new int[]{4,5};
		if(zone == 3)
			i = new int[]{6,7,8};
		
		if(zone == 4)
			i = new int[]{3,7,11};
		
		if(zone == 5)
			i = new int[]{ 9,10,11,12 };
		if(zone == 6)
			i = new int[]{ 9,10,11,12 };
		if(zone == 7)
			i = new int[]{ 9,10,11,12 };
		if(zone == 8)
			i = new int[]{ 9,10,11,12 };
		
		int tmpZone = zone;
		if(tmpZone>5) tmpZone++;
		
		res = "Z"+tmpZone+"_I"+i[KJDice.RegularRange(0, i.Length)];
			
		return res;
	}
	
	/// <summary>
	/// Uses the same id scheme and zone shift as RandomWeaponForZone, with helm index tables.
	/// </summary>
	public static string RandomHelmForZone(int zone)
	{
		string res = null;
		int[] i = null;
		if(zone == 0)
			i = new int[]{1};
		if(zone == 1)
			i = new int[]{1,5};
		if(zone == 2)
			i = new int[]{2,3};
		if(zone == 3)
			i = new int[]{3,4,5};
		
		if(zone == 4)
			i = new int[]{2,6,10};
		
		if(zone == 5)
			i = new int[]{5,6,7,8};
		if(zone == 6)
			i = new int[]{5,6,7,8};
		if(zone == 7)
			i = new int[]{5,6,7,8};
		if(zone == 8)
			i = new int[]{5,6,7,8};

		int tmpZone = zone;
		if(tmpZone>5) tmpZone++;
		
		res = "Z"+tmpZone+"_I"+i[KJDice.RegularRange(0, i.Length)];
			
		return res;
	}
	
	
	/// <summary>
	/// Uses the same id scheme and zone shift as RandomWeaponForZone, with accessory index tables.
	/// </summary>
	public static string RandomAccForZone(int zone)
	{
		string res = null;
		int[] i = null;
		if(zone == 0)
			i = new int[]{3};
		if(zone == 1)
			i = new int[]{3,7};
		if(zone == 2)
			i = new int[]{6,7};
		if(zone == 3)
			i = new int[]{9,10,11};
		
		if(zone == 4)
			i = new int[]{4,8,12};
		
		if(zone == 5)
			i = new int[]{13,14,15,16};
		if(zone == 6)
			i = new int[]{13,14,15,16};
		if(zone == 7)
			i = new int[]{13,14,15,16};
		if(zone == 8)
			i = new int[]{13,14,15,16};
		
		int tmpZone = zone;
		if(tmpZone>5) tmpZone++;
		
		res = "Z"+tmpZone+"_I"+i[KJDice.RegularRange(0, i.Length)];
			
		return res;
	}
	
}
