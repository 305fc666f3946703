/*
 * Builds a fixed catalogue of equipment items and item mechanics when the ItemPool singleton
 * initializes. OnInitialize fills the shared lists in a set order. First it creates the mechanics
 * through CreateMechanic and CreateReaction, then the mechanic data entries. Then it registers
 * each item with Create and sets that item's fields through the shared item field before the next
 * Create replaces it. Each item goes into itemList in creation order and into itemDict under its
 * UDID. Other code fetches entries by UDID through the static CopyFrom, which returns NewCopy of
 * the stored item.
 */
using UnityEngine;
using Sonny;
using System.Collections.Generic;

/// <summary>
/// Singleton store for the item catalogue, the item mechanics and the mechanic data. All of it is
/// filled once in OnInitialize and kept in public collections that other code reads.
/// </summary>
public class ItemPool : KJSingleton<ItemPool> {

	/// <summary>
	/// Counter for generated UDIDs, read and advanced only when Create receives a null UID. Every
	/// Create call in OnInitialize passes an explicit UID, so the counter is still 0 when
	/// initialization finishes. The first generated id would therefore be "IT0".
	/// </summary>
	private int currentUDID = 0;
	/// <summary>
	/// Item most recently made by Create. Every item.field assignment in OnInitialize writes to
	/// this object, so each assignment belongs to the nearest Create call above it. Moving a line
	/// past the next Create moves it onto a different item.
	/// </summary>
	private Item item;
	/// <summary>
	/// Mechanic most recently made by CreateMechanic. The condition and reaction calls in
	/// InitializeMechanics, and CreateReaction itself, all act on this object. They must therefore
	/// follow the CreateMechanic call they are meant for.
	/// </summary>
	private AbilityMechanic mechanic;
	/// <summary>
	/// Items in the order Create registered them. The list is public, so anything other code
	/// appends here does not reach itemDict, and CopyFrom cannot find it.
	/// </summary>
	public List<Item> itemList = new List<Item> ();
	/// <summary>
	/// Lookup used by CopyFrom, keyed by UDID. Create uses Dictionary.Add, which throws
	/// ArgumentException on a key already present, so every UID passed in OnInitialize must be
	/// distinct. Display names may repeat: "Sniper Rifle" appears under both Z8_I4 and Z8_ID1.
	/// </summary>
	public Dictionary<string,Item> itemDict = new Dictionary<string,Item>();
	/// <summary>
	/// Mechanics in the order CreateMechanic appended them: Lifesteal at position 0, Focus Drain 1,
	/// Piercing 2, Stun Proc 3, Haste 4, Multistrike 5, AoE 6, Dispel 7, Titan Blood 8, Phoenix
	/// Soul 9, Bleed 10, BackStab 11, Duel 12, ExtraTurn 13, Necro 14, SilentSelf 15, AoEImba 16.
	/// Inserting or reordering blocks in InitializeMechanics shifts every later position.
	/// </summary>
	public List<AbilityMechanic> itemMechanics = new List<AbilityMechanic>();
	/// <summary>
	/// Four entries added by InitializeMechanicData, one per ItemMechanicData.Type value used
	/// there, in the order CritChance, HitChance, Weapon, Element.
	/// </summary>
	public List<ItemMechanicData> mechanicData = new List<ItemMechanicData>();


	/// <summary>
	/// Runs the three build steps in a fixed order: mechanics, then mechanic data, then items. If
	/// any step throws, for example on a duplicate UID, the steps and items after it are never
	/// built, and the collections keep whatever was added before the exception.
	/// </summary>
	protected override void OnInitialize () {
		InitializeMechanics();
		InitializeMechanicData();

		// These reads need the ZonePool singleton to be reachable and its zoneList to hold at
		// least nine entries, indices 0 to 8. With fewer, the List indexer throws
		// ArgumentOutOfRangeException. Mechanics and mechanic data already exist at that point,
		// but no item has been created yet.
		int zone1 = ZonePool.Singleton.zoneList[0].MaxLevel;
		int zone2 = ZonePool.Singleton.zoneList[1].MaxLevel;
		int zone3 = ZonePool.Singleton.zoneList[2].MaxLevel;
		int zone4 = ZonePool.Singleton.zoneList[3].MaxLevel;
		int zone5 = ZonePool.Singleton.zoneList[4].MaxLevel;
		int zone6 = ZonePool.Singleton.zoneList[5].MaxLevel;
		int zone7 = ZonePool.Singleton.zoneList[6].MaxLevel;
		int zone8 = ZonePool.Singleton.zoneList[7].MaxLevel;
		int zone9 = ZonePool.Singleton.zoneList[8].MaxLevel;

		//Custom
		Create ("Excalibur","EX");
		// Entry under UID "EX". Its stat values are far above every other entry: powerX 7500 and
		// speedX 100 against values of at most 1.0 elsewhere, and flat hit and crit bonuses of 100
		// against at most 0.5. vitalityX and defenseX are written as zero explicitly. Level is
		// never set, so it keeps the Item default.
		item.powerX = 7500;
		item.speedX = 100;
		item.vitalityX = 0;
		item.defenseX = 0;
		item.hitFlat = 100;
		item.critFlat = 100;
		item.icon = "Item3";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Secret;
		// mechanicId 16 is the highest id written anywhere in this file. The boss and zone items
		// use only 0 to 5.
		item.mechanicId = 16;


		//----Zone 0---
		Create("Broken Pipe","Z0_I0");
		// Zone entries follow one pattern: Create with a display name and a section-coded UID,
		// then assignments to stat, icon, type, rarity and level. Any field a block leaves out
		// keeps whatever the Item constructor set. Here that means speedX, vitalityX and defenseX
		// for this weapon.
		item.powerX = 1.0f;
		item.icon = "1 Broken Pipe";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 3;

		Create("Sunglasses","Z0_I1");
		// Many entries spread a total of 1.0 across the four X stats. Here it is 0.7 speed + 0.3
		// power; for Compass below it is 0.3 + 0.3 + 0.4. Some entries total less and add flat
		// bonuses instead.
		item.speedX = 0.7f;
		item.powerX = 0.3f;
		// Icon values are plain strings copied onto the item, not keys in any collection here. The
		// same icon string can appear on several items without conflict, for example "33 Impact
		// Helm2" on Impact Helm, Granite Helm and InfectAid Helm.
		item.icon = "2 Sunglass2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 3;

		Create("Safety Vest","Z0_I2");
		item.defenseX = 0.3f;
		item.vitalityX = 0.7f;
		item.icon = "3 Life Vest";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 3;

		Create("Compass","Z0_I3");
		item.powerX = 0.3f;
		item.vitalityX = 0.3f;
		item.speedX = 0.4f;
		item.icon = "4 Compass";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 3;

		//---Zone 1---
		Create("Iron Spear","Z1_I0");
		// Zone 1 shop entries come in two level tiers: I0 to I3 at level 5 and I4 to I7 at level
		// 7. Zone 0 entries all use level 3.
		item.powerX = 1.0f;
		item.icon = "6 Iron Spear";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 5;

		Create("Scout Helm","Z1_I1");
		item.defenseX = 0.6f;
		item.vitalityX = 0.2f;
		item.speedX = 0.2f;
		item.icon = "7 Scout Helm";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 5;

		Create("Kevlar Vest","Z1_I2");
		item.defenseX = 0.4f;
		item.speedX = 0.3f;
		item.vitalityX = 0.3f;
		item.icon = "8 Kevlar Vest";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 5;

		Create("Lucky Charm","Z1_I3");
		item.defenseX = 0.4f;
		item.speedX = 0.4f;
		// This block's X stats total 0.8, 0.4 defense + 0.4 speed, and it adds a flat crit bonus
		// of 0.05 on top. So not every entry splits exactly 1.0 across the X stats.
		item.critFlat = 0.05f;
		item.icon = "9 Lucky Charm";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 5;

		Create("Iron Slasher","Z1_I4");
		item.powerX = 0.6f;
		item.icon = "10 Iron Slasher2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 7;
		// Within a block the assignments are independent field writes, so their order does not
		// matter. This critFlat written after level has the same effect as one written first.
		item.critFlat = 0.2f;

		Create("Fighter Helm","Z1_I5");
		item.powerX = 0.6f;
		item.vitalityX = 0.25f;
		item.speedX = 0.15f;
		item.icon = "11 Fighter Helm";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 7;

		Create("Storm Cloak","Z1_I6");
		item.speedX = 0.25f;
		item.vitalityX = 0.75f;
		item.icon = "12 Storm Cloak";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 7;

		Create("Power Bracelet","Z1_I7");
		item.powerX = 0.6f;
		item.defenseX = 0.4f;
		item.icon = "13 Power Bracelet2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 7;

		//--- Zone 1 Drops
		Create("Bronze Spear","Z1_ID0");
		// Every entry in the drop sections, the UIDs with "ID", sets level to 0 explicitly. The
		// zone shop entries instead carry a level inside their zone's range.
		item.powerX = 0.7f;
		item.speedX = 0.3f;
		item.icon = "6 Iron Spear2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Green Helm","Z1_ID1");
		item.defenseX = 0.6f;
		item.vitalityX = 0.2f;
		item.speedX = 0.2f;
		item.icon = "7 Scout Helm2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Combat Helm","Z1_ID2");
		item.powerX = 0.6f;
		item.defenseX = 0.2f;
		item.speedX = 0.2f;
		item.icon = "11 Fighter Helm2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Worn Vest","Z1_ID3");
		item.defenseX = 0.3f;
		item.powerX = 0.5f;
		item.speedX = 0.2f;
		item.icon = "8 Kevlar Vest2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Bottled Fortune","Z1_ID4");
		item.speedX = 0.7f;
		item.vitalityX = 0.2f;
		item.critFlat = 0.05f;
		item.icon = "9 Lucky Charm2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;


		//--- Zone 2 Drops----
		Create("Swift Blade","Z2_I0");
		item.powerX = 0.5f;
		item.speedX = 0.3f;
		// hitFlat is a flat value alongside the X multipliers. Here 0.5 power + 0.3 speed totals
		// 0.8, and 0.2 goes to hitFlat.
		item.hitFlat = 0.2f;
		item.icon = "15 Swift Blade";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 9;

		Create("Claw of Venom","Z2_I1");
		item.powerX = 0.8f;
		item.critFlat = 0.15f;
		item.icon = "16 Venom CLaw";
		item.itemType = ItemType.Weapon;
		// Rarity is set per item. Zone shop entries use only Common and Uncommon; Rare appears
		// only in the MISC MIXED and boss sections, and Secret only on the EX entry.
		item.rarity = ItemRarity.Uncommon;
		item.level = 9;

		Create("Titan Armor","Z2_I2");
		item.powerX = 0.2f;
		item.defenseX = 0.8f;
		// Indexing elementDict with a key it lacks throws KeyNotFoundException. Each such line
		// therefore relies on the Item already holding an entry for that Element. The code writes
		// a field through the indexer, which compiles only when the stored value is a class. So
		// the change lands on the object kept inside the item's dictionary.
		item.elementDict[Element.Physical].defense = 0.15f;
		item.icon = "17 Titan Amor";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 9;

		Create("Jungle Armor","Z2_I3");
		item.speedX = 0.6f;
		item.vitalityX = 0.25f;
		item.defenseX = 0.15f;
		// Element bonuses are stored per element with separate power and defense fields. This line
		// sets only the Nature defense value; the Nature power value on the same entry keeps its
		// prior value.
		item.elementDict[Element.Nature].defense = 0.15f;
		item.icon = "18 Jungle Amor";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Uncommon;
		item.level = 9;

		Create("Gas Mask","Z2_I4");
		item.defenseX = 0.4f;
		item.vitalityX = 0.3f;
		item.speedX = 0.2f;
		item.elementDict[Element.Nature].defense = 0.15f;
		item.icon = "20 Gas Mask";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 9;

		Create("Explorer's Hat","Z2_I5");
		item.speedX = 0.7f;
		item.powerX = 0.3f;
		item.icon = "19 Explorer's Hat";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Uncommon;
		item.level = 9;

		Create("Vemon Oil","Z2_I6");
		item.powerX = 0.4f;
		item.vitalityX = 0.2f;
		item.speedX = 0.2f;
		item.elementDict[Element.Nature].power = 0.15f;
		item.icon = "21 Venom Oil2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 9;

		Create("Bio Ring","Z2_I7");
		item.powerX = 0.8f;
		item.vitalityX = 0.2f;
		item.icon = "22 Bio Ring";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Uncommon;
		item.level = 9;

		//---- Zone 2 Drops ---
		Create("Acid Claw","Z2_ID0");
		item.powerX = 0.7f;
		// Element power bonuses are written the same way as defense ones. Here the weapon gets a
		// Nature power value of 0.3 on top of a 0.7 powerX.
		item.elementDict[Element.Nature].power = 0.3f;
		item.icon = "16 Venom CLaw2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Mustard Mask","Z2_ID1");
		item.defenseX = 0.6f;
		item.vitalityX = 0.2f;
		item.speedX = 0.2f;
		item.elementDict[Element.Nature].defense = 0.25f;
		item.icon = "20 Gas Mask2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Vine Armor","Z2_ID2");
		item.defenseX = 0.5f;
		item.powerX = 0.3f;
		item.speedX = 0.2f;
		item.icon = "18 Jungle Amor2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Coconut Oil","Z2_ID3");
		item.vitalityX = 0.7f;
		// One block can mix kinds of bonus. This accessory combines an X stat, an element defense
		// value and a flat crit value.
		item.elementDict[Element.Nature].defense = 0.35f;
		item.critFlat = 0.15f;
		item.icon = "21 Venom Oil";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Titan Sap","Z2_ID4");
		item.powerX = 0.2f;
		item.speedX = 0.4f;
		item.defenseX = 0.3f;
		item.critFlat = 0.05f;
		item.icon = "23 Titan Acid2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		//---Zone 3---
		Create("Steel Axe","Z3_I0");
		item.powerX = 0.6f;
		item.defenseX = 0.4f;
		item.icon = "25 Steel Axe";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		// Zone 3 shop entries mix levels 10 and 12 within each item type, unlike the tiered layout
		// of zone 1.
		item.level = 10;

		Create("Hydro Lance","Z3_I1");
		item.powerX = 0.85f;
		item.icon = "26 Hydro Lance";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 12;
		// The first mechanicId written outside the EX entry. Entries that never assign mechanicId
		// keep the Item default. Ids 2 and 4 in this section also appear on boss weapons B3 and
		// B9.
		item.mechanicId = 2;

		Create("Ignition Mace","Z3_I2");
		item.powerX = 0.8f;
		item.speedX = 0.2f;
		item.icon = "27 Ignition Mace";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Uncommon;
		item.level = 12;
		// mechanicId 4 on this weapon matches the id given to the Astral Justice boss weapon
		// further down.
		item.mechanicId = 4;

		Create("Blaze Band","Z3_I3");
		item.powerX = 0.4f;
		item.speedX = 0.6f;
		item.icon = "31 Blaze Band2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 10;

		Create("Rogue Scarf","Z3_I4");
		item.speedX = 0.7f;
		item.vitalityX = 0.3f;
		item.icon = "32 Rogue Scarf";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 12;

		Create("Impact Helm","Z3_I5");
		item.powerX = 0.5f;
		item.vitalityX = 0.3f;
		item.elementDict[Element.Fire].defense = 0.2f;
		item.icon = "33 Impact Helm2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Uncommon;
		item.level = 12;

		Create("Mech Plate","Z3_I6");
		item.defenseX = 0.85f;
		item.vitalityX = 0.15f;
		item.icon = "28 Mech Plate";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 10;

		Create("Blade Armor","Z3_I7");
		item.powerX = 0.5f;
		item.defenseX = 0.25f;
		item.vitalityX = 0.25f;
		item.icon = "29 Blade Armor";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 12;

		Create("Blast Suit","Z3_I8");
		item.powerX = 0.3f;
		item.elementDict[Element.Fire].defense = 0.35f;
		item.speedX = 0.2f;
		item.vitalityX = 0.5f;
		item.icon = "30 Blast Suit";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Uncommon;
		item.level = 12;

		Create("Iron Gear","Z3_I9");
		item.powerX = 0.55f;
		item.speedX = 0.45f;
		item.icon = "34 Iron Gear";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 10;

		Create("Heat Shield","Z3_I10");
		item.vitalityX = 0.5f;
		item.defenseX = 0.5f;
		item.elementDict[Element.Fire].defense = 0.35f;
		item.icon = "35 Heat Shield2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 12;

		Create("Ruby Ring","Z3_I11");
		item.powerX = 0.8f;
		item.critFlat = 0.1f;
		item.icon = "36 Ruby Ring";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Uncommon;
		item.level = 12;

		//----- Zone 3 Drops ----
		Create("Lava Mace","Z3_ID0");
		item.powerX = 1f;
		item.elementDict[Element.Fire].power = 0.25f;
		item.icon = "27 Ignition Mace2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Titanium Axe","Z3_ID1");
		item.powerX = 0.8f;
		item.elementDict[Element.Physical].power = 0.15f;
		item.icon = "25 Steel Axe2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Granite Helm","Z3_ID2");
		item.defenseX = 0.6f;
		item.vitalityX = 0.2f;
		item.speedX = 0.2f;
		item.elementDict[Element.Fire].defense = 0.1f;
		// This entry reuses the icon string of the zone 3 shop helm above. Only the name, UID and
		// stats tell the two apart.
		item.icon = "33 Impact Helm2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Salamander Plate","Z3_ID3");
		item.defenseX = 0.5f;
		item.vitalityX = 0.4f;
		item.elementDict[Element.Fire].defense = 0.3f;
		item.icon = "35 Heat Shield";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Golden Gear","Z3_ID4");
		item.powerX = 0.4f;
		item.speedX = 0.4f;
		item.critFlat = 0.05f;
		item.icon = "34 Iron Gear2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		//--- Zone 4

		Create("Frozen Axe","Z4_I1");
		// Zone 4 blocks write level, rarity and type before the icon, the reverse of earlier
		// sections. This has no effect because each line sets an unrelated field of the same item.
		item.powerX = 0.75f;
		item.hitFlat = 0.15f;
		item.level = 13;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "39 Frozen Axe";

		Create("Steel Casque","Z4_I2");
		item.defenseX = 0.8f;
		item.vitalityX = 0.2f;
		item.level = 13;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "40 Steel Casque";

		Create("Atric Cape","Z4_I3");
		item.defenseX = 0.2f;
		item.powerX = 0.3f;
		item.speedX = 0.5f;
		item.level = 15;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "41 Artic Cape2";

		Create("Sealed Ring","Z4_I4");
		item.defenseX = 0.4f;
		item.powerX = 0.6f;
		item.level = 15;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		// Sealed Ring uses the icon string "83 Dark Ring", which Cursed Ring in the zone 7 drops
		// also uses. The zone 7 shop Dark Ring uses "83 Dark Ring 2".
		item.icon = "83 Dark Ring";

		Create("Shatter Blade","Z4_I5");
		item.powerX = 0.6f;
		item.speedX = 0.35f;
		item.critFlat = 0.05f;
		item.level = 15;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "43 Shatter Blade";

		Create("Hunting Scarf","Z4_I6");
		item.powerX = 0.7f;
		item.speedX = 0.3f;
		item.level = 15;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "44 Hunting Scar2";

		Create("Gothic Armor","Z4_I7");
		item.defenseX = 0.55f;
		item.powerX = 0.3f;
		item.vitalityX = 0.15f;
		item.level = 15;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "45 Gothic Armor";

		Create("Survival Kit","Z4_I8");
		item.speedX = 0.7f;
		item.powerX = 0.25f;
		item.elementDict[Element.Frost].defense = 0.15f;
		item.level = 15;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "46 Survival Kit";

		Create("Silver Spade","Z4_I9");
		item.powerX = 0.8f;
		item.vitalityX = 0.2f;
		item.level = 15;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		// mechanicId 1 is shared by three weapons in this file: this one, the Frostfang boss
		// weapon and Exile's Spade.
		item.mechanicId = 1;
		item.icon = "47 Silver Spade";

		Create("Odin's Gaze","Z4_I10");
		item.defenseX = 0.55f;
		item.powerX = 0.45f;
		item.level = 15;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "48 Odin's Gaze";

		Create("Thermo Shell","Z4_I11");
		item.defenseX = 0.55f;
		item.vitalityX = 0.15f;
		item.speedX = 0.3f;
		// Thermo Shell pairs a Frost defense value of 0.35 with defense, vitality and speed
		// multipliers totalling 1.0.
		item.elementDict[Element.Frost].defense = 0.35f;
		item.level = 15;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		item.icon = "49 Thermo Shell2";

		Create("Orb of Cold","Z4_I12");
		item.defenseX = 0.65f;
		item.speedX = 0.35f;
		item.elementDict[Element.Frost].power = 0.15f;
		item.level = 15;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Accessory;
		item.icon = "50 Orb of Cold";

		//--- Zone 4 drops
		Create("Frozen Blade","Z4_ID0");
		item.powerX = 0.6f;
		item.defenseX = 0.35f;
		item.critFlat = 0.05f;
		item.icon = "43 Shatter Blade2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Winter Scarf","Z4_ID1");
		item.powerX = 0.6f;
		item.speedX = 0.4f;
		item.elementDict[Element.Frost].defense = 0.2f;
		item.icon = "44 Hunting Scarf";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Winter Hood","Z4_ID2");
		item.defenseX = 0.6f;
		item.vitalityX = 0.2f;
		item.speedX = 0.2f;
		item.elementDict[Element.Frost].defense = 0.2f;
		item.icon = "51 Mystic Hood2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Aurora Cape","Z4_ID3");
		item.defenseX = 0.3f;
		item.powerX = 0.3f;
		item.speedX = 0.4f;
		item.icon = "41 Artic Cape";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Winter Orb","Z4_ID4");
		item.defenseX = 0.5f;
		item.speedX = 0.3f;
		item.elementDict[Element.Frost].power = 0.35f;
		item.icon = "50 Orb of Cold2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		//---ZONE 5---
		Create("Riot Gun","Z5_I1");
		item.speedX = 0.3f;
		item.powerX = 0.7f;
		item.level = 16;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		// The icon string "5 Zpci Rifle2" is also used by InfectAid Rifle, while the boss ZPCI
		// Rifle uses "5 Zpci Rifle".
		item.icon = "5 Zpci Rifle2";

		Create("Katana","Z5_I2");
		item.speedX = 0.4f;
		item.powerX = 0.6f;
		item.level = 17;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "54 Katana";

		Create("Shock Lance","Z5_I3");
		item.powerX = 0.65f;
		item.speedX = 0.2f;
		item.hitFlat = 0.1f;
		item.level = 17;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		item.icon = "55 Shock Lance";

		Create("Beam Saber","Z5_I4");
		item.powerX = 0.75f;
		item.critFlat = 0.15f;
		item.level = 18;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		item.icon = "56 Beam Saber";

		Create("Andriod Skull","Z5_I5");
		item.defenseX = 0.45f;
		item.powerX = 0.55f;
		item.level = 16;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "57 Android Skull";

		Create("Riot Headset","Z5_I6");
		item.speedX = 0.55f;
		item.vitalityX = 0.45f;
		item.level = 17;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "58 Riot Headset";

		Create("Phase Visor","Z5_I7");
		item.defenseX = 0.2f;
		item.vitalityX = 0.25f;
		// hitFlat 0.5 here is the largest flat hit value outside the EX entry.
		item.hitFlat = 0.5f;
		item.level = 17;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "59 Phase Visor";

		Create("Composite Cap","Z5_I8");
		item.defenseX = 0.3f;
		item.vitalityX = 0.7f;
		item.level = 18;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "60 Composite";

		Create("Nano Vest","Z5_I9");
		item.defenseX = 0.5f;
		item.powerX = 0.3f;
		item.speedX = 0.2f;
		item.level = 16;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "61 Nano Vest";

		Create("Static Plate","Z5_I10");
		item.defenseX = 0.3f;
		item.speedX = 0.25f;
		item.powerX = 0.45f;
		item.elementDict[Element.Lightning].defense = 0.1f;
		item.level = 17;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "62 Static Plate";

		Create("Carbon Armor","Z5_I11");
		item.vitalityX = 0.75f;
		item.defenseX = 0.25f;
		item.level = 17;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		// Carbon Armor reuses the icon string of the zone 7 Avenger Plate. The two differ in UID,
		// stats and rarity.
		item.icon = "79 Avenger Plate";

		Create("Divine Shroud","Z5_I12");
		item.speedX = 0.75f;
		item.defenseX = 0.15f;
		item.critFlat = 0.15f;
		item.level = 18;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		item.icon = "64 Divine Shroud";

		Create("Spark Bracelet","Z5_I13");
		item.speedX = 0.35f;
		item.powerX = 0.5f;
		item.critFlat = 0.1f;
		item.level = 16;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "65 Spark Bracelet";

		Create("Laser Sight","Z5_I14");
		item.powerX = 0.55f;
		item.speedX = 0.35f;
		item.hitFlat = 0.2f;
		item.level = 17;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "93 Zpci Scope 2";

		Create("Orb of Thunder","Z5_I15");
		item.powerX = 0.2f;
		item.speedX = 0.7f;
		item.elementDict[Element.Lightning].power = 0.15f;
		item.level = 18;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Accessory;
		item.icon = "67 Orb of Thunder";

		Create("Surge Resistor","Z5_I16");
		item.defenseX = 0.3f;
		item.vitalityX = 0.6f;
		item.elementDict[Element.Lightning].defense = 0.15f;
		item.level = 18;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Accessory;
		item.icon = "68 Surge Resistor";

		//Zone 5 Drops
		Create("Pulse Saber","Z5_ID0");
		// critFlat 0.3 is the largest flat crit value outside the EX entry. It is paired with a
		// lower 0.45 powerX.
		item.powerX = 0.45f;
		item.critFlat = 0.3f;
		item.icon = "56 Beam Saber 2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Focus Visor","Z5_ID1");
		item.defenseX = 0.5f;
		item.powerX = 0.35f;
		item.hitFlat = 0.25f;
		item.icon = "59 Phase Visor 2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Agile Shroud","Z5_ID2");
		item.speedX = 0.7f;
		item.vitalityX = 0.3f;
		item.critFlat = 0.05f;
		item.icon = "64 Divine Shroud 2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Grounding Plate","Z5_ID3");
		item.defenseX = 0.5f;
		item.vitalityX = 0.3f;
		item.elementDict[Element.Lightning].defense = 0.2f;
		item.icon = "62 Static Plate 2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Magnetic Band","Z5_ID4");
		item.powerX = 0.4f;
		item.speedX = 0.4f;
		item.critFlat = 0.05f;
		item.icon = "65 Spark Bracelet 2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		//----ZONE 7


		Create("Dark Staff","Z7_I1");
		// Zone 7 shop entries run from level 20 to 22. The Uncommon ones in this section all sit
		// at level 22.
		item.powerX = 1f;
		item.level = 20;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "71 Dark Staff";
		
		Create("Legion Blade","Z7_I2");
		item.defenseX = 0.5f;
		item.speedX = 0.2f;
		item.powerX = 0.3f;
		item.level = 21;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "72 Legion Blade";
		
		Create("Ghost Scythe","Z7_I3");
		item.powerX = 0.55f;
		item.vitalityX = 0.2f;
		item.hitFlat = 0.3f;
		item.level = 22;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		item.icon = "73 Ghost Scythe";
		
		Create("Assault Rifle","Z7_I4");
		item.powerX = 0.7f;
		item.speedX = 0.2f;
		item.vitalityX = 0.1f;
		item.level = 22;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		item.icon = "74 Assault Rifle";
		
		Create("Focus Band","Z7_I5");
		item.speedX = 0.7f;
		item.powerX = 0.3f;
		item.level = 20;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "75 Focus Band 2";
		
		Create("Void Helm","Z7_I6");
		item.defenseX = 0.65f;
		item.vitalityX = 0.35f;
		item.level = 21;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "76 Void Helm";
		
		Create("Corvid Veil","Z7_I7");
		item.powerX = 0.6f;
		item.defenseX = 0.4f;
		item.level = 22;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "77 Corvid Veil";
		
		Create("Phantom Mask","Z7_I8");
		item.powerX = 0.2f;
		item.speedX = 0.5f;
		item.vitalityX = 0.3f;
		item.level = 22;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "78 Phantom Mask";
		
		Create("Avenger Plate","Z7_I9");
		item.powerX = 0.75f;
		item.defenseX = 0.25f;
		item.level = 20;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "79 Avenger Plate";
		
		Create("Combat Suit","Z7_I10");
		item.defenseX = 0.6f;
		item.vitalityX = 0.25f;
		item.speedX = 0.15f;
		item.level = 21;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		// The icon string is copied exactly as written, including the double space, so whatever
		// matches it must use the same spacing.
		item.icon = "80  Combat Suit";
		
		Create("Shadow Cloak","Z7_I11");
		item.speedX = 0.65f;
		item.defenseX = 0.35f;
		item.level = 22;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		item.icon = "81 Shadow Cloak";
		
		Create("Cursed Armor","Z7_I12");
		item.powerX = 0.5f;
		item.defenseX = 0.3f;
		item.vitalityX = 0.2f;
		item.level = 22;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		item.icon = "82 Cursed Armor 2";
		
		Create("Dark Ring","Z7_I13");
		item.defenseX = 0.5f;
		item.speedX = 0.25f;
		item.vitalityX = 0.25f;
		item.level = 20;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "83 Dark Ring 2";
		
		Create("Unholy Tome","Z7_I14");
		item.vitalityX = 0.3f;
		item.powerX = 0.7f;
		item.level = 21;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "124 Unholy Tome";
		
		Create("Haunted Orb","Z7_I15");
		item.defenseX = 0.3f;
		item.vitalityX = 0.5f;
		item.hitFlat = 0.15f;
		// Haunted Orb combines three different bonus kinds: X stats, a flat hit value and a Shadow
		// power value.
		item.elementDict[Element.Shadow].power = 0.15f;
		item.level = 22;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Accessory;
		item.icon = "85 Haunted Orb 2";
		
		Create("Mist Lantern","Z7_I16");
		item.powerX = 0.3f;
		item.speedX = 0.6f;
		item.elementDict[Element.Physical].defense = 0.15f;
		item.level = 22;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Accessory;
		item.icon = "86 Mist Lantern";

		//---- ZONE 7 Drops----
		Create("Null Staff","Z7_ID0");
		item.powerX = 0.8f;
		// One item can carry values for several elements. Each elementDict key is written
		// separately, so Lightning and Shadow each get 0.25 power here.
		item.elementDict[Element.Lightning].power = 0.25f;
		item.elementDict[Element.Shadow].power = 0.25f;
		item.icon = "71 Dark Staff 2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Plague Mask","Z7_ID1");
		item.powerX = 0.7f;
		item.defenseX = 0.3f;
		item.speedX = 0.2f;
		item.elementDict[Element.Nature].power = 0.2f;
		item.icon = "77 Corvid Veil 2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Witcher Cloak","Z7_ID2");
		item.speedX = 0.5f;
		item.defenseX = 0.35f;
		// This body item sets defense values on two different element keys, Lightning and Frost,
		// each to 0.35.
		item.elementDict[Element.Lightning].defense = 0.35f;
		item.elementDict[Element.Frost].defense = 0.35f;
		item.icon = "81 Shadow Cloak 2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Cursed Ring","Z7_ID3");
		item.powerX = 0.65f;
		item.vitalityX = 0.2f;
		item.elementDict[Element.Shadow].power = 0.15f;
		item.icon = "83 Dark Ring";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		Create("Energy Orb","Z7_ID4");
		item.powerX = 0.3f;
		item.vitalityX = 0.4f;
		item.hitFlat = 0.25f;
		item.icon = "85 Haunted Orb";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		//----- Zone 8-
		Create("Berserker Mace","Z8_I1");
		// Zone 8 shop entries use levels 23 and 24. Level 24 is used only on Uncommon entries in
		// this section.
		item.powerX = 0.7f;
		item.defenseX = 0.3f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "89 Berserker Mace";
		
		Create("ZPCI Blaster","Z8_I2");
		item.powerX = 0.8f;
		item.speedX = 0.2f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "90 ZPCI Blaster";
		
		Create("Riot Baton","Z8_I3");
		item.powerX = 0.8f;
		item.vitalityX = 0.2f;
		item.level = 23;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		item.icon = "91 Riot Baton";
		
		Create("Sniper Rifle","Z8_I4");
		item.powerX = 0.45f;
		item.speedX = 0.35f;
		item.critFlat = 0.15f;
		item.level = 24;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		item.icon = "92 Sniper Rifle";
		
		Create("ZPCI Scope","Z8_I5");
		item.defenseX = 0.3f;
		item.powerX = 0.4f;
		item.speedX = 0.2f;
		item.hitFlat = 0.15f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "93 Zpci Scope 2";
		
		Create("Assault Helm","Z8_I6");
		item.defenseX = 0.5f;
		item.powerX = 0.3f;
		item.vitalityX = 0.2f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "94 Assault Helm";
		
		Create("Command Headset","Z8_I7");
		item.speedX = 0.65f;
		item.powerX = 0.35f;
		item.level = 23;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "95 Command Headset";
		
		Create("Striker Mask","Z8_I8");
		item.defenseX = 0.2f;
		item.vitalityX = 0.8f;
		item.level = 24;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "96 Striker Mask";
		
		Create("Thermal Suit","Z8_I9");
		// In these three body items the element line comes first in the block. The effect is the
		// same as anywhere else between this Create and the next.
		item.elementDict[Element.Frost].defense = 0.25f;
		item.powerX = 0.4f;
		item.vitalityX = 0.3f;
		item.speedX = 0.1f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "97 Thermal Suit";
		
		Create("Cooling Suit","Z8_I10");
		item.elementDict[Element.Fire].defense = 0.35f;
		item.powerX = 0.1f;
		item.vitalityX = 0.3f;
		item.speedX = 0.4f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "98 Coolinng Suit";
		
		Create("Matrix Armor","Z8_I11");
		item.elementDict[Element.Lightning].defense = 0.15f;
		item.elementDict[Element.Shadow].defense = 0.15f;
		item.powerX = 0.4f;
		item.vitalityX = 0.3f;
		item.level = 23;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		item.icon = "99 Matrix Armor";
		
		Create("Bulwark of Justice","Z8_I12");
		item.elementDict[Element.Physical].defense = 0.15f;
		item.powerX = 0.15f;
		item.vitalityX = 0.3f;
		item.defenseX = 0.4f;
		item.level = 24;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		item.icon = "100 Bulwark of Justice";
		
		Create("Medic's Badge","Z8_I13");
		item.defenseX = 0.35f;
		item.speedX = 0.35f;
		// Each badge accessory in this section sets power values on two element keys at once. This
		// one uses Nature and Physical at 0.15 each.
		item.elementDict[Element.Nature].power = 0.15f;
		item.elementDict[Element.Physical].power = 0.15f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "101 Medic's Badge";
		
		Create("Sniper's Badge","Z8_I14");
		item.speedX = 0.35f;
		item.powerX = 0.35f;
		item.elementDict[Element.Fire].power = 0.15f;
		item.elementDict[Element.Lightning].power = 0.15f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "102 Sniper's Badge";
		
		Create("Agent's Badge","Z8_I15");
		item.vitalityX = 0.35f;
		item.defenseX = 0.35f;
		item.elementDict[Element.Shadow].power = 0.15f;
		item.elementDict[Element.Frost].power = 0.15f;
		item.level = 23;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "103 Agent's Badge";
		
		Create("ZPCI Signet","Z8_I16");
		item.defenseX = 0.5f;
		item.vitalityX = 0.3f;
		item.speedX = 0.2f;
		item.level = 24;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Accessory;
		item.icon = "104 ZPCI Signet2";

		//---- Zone 8 Drops-----
		Create("Police Pistol","Z8_ID0");
		item.powerX = 0.5f;
		item.speedX = 0.5f;
		item.icon = "90 ZPCI Blaster 2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		
		// Same display name as the Z8_I4 weapon. Registration still succeeds because itemDict is
		// keyed by UID, but any lookup by name would find two items.
		Create("Sniper Rifle","Z8_ID1");
		item.powerX = 0.9f;
		item.hitFlat = 0.3f;
		item.icon = "92 Sniper Rifle 2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		
		Create("Stainless Helm","Z8_ID2");
		item.defenseX = 0.5f;
		item.powerX = 0.5f;
		item.icon = "40 Steel Casque2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		
		Create("Titanium Armor","Z8_ID3");
		item.defenseX = 0.75f;
		item.vitalityX = 0.25f;
		item.icon = "100 Bulwark of Justice 2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		
		Create("ZPCI Medal","Z8_ID4");
		item.speedX = 0.25f;
		item.defenseX = 0.25f;
		item.powerX = 0.25f;
		item.vitalityX = 0.25f;
		item.critFlat = 0.05f;
		// ZPCI Medal splits 1.0 evenly as 0.25 across all four X stats and adds a flat 0.05 crit
		// value.
		item.icon = "104 ZPCI Signet";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;

		//----- Zone 9
		Create("Squad Gun","Z9_I1");
		// Every zone 9 shop entry uses level 25, unlike earlier zones, which spread their entries
		// over several levels.
		item.powerX = 0.4f;
		item.vitalityX = 0.2f;
		item.speedX = 0.2f;
		item.elementDict[Element.Fire].power = 0.1f;
		item.level = 25;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "107 Squad Gun";
		
		Create("Plague Harpoon","Z9_I2");
		// Zone 9 shop weapons each add a small element power bonus, except Bloodshard, which takes
		// a flat crit value of 0.2 instead.
		item.powerX = 0.9f;
		item.elementDict[Element.Nature].power = 0.1f;
		item.level = 25;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Weapon;
		item.icon = "108 Plage Harpoon";
		
		Create("Pulse Katana","Z9_I3");
		item.powerX = 0.6f;
		item.speedX = 0.3f;
		item.elementDict[Element.Lightning].power = 0.1f;
		item.level = 25;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		item.icon = "109 Pulse Katana";
		
		Create("Bloodshard","Z9_I4");
		item.powerX = 0.4f;
		item.speedX = 0.2f;
		item.critFlat = 0.2f;
		item.level = 25;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Weapon;
		item.icon = "110 Bloodshard";
		
		Create("Savior Helmet","Z9_I5");
		item.powerX = 0.4f;
		item.vitalityX = 0.2f;
		item.defenseX = 0.25f;
		item.speedX = 0.15f;
		item.level = 25;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "111 Savior Helmet";
		
		Create("Oxygen Mask","Z9_I6");
		item.vitalityX = 0.9f;
		item.elementDict[Element.Fire].defense = 0.15f;
		item.level = 25;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Head;
		item.icon = "112 Oxygen Mask";
		
		Create("Aimer Scope","Z9_I7");
		item.vitalityX = 0.5f;
		item.speedX = 0.4f;
		item.hitFlat = 0.1f;
		item.level = 25;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "113 Aimer Scope";
		
		Create("Guardian Crown","Z9_I8");
		item.powerX = 0.4f;
		item.defenseX = 0.6f;
		item.elementDict[Element.Physical].defense = 0.1f;
		item.level = 25;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Head;
		item.icon = "114 Guardian Crown";
		
		Create("Battle Gear","Z9_I9");
		item.powerX = 0.3f;
		item.vitalityX = 0.15f;
		item.speedX = 0.15f;
		item.defenseX = 0.4f;
		item.level = 25;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "115 Battle Gear";
		
		Create("Bulwark of War","Z9_I10");
		item.powerX = 0.7f;
		item.defenseX = 0.3f;
		item.level = 25;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Body;
		item.icon = "116 Bulwark of War";
		
		Create("Aegis of Ares","Z9_I11");
		item.defenseX = 0.6f;
		item.vitalityX = 0.4f;
		item.level = 25;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		item.icon = "117 Aegis Of Ares";
		
		Create("Aegis of Hermes","Z9_I12");
		item.powerX = 0.6f;
		item.speedX = 0.4f;
		item.level = 25;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Body;
		item.icon = "118 Aegis of Hermes";
		
		Create("Bio Essence","Z9_I13");
		item.powerX = 0.3f;
		item.vitalityX = 0.2f;
		item.speedX = 0.3f;
		item.defenseX = 0.2f;
		item.level = 25;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "119 Bio Essence";
		
		Create("Volcanic Ring","Z9_I14");
		item.vitalityX = 0.5f;
		item.powerX = 0.4f;
		item.elementDict[Element.Fire].power = 0.15f;
		item.level = 25;
		item.rarity = ItemRarity.Common;
		item.itemType = ItemType.Accessory;
		item.icon = "120 Volvanic Ring2";
		
		Create("Immortal Capsule","Z9_I15");
		item.defenseX = 0.7f;
		item.speedX = 0.3f;
		// Immortal Capsule and the Orb of Life drop below both write only the Shadow defense field
		// of elementDict.
		item.elementDict[Element.Shadow].defense = 0.1f;
		item.level = 25;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Accessory;
		item.icon = "121 Immortal Capsule";
		
		Create("Oracle Orb","Z9_I16");
		item.speedX = 0.6f;
		item.powerX = 0.4f;
		item.critFlat = 0.05f;
		item.level = 25;
		item.rarity = ItemRarity.Uncommon;
		item.itemType = ItemType.Accessory;
		item.icon = "122 Oracle Orb";

		//---- Zone 9 Drops
		Create("Roman Harpoon","Z9_ID0");
		item.powerX = 0.9f;
		item.elementDict[Element.Shadow].power = 0.1f;
		item.icon = "108 Plage Harpoon2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		
		Create("Iron Crown","Z9_ID1");
		item.powerX = 0.4f;
		item.vitalityX = 0.2f;
		item.defenseX = 0.2f;
		item.speedX = 0.2f;
		item.icon = "114 Guardian Crown2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		
		Create("Aegis of Olympus","Z9_ID2");
		item.powerX = 0.3f;
		item.vitalityX = 0.2f;
		item.speedX = 0.2f;
		item.defenseX = 0.3f;
		item.icon = "118 Aegis of Hermes2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		
		Create("Iron Mail","Z9_ID3");
		item.defenseX = 0.6f;
		item.powerX = 0.4f;
		item.icon = "116 Bulwark of War2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		
		Create("Orb of Life","Z9_ID4");
		item.defenseX = 0.7f;
		item.elementDict[Element.Shadow].defense = 0.3f;
		// Orb of Life reuses the icon string "122 Oracle Orb" of the zone 9 shop accessory above.
		item.icon = "122 Oracle Orb";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;
		item.level = 0;
		//----MISC MIXED---
		
		Create("Titan Acid","M3");
		// The MISC MIXED entries use short UIDs M3 to M9, all Rare. Each carries a level between 8
		// and 22 instead of a zone's fixed range.
		item.powerX = 0.4f;
		item.speedX = 0.35f;
		item.vitalityX = 0.25f;
		item.elementDict[Element.Physical].defense = 0.1f;
		item.level = 8;
		item.rarity = ItemRarity.Rare;
		item.itemType = ItemType.Accessory;
		item.icon = "23 Titan Acid";
		
		Create("Dragon Core","M4");
		item.defenseX = 0.4f;
		item.speedX = 0.2f;
		item.powerX = 0.3f;
		item.elementDict[Element.Fire].defense = 0.15f;
		item.level = 10;
		item.rarity = ItemRarity.Rare;
		item.itemType = ItemType.Accessory;
		item.icon = "37 Dragon Core";
		
		Create("Mystic Hood","M5");
		item.powerX = 0.4f;
		item.vitalityX = 0.5f;
		item.elementDict[Element.Shadow].power = 0.15f;
		item.level = 15;
		item.rarity = ItemRarity.Rare;
		item.itemType = ItemType.Head;
		item.icon = "51 Mystic Hood";
		
		Create("Plasma Barrier","M6");
		item.powerX = 0.4f;
		item.speedX = 0.3f;
		item.vitalityX = 0.2f;
		item.elementDict[Element.Shadow].defense = 0.25f;
		item.level = 17;
		item.rarity = ItemRarity.Rare;
		item.itemType = ItemType.Body;
		item.icon = "69 Plasma Barrier 2";
		
		Create("Chrono Crystal","M7");
		item.speedX = 0.85f;
		item.critFlat = 0.15f;
		item.level = 18;
		item.rarity = ItemRarity.Rare;
		item.itemType = ItemType.Accessory;
		item.icon = "87 Chrono Crystal";
		
		Create("Medic Suit II","M8");
		item.powerX = 0.25f;
		item.speedX = 0.5f;
		item.vitalityX = 0.15f;
		item.elementDict[Element.Nature].power = 0.15f;
		// Medic Suit II sets power values on two element keys, Nature and Lightning, on top of
		// three X stats.
		item.elementDict[Element.Lightning].power = 0.15f;
		item.level = 20;
		item.rarity = ItemRarity.Rare;
		item.itemType = ItemType.Body;
		item.icon = "105 Medic Suit";
		
		Create("Eye of Purity","M9");
		item.powerX = 0.4f;
		item.speedX = 0.3f;
		item.vitalityX = 0.2f;
		item.elementDict[Element.Physical].power = 0.1f;
		item.level = 22;
		item.rarity = ItemRarity.Rare;
		item.itemType = ItemType.Accessory;
		item.icon = "123 Eye of Purity2";
		//-----Bosses ----
		
		Create("ZPCI Rifle","B1");
		// The boss entries B1 to B9 are all Rare weapons with levels rising from 3 to 25. B1 and
		// B6 never assign mechanicId, so those two keep the Item default.
		item.powerX = 1.0f;
		item.icon = "5 Zpci Rifle";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 3;
		item.elementDict[Element.Physical].power = 0.1f;
		
		Create("Blood Sabre","B2");
		item.powerX = 1.0f;
		item.icon = "14 Blood Sabre2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 6;
		// mechanicId 0 is written explicitly here and again on The Resistance.
		item.mechanicId = 0;
		
		Create("Corruptor Staff","B3");
		item.powerX = 0.7f;
		item.defenseX = 0.2f;
		item.hitFlat = 0.1f;
		item.icon = "24 Corrupter Staff2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 9;
		item.mechanicId = 2;
		
		Create("Molten Drill","B4");
		item.powerX = 0.85f;
		item.hitFlat = 0.1f;
		item.icon = "38 Molten Drill2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 12;
		// mechanicId 3 appears only on this boss weapon in this file.
		item.mechanicId = 3;
		
		Create("Frostfang","B5");
		item.powerX = 0.7f;
		item.speedX = 0.2f;
		item.icon = "52 Frostfang 2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 15;
		item.mechanicId = 1;
		
		Create("Megatron Hammer","B6");
		item.powerX = 0.9f;
		item.hitFlat = 0.1f;
		item.critFlat = 0.1f;
		item.icon = "70 Megatron Hammer";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 18;
		
		Create("Hollow Mirage","B7");
		item.powerX = 0.8f;
		item.hitFlat = 0.3f;
		item.icon = "88 Hollow Mirage";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 22;
		// mechanicId 5 appears only on this boss weapon in this file.
		item.mechanicId = 5;
		
		Create("The Resistance","B8");
		item.powerX = 0.8f;
		item.vitalityX = 0.2f;
		item.icon = "106 The Resistance2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 23;
		item.mechanicId = 0;
		
		Create("Astral Justice","B9");
		item.powerX = 0.8f;
		item.defenseX = 0.2f;
		item.icon = "124 Astral Justice";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Rare;
		item.level = 25;
		item.mechanicId = 4;

		//-----Secter Sissy
		Create("InfectAid Rifle","S20");
		// The S2x and E entries below set no level, so each keeps the Item default. They are all
		// Common and are grouped by UID prefix instead of zone.
		item.powerX = 0.5f;
		item.defenseX = 0.3f;
		item.hitFlat = 0.25f;
		item.elementDict[Element.Lightning].power = 0.25f;
		item.icon = "5 Zpci Rifle2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		
		Create("InfectAid Helm","S21");
		item.vitalityX = 0.8f;
		item.speedX = 0.2f;
		item.icon = "33 Impact Helm2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		
		Create("InfectAid Suit","S22");
		item.vitalityX = 0.4f;
		item.defenseX = 0.6f;
		item.icon = "99 Matrix Armor";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		
		Create("InfectAid Kit","S23");
		item.speedX = 0.5f;
		item.defenseX = 0.3f;
		item.vitalityX = 0.2f;
		item.elementDict[Element.Nature].power = 0.25f;
		item.icon = "46 Survival Kit";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;

		//---- ZKillers Items

		Create("Surgical Knife","E10");
		item.powerX = 0.8f;
		item.vitalityX = 0.2f;
		item.elementDict[Element.Physical].power = 0.15f;
		// Surgical Knife reuses the icon string "15 Swift Blade" of the zone 2 weapon, with
		// different stats and a Physical power value.
		item.hitFlat = 0.15f;
		item.icon = "15 Swift Blade";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		
		Create("Sunblockers","E11");
		item.vitalityX = 0.5f;
		item.speedX = 0.5f;
		item.hitFlat = 0.25f;
		item.icon = "2 Sunglass";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		
		Create("Researcher Vest","E12");
		item.vitalityX = 0.5f;
		item.defenseX = 0.5f;
		item.elementDict[Element.Nature].defense = 0.15f;
		item.elementDict[Element.Nature].power = 0.15f;
		item.icon = "61 Nano Vest 2";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		
		Create("Doctor's Magic Mix","E13");
		item.speedX = 0.5f;
		item.defenseX = 0.5f;
		item.elementDict[Element.Nature].power = 0.15f;
		item.icon = "119 Bio Essence2";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;

		Create("Custom Rifle","E20");
		item.powerX = 0.7f;
		item.speedX = 0.3f;
		item.elementDict[Element.Fire].power = 0.15f;
		item.icon = "92 Sniper Rifle 2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		
		Create("Scout Headset","E21");
		item.speedX = 0.3f;
		item.vitalityX = 0.3f;
		item.defenseX = 0.4f;
		item.icon = "95 Command Headset 2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		
		Create("Black Ops Suit","E22");
		item.vitalityX = 0.5f;
		item.defenseX = 0.3f;
		item.powerX = 0.2f;
		// Black Ops Suit shares the "97 Thermal Suit" icon string with the zone 8 Thermal Suit but
		// sets Fire defense instead of Frost defense.
		item.elementDict[Element.Fire].defense = 0.3f;
		item.icon = "97 Thermal Suit";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		
		Create("Heat Scope","E23");
		item.speedX = 0.5f;
		item.hitFlat = 0.15f;
		item.critFlat = 0.05f;
		item.elementDict[Element.Fire].power = 0.1f;
		item.icon = "93 Zpci Scope";
		item.itemType = ItemType.Accessory;
		item.rarity = ItemRarity.Common;

		//---- EMs items

		Create("Exile's Spade","E30");
		item.powerX = 0.6f;
		item.defenseX = 0.4f;
		item.hitFlat = 0.15f;
		// The only entry outside the zone and boss sections that assigns a mechanicId, the same id
		// 1 given to Silver Spade and Frostfang.
		item.mechanicId = 1;
		item.icon = "47 Silver Spade2";
		item.itemType = ItemType.Weapon;
		item.rarity = ItemRarity.Common;
		
		Create("Zakk's Hat","E31");
		item.speedX = 0.3f;
		item.vitalityX = 0.5f;
		item.powerX = 0.2f;
		item.icon = "19 Explorer's Hat2";
		item.itemType = ItemType.Head;
		item.rarity = ItemRarity.Common;
		
		Create("Zakk's Scarf","E32");
		item.defenseX = 0.3f;
		item.vitalityX = 0.4f;
		item.speedX = 0.3f;
		item.elementDict[Element.Frost].defense = 0.15f;
		item.icon = "32 Rogue Scarf";
		item.itemType = ItemType.Body;
		item.rarity = ItemRarity.Common;
		
		Create("Hierloom Ring","E33");
		item.speedX = 0.5f;
		item.vitalityX = 0.3f;
		item.powerX = 0.2f;
		item.elementDict[Element.Frost].defense = 0.15f;
		item.icon = "36 Ruby Ring2";
		item.itemType = ItemType.Accessory;
		// This is the last item registered, so it is also the last entry in itemList.
		item.rarity = ItemRarity.Common;

	}

	/// <summary>
	/// Appends the four ItemMechanicData entries, one per Type, with literal settings. OnInitialize
	/// calls it once, after InitializeMechanics. Calling it again would append four more entries
	/// after the first four, not replace them.
	/// </summary>
	private void InitializeMechanicData ()
	{
		mechanicData.Add (new ItemMechanicData (ItemMechanicData.Type.CritChance, 4, 0.01f, 3, 12));
		mechanicData.Add (new ItemMechanicData (ItemMechanicData.Type.HitChance, 4, 0.01f, 3, 10));
		mechanicData.Add(new ItemMechanicData(ItemMechanicData.Type.Weapon, 30, 1f, 1, 1));
		mechanicData.Add(new ItemMechanicData(ItemMechanicData.Type.Element, 1, 0.01f, 10, 20));
	}
	
	/// <summary>
	/// Builds each mechanic with the same three-step sequence: CreateMechanic appends a new
	/// mechanic and makes it current, a condition call sets when it fires, and CreateReaction
	/// attaches a new reaction. The phase and variable setters then follow. Because each block
	/// leaves its mechanic as the current one, a setter placed after the next CreateMechanic
	/// applies to the wrong mechanic.
	/// </summary>
	private void InitializeMechanics() {
		
		//---LIFESTEAL---
		CreateMechanic ("Lifesteal");
		// For the blocks that carry a description, the first SetProcChance argument matches the
		// percentage in the description text: 15 with "15% chance", 30 with "30% chance". A value
		// of 100 goes with descriptions that state no chance.
		mechanic.condition.SetProcChance(100,0,0);
		// Must come before any mechanic.reaction setter. CreateReaction replaces mechanic.reaction
		// with a fresh object from AbilityReaction.GetNew. A phase or variable set earlier would
		// land on whatever the new mechanic held before and would not reach the reaction that is
		// kept.
		CreateReaction(AbilityReaction.Type.ModifyHPxTrigger);
		mechanic.reaction.phase = AbilityReaction.Phase.PostExecute;
		// The first variable is -0.35 while the description speaks of 35%. The sign and scale are
		// read wherever ModifyHPxTrigger is handled.
		mechanic.reaction.SetVars(-0.35f,0,0);
		mechanic.description = "Basic strikes also recover 35% damage as HP.";
		
		//---FOCUS DRAIN---
		CreateMechanic ("Focus Drain");
		mechanic.condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		mechanic.reaction.phase = AbilityReaction.Phase.Execute;
		// The focus amount is passed in the second SetVars slot, with the first left at 0. The
		// Duel and ExtraTurn blocks below put their values in the first slot instead.
		mechanic.reaction.SetVars(0,-0.15f,0);
		mechanic.description = "Basic strikes deplete 15 focus per hit.";
		
		//---PIERCING---
		CreateMechanic ("Piercing");
		mechanic.condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.IgnoreDefense);
		// Piercing sets no variables; only its reaction type and phase are configured.
		mechanic.reaction.phase = AbilityReaction.Phase.PreExecute;
		mechanic.description = "Basic strikes ignore defense.";
		
		//---STUN PROC---
		CreateMechanic ("Stun Proc");
		mechanic.condition.SetProcChance(15,0,0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToTarget);
		// ApplyBuffToTarget gets the buff to apply as a string variable, not a number. The same
		// pattern with "HASTE", "TITANBLOOD", "REGEN" and "BLEED" appears in later blocks.
		mechanic.reaction.SetStringVar("STUN");
		mechanic.reaction.phase = AbilityReaction.Phase.Execute;
		mechanic.description = "Basic strikes have 15% chance to stun the target.";
		
		//---HASTE ME---
		CreateMechanic ("Haste");
		mechanic.condition.SetProcChance(15,0,0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		mechanic.reaction.SetStringVar("HASTE");
		mechanic.reaction.phase = AbilityReaction.Phase.PostExecute;
		mechanic.description = "Basic strikes have 15% chance to grant Haste.";
		
		//---MULTISTRIKE---
		CreateMechanic ("Multistrike");
		mechanic.condition.SetProcChance(15,0,0);
		CreateReaction(AbilityReaction.Type.Multistrike);
		// Multistrike is configured with a single variable of 1 in the first slot. Necro below
		// uses the same reaction type with the same variables but a different condition.
		mechanic.reaction.SetVars(1,0,0); //Hit clan once
		mechanic.reaction.phase = AbilityReaction.Phase.PreExecute;
		mechanic.description = "Basic strikes have 15% chance to multi-strike.";
		
		//---SIDE BLAST---
		CreateMechanic ("AoE");
		mechanic.condition.SetProcChance(15,0,0);
		CreateReaction(AbilityReaction.Type.AoE);
		// This "AoE" mechanic and "AoEImba" at the end share the AoE reaction type and PreExecute
		// phase. They differ in proc chance, 15 against 100, and in description.
		mechanic.reaction.phase = AbilityReaction.Phase.PreExecute;
		mechanic.description = "Basic strikes have 15% chance to hit all targets.";
		
		//---DISPEL FORCE
		CreateMechanic ("Dispel");
		mechanic.condition.SetProcChance(30,0,0);
		CreateReaction(AbilityReaction.Type.DispelTarget);
		// Dispel is the only mechanic here with a 30% proc chance. It is also the last block that
		// sets a description until AoEImba.
		mechanic.reaction.SetVars(1,1,0); //one debuff / move one debuff
		mechanic.reaction.phase = AbilityReaction.Phase.Execute;
		mechanic.description = "Basic strikes have 30% chance to dispel the target.";
		
		//---Titan Blood
		CreateMechanic ("Titan Blood");
		// From Titan Blood through SilentSelf no description is assigned, so these mechanics keep
		// whatever AbilityMechanic starts with.
		mechanic.condition.SetProcChance(15,0,0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		mechanic.reaction.SetStringVar("TITANBLOOD");
		mechanic.reaction.phase = AbilityReaction.Phase.Execute;

		//---Phoenix Soul
		CreateMechanic ("Phoenix Soul");
		mechanic.condition.SetProcChance(20,0,0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToSelf);
		mechanic.reaction.SetStringVar("REGEN");
		mechanic.reaction.phase = AbilityReaction.Phase.Execute;
		
		//---BLEED ---
		CreateMechanic ("Bleed");
		mechanic.condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.ApplyBuffToTarget);
		mechanic.reaction.SetStringVar("BLEED");
		mechanic.reaction.phase = AbilityReaction.Phase.Execute;
		
		//---BACKSTAB PASSIVE---
		CreateMechanic ("BackStab");
		// BackStab is the only block here that uses PreviousTurnNoDmg as its condition; the others
		// use SetProcChance or SetCompareLife.
		mechanic.condition.PreviousTurnNoDmg(Element.None,false,AbilityCondition.Compare.Equal);
		CreateReaction(AbilityReaction.Type.ModifyPower);
		// ModifyPower is used only by BackStab. It runs in PreExecute with 0.5 in the first
		// variable slot.
		mechanic.reaction.SetVars(0.5f, 0, 0);
		mechanic.reaction.phase = AbilityReaction.Phase.PreExecute;
		
		//---Duel---
		CreateMechanic ("Duel");
		mechanic.condition.SetProcChance(50,0,0);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		// Duel and ExtraTurn both use ModifyFocus in PostExecute. They differ in proc chance, 50
		// against 20, and in whether the second variable is 1 or 0.
		mechanic.reaction.SetVars(1,1,0);//+1 focus for me and my target
		mechanic.reaction.phase = AbilityReaction.Phase.PostExecute;

		//---Extra Turn---
		CreateMechanic ("ExtraTurn");
		mechanic.condition.SetProcChance(20,0,0);
		CreateReaction(AbilityReaction.Type.ModifyFocus);
		mechanic.reaction.SetVars(1,0,0);//+1 focus for me
		mechanic.reaction.phase = AbilityReaction.Phase.PostExecute;
		
		//---NECRO---
		CreateMechanic ("Necro");
		// Necro replaces the proc chance with a life comparison: LessThan with a threshold of 0.35
		// and a true flag. Its Multistrike reaction therefore depends on that comparison, not on a
		// random roll.
		mechanic.condition.SetCompareLife(AbilityCondition.Compare.LessThan, 0.35f, true);
		CreateReaction(AbilityReaction.Type.Multistrike);
		mechanic.reaction.SetVars(1,0,0);
		mechanic.reaction.phase = AbilityReaction.Phase.PreExecute;
		
		//---SILENCE SELF---
		CreateMechanic ("SilentSelf");
		mechanic.condition.SetProcChance(100,0,0);
		// ModifyPreviousCooldown appears only here. It runs after execution with 1 in the first
		// variable slot.
		CreateReaction(AbilityReaction.Type.ModifyPreviousCooldown);
		mechanic.reaction.SetVars(1,0,0);
		mechanic.reaction.phase = AbilityReaction.Phase.PostExecute;
		
		//---AOE---
		CreateMechanic ("AoEImba");
		// AoEImba is the last block, so it sits at position 16 in itemMechanics. Its proc chance
		// is 100, while the earlier "AoE" mechanic uses 15.
		mechanic.condition.SetProcChance(100,0,0);
		CreateReaction(AbilityReaction.Type.AoE);
		mechanic.reaction.phase = AbilityReaction.Phase.PreExecute;
		mechanic.description = "Strike attack become AOE";
	}

	/// <summary>
	/// Makes a new AbilityMechanic the current one and appends it to itemMechanics right away,
	/// before any condition or reaction is set. The list entry and the mechanic field are the same
	/// object, so later setters change what is stored. Names are not checked for uniqueness.
	/// </summary>
	private void CreateMechanic(string name = "Name") {
		mechanic = new AbilityMechanic();
		mechanic.name = name;
		itemMechanics.Add(mechanic);
	}

	/// <summary>
	/// Registers a new item and makes it the current target for the assignments that follow. A null
	/// UID takes "IT" plus the counter, so successive calls give "IT0", "IT1", and so on. An
	/// explicit UID is used as given. itemDict.Add runs before itemList.Add, so on a duplicate key
	/// the exception leaves the new item out of both collections. The item field still points to
	/// it.
	/// </summary>
	public void Create(string name = "Name" ,string UID = null) {
		// The constructor gets an empty string and the display name is written afterwards. Every
		// pool item is also marked non-random.
		item = new Item (string.Empty);
		item.name = name;
		item.isRandom = false;

		if (UID == null) {
			// A generated id can clash with an explicit UID of the same form. If "IT0" was already
			// passed in, the next generated "IT0" makes itemDict.Add throw ArgumentException.
			item.UDID = "IT" + currentUDID;
			currentUDID ++;
		} else {
			item.UDID = UID;
		}
		itemDict.Add (item.UDID, item);
		itemList.Add (item);
	}

	/// <summary>
	/// Looks up the stored item by UDID on the singleton and returns the result of NewCopy on it.
	/// An unknown UDID throws KeyNotFoundException, and a null UDID throws ArgumentNullException
	/// from the Dictionary indexer.
	/// </summary>
	public static Item CopyFrom(string UDID){
		return Singleton.itemDict[UDID].NewCopy();
	}

	/// <summary>
	/// Gets a reaction of the requested type from AbilityReaction.GetNew and attaches it to the
	/// current mechanic. CreateMechanic must have run first, or the mechanic field is null and the
	/// assignment throws NullReferenceException. The callers in this file ignore the return value
	/// and reach the same object through mechanic.reaction.
	/// </summary>
	protected AbilityReaction CreateReaction(AbilityReaction.Type type){
		AbilityReaction reaction = AbilityReaction.GetNew(type);
		mechanic.reaction = reaction;
		return reaction;
	}
}
