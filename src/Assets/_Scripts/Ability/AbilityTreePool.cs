/*
 * Builds and serves the six skill trees T1 to T6. OnInitialize fills one TreeSlot per tree with
 * ability ids, positions and required positions. CreateAbilityTree turns each TreeSlot into a new
 * AbilityTreePool instance used as a plain tree record: it copies every ability from AbilityPool,
 * registers the tree in dicAbilityTree and abilityTreeList, and adds an empty list for it to the
 * profile's activeTreeDic. The singleton instance holds the trees, and each tree record uses only
 * name, iconId, UID, maxLevel, desc and abilityList. Reset clears and rebuilds everything.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class AbilityTreePool : KJSingleton<AbilityTreePool> {

	public string name;
	public string iconId;
	public string UID;
	public int maxLevel;

	public Dictionary<string, AbilityTreePool> dicAbilityTree = new Dictionary<string, AbilityTreePool>();
	public List<AbilityTreePool> abilityTreeList = new List<AbilityTreePool>();
	public List<Ability> abilityList = new List<Ability>();
	public List<Ability> abilityListByPos = new List<Ability>();

	public string desc = @"Class Description Text "+
	"Lorem ipsum dolor sit amet, consectetur adipiscing elit, sed do eiusmod tempor incididunt ut labore et dolore "+
	"magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquip ex ea commodo "+
	"consequat. Duis aute irure dolor in reprehenderit in voluptate velit esse cillum dolore";

	public string treeID = "T1";

	/// <summary>
	/// Ids of every tree, filled by InitAllTree and compared with the profile's SkillTree list.
	/// </summary>
	List<string> allTrees = new List<string>();

	public List<string> UnavailableTrees
	{
		get
		{
			// Starts from all six ids and removes the ones the profile lists; for example, a
			// SkillTree of T2 and T5 leaves T1, T3, T4 and T6.
			List<string> unavailableTree = new List<string>(allTrees);
			for (int i = 0; i < Profile.Singleton.SkillTree.Count; i++) {
				if (unavailableTree.Contains (Profile.Singleton.SkillTree [i]))
					unavailableTree.Remove (Profile.Singleton.SkillTree [i]);
			}
			return unavailableTree;
		}
	}

	private void InitAllTree()
	{
		for (int i = 0; i < 6; i++)
		{
			allTrees.Add("T" + (i+1));
		}
	}

	public Sprite IconTree(string id)
	{
		// The lookup throws if id is not a registered tree or if that tree has no abilities. For
		// T1 to T6 the result is then replaced by the class icon loaded from Resources, which is
		// null when no sprite exists at that path.
		Sprite icon = dicAbilityTree[id].abilityList[0].sprite;
		if (id == "T1")
			icon = Resources.Load<Sprite>("Skill/Class Icons/X_Physical");
		if (id == "T2")
			icon = Resources.Load<Sprite>("Skill/Class Icons/X_Fire") ;
		if (id == "T3")
			icon = Resources.Load<Sprite>("Skill/Class Icons/X_Nature");
		if (id == "T4")
			icon = Resources.Load<Sprite>("Skill/Class Icons/X_Frost");
		if (id == "T5")
			icon = Resources.Load<Sprite>("Skill/Class Icons/X_Lightning");
		if (id == "T6")
			icon = Resources.Load<Sprite>("Skill/Class Icons/X_Shadow");
		return icon;
	}

	public void Reset()
	{
		// allTrees must be cleared before OnInitialize, because InitAllTree appends and would
		// otherwise repeat the six ids.
		treeID = "T1";
		dicAbilityTree.Clear();
		abilityTreeList.Clear();
		abilityList.Clear();
		abilityListByPos.Clear();
		allTrees.Clear();
		OnInitialize();
	}

	protected override void OnInitialize ()
	{
		Debug.Log ("tree OnInitialize");
		InitAllTree();
		// Each block fills a fresh TreeSlot and passes it to CreateAbilityTree. The int arrays
		// list positions of other slots in the same tree; for example, SP_WOUND at 5 lists 2, the
		// position of SP_CRIPPLE.
		TreeSlot treeSlot = new TreeSlot();
		treeSlot.AddTreeSlot("SP_STRIKE", 1);
		treeSlot.AddTreeSlot("SP_CRIPPLE", 2);
		treeSlot.AddTreeSlot("SP_GUARD", 6);
		treeSlot.AddTreeSlot("SP_BREAK", 4);
		treeSlot.AddTreeSlot("SP_WOUND", 5, new int[]{2});
		treeSlot.AddTreeSlot("SP_REGENERATE", 3);
		treeSlot.AddTreeSlot("SP_CRUELTY", 7, new int[]{5});
		treeSlot.AddTreeSlot("SP_EXPOSE", 8);
		treeSlot.AddTreeSlot("SP_BLOODBATH", 9, new int[]{5});
		treeSlot.AddTreeSlot("SP_CLAW", 10, new int[]{7});
		treeSlot.AddTreeSlot("SP_DRILLSTRIKE", 11, new int[]{8});
		treeSlot.AddTreeSlot("SP_BLOODSTRIKE", 12, new int[]{9});
		treeSlot.AddTreeSlot("SP_IRONPUNCH", 13, new int[]{11});
		treeSlot.AddTreeSlot("SP_SNAPKICK", 15, new int[]{11});
		string skillDesc = @"";
		// The physical tree gets maxLevel 10; the other five trees get 20.
		CreateAbilityTree("Physical Strain","Physical Tree", treeSlot ,"T1", 10, skillDesc);

		treeSlot = new TreeSlot();
		treeSlot.AddTreeSlot("SF_FIRESTRIKE", 2);
		treeSlot.AddTreeSlot("SF_SEAR", 4);
		treeSlot.AddTreeSlot("SF_MAGMABEAM", 5, new int[]{2});
		treeSlot.AddTreeSlot("SF_SHELLSHOCK", 6);
		treeSlot.AddTreeSlot("SF_BLAST", 7, new int[]{5});
		treeSlot.AddTreeSlot("SF_FLAMEJET", 8);
		treeSlot.AddTreeSlot("SF_HEATDISTORTION", 9, new int[]{5});
		treeSlot.AddTreeSlot("SF_BLAZEAURA", 10);
		treeSlot.AddTreeSlot("SF_ENVELOPE", 11, new int[]{8});
		treeSlot.AddTreeSlot("SF_BARRAGE", 12);
		treeSlot.AddTreeSlot("SF_PHOENIXSOUL", 13, new int[]{10});
		treeSlot.AddTreeSlot("SF_ANNIHILATION", 15, new int[]{12});
		skillDesc = @"An aggressive strain with massive damage potential. Burn right through the enemy's defense, with explosive results!";
		CreateAbilityTree("Fire Strain","Fire Tree", treeSlot , "T2", 20, skillDesc);
		
		treeSlot = new TreeSlot();
		treeSlot.AddTreeSlot("SN_SAVAGESTRIKE", 2);
		treeSlot.AddTreeSlot("SN_VENOMCLAW", 4, new int[]{2});
		treeSlot.AddTreeSlot("SN_SYNTHESIS", 5);
		treeSlot.AddTreeSlot("SN_VINEWHIP", 6, new int[]{2});
		treeSlot.AddTreeSlot("SN_HEALINGWAVE", 7);
		treeSlot.AddTreeSlot("SN_ACIDSLASH", 8, new int[]{5});
		treeSlot.AddTreeSlot("SN_GROUNDSHOCK", 9);
		treeSlot.AddTreeSlot("SN_HARMONY", 10, new int[]{7});
		treeSlot.AddTreeSlot("SN_HAZE", 11, new int[]{8});
		treeSlot.AddTreeSlot("SN_SURVIVAL", 12, new int[]{9});
		treeSlot.AddTreeSlot("SN_DETOX", 13, new int[]{10});
		treeSlot.AddTreeSlot("SN_STONEFORM", 15, new int[]{12});
		skillDesc = @"Though this strain excels in healing and defensive abilities, it also boasts a diverse arsenal of nature's finest weapons.";
		CreateAbilityTree("Nature Strain","Nature Tree", treeSlot , "T3", 20, skillDesc);
		
		treeSlot = new TreeSlot();
		treeSlot.AddTreeSlot("SI_ARCTICSTRIKE", 2);
		treeSlot.AddTreeSlot("SI_FROSTBITE", 4);
		treeSlot.AddTreeSlot("SI_COLDSNAP", 5, new int[]{2});
		treeSlot.AddTreeSlot("SI_AQUASHIELD", 6);
		treeSlot.AddTreeSlot("SI_MINDFREEZE", 7, new int[]{5});
		treeSlot.AddTreeSlot("SI_RECONSTRUCT", 8);
		treeSlot.AddTreeSlot("SI_FROSTCHARGE", 9, new int[]{5});
		treeSlot.AddTreeSlot("SI_SHATTER", 10, new int[]{7});
		treeSlot.AddTreeSlot("SI_ENDURANCE", 11, new int[]{8});
		treeSlot.AddTreeSlot("SI_ICESPIKE", 12, new int[]{9});
		treeSlot.AddTreeSlot("SI_ICEWALL", 13, new int[]{11});
		treeSlot.AddTreeSlot("SI_FRAGMENT", 15, new int[]{11});
		skillDesc = @"Armed with great control and defensive capabilities, the wide range of slows and stuns make this strain highly effective against individual targets.";
		CreateAbilityTree("Frost Strain","Frost Tree", treeSlot , "T4", 20, skillDesc);

		treeSlot = new TreeSlot();
		treeSlot.AddTreeSlot("SL_ELECTROBOLT", 1);
		treeSlot.AddTreeSlot("SL_FORCEFIELD", 3);
		// Slots need not be added in position order: SL_ARCFLASH lists both 1 and 3, and
		// SL_PHASEBLADE at 11 is added before slots with lower positions.
		treeSlot.AddTreeSlot("SL_ARCFLASH", 5, new int[]{1, 3});
		treeSlot.AddTreeSlot("SL_PHASEBLADE", 11);
		treeSlot.AddTreeSlot("SL_SHOCKWAVE", 9, new int[]{5});
		treeSlot.AddTreeSlot("SL_DISRUPT", 8);
		treeSlot.AddTreeSlot("SL_VOLTSNARE", 10, new int[]{8});
		treeSlot.AddTreeSlot("SL_PULSE", 13, new int[]{10});
		treeSlot.AddTreeSlot("SL_CONDUCTIVITY", 15, new int[]{12});
		treeSlot.AddTreeSlot("SL_SUPERCHARGE", 14, new int[]{11});
		treeSlot.AddTreeSlot("SL_WARPSTRIKE", 7, new int[]{5});
		treeSlot.AddTreeSlot("SL_ENERGIZE", 12, new int[]{8});
		skillDesc = @"An extremely versatile strain that offers burst damage, dispels, control, and speed. The sheer potential will shock you!";
		CreateAbilityTree("Lightning Strain","Thunder Tree", treeSlot , "T5", 20, skillDesc);

		treeSlot = new TreeSlot();
		treeSlot.AddTreeSlot("SS_SHADOWBOLT", 2);
		treeSlot.AddTreeSlot("SS_NIGHTMARE", 4, new int[]{2});
		treeSlot.AddTreeSlot("SS_TEMPORALSTRIKE", 6, new int[]{2});
		treeSlot.AddTreeSlot("SS_SHADOWWALTZ", 8, new int[]{4, 6});
		treeSlot.AddTreeSlot("SS_SILENTBLADE", 7);
		treeSlot.AddTreeSlot("SS_MALEVOLENTAURA", 9);
		treeSlot.AddTreeSlot("SS_DARKPACT", 10, new int[]{7});
		treeSlot.AddTreeSlot("SS_CURSE", 11);
		treeSlot.AddTreeSlot("SS_WEAVE", 12, new int[]{9});
		treeSlot.AddTreeSlot("SS_CHAOSWIND", 13, new int[]{10});
		treeSlot.AddTreeSlot("SS_BLEND", 14, new int[]{11});
		treeSlot.AddTreeSlot("SS_CHROMASHELL", 15, new int[]{12});
		skillDesc = @"Whilst not conventionally strong, this strain's manipulative and mysterious powers can be absolutely devastating in the right hands.";
		CreateAbilityTree("Shadow Strain","Shadow Tree", treeSlot , "T6", 20, skillDesc);

		// Runs only after all six trees and their activeTreeDic entries are registered.
		Profile.Singleton.abilityManager.SetDefaultAbility ();
	}

	public void ResetTree()
	{
		// Restores every tree ability from the pool entry named by its UDID, relying on
		// CreateAbilityTree having set UDID to the pool id.
		foreach(KeyValuePair<string, AbilityTreePool> pair in dicAbilityTree)
		{
			foreach(Ability ability in pair.Value.abilityList)
			{
				ability.CopyFrom(KJSingleton<AbilityPool>.Singleton.abilityDic[ability.UDID]);
			}
		}
	}

	public class TreeSlot
	{
		/// <summary>
		/// These are four parallel lists where index i in each describes the same slot, so
		/// AddTreeSlot must append to all four together.
		/// </summary>
		public List<int> positionList = new List<int>();
		public List<string> abilityIDList = new List<string>();
		public List<int[]> requiredPositionList = new List<int[]>();
		public List<int> minLevelList = new List<int>();

		public TreeSlot() {}

		/// <summary>
		/// A null requiredPosition stands for no listed positions, and minLevel defaults to -1;
		/// both are stored as given.
		/// </summary>
		public void AddTreeSlot(string abilityID, int position, int[] requiredPosition = null, int minLevel = -1)
		{
			this.abilityIDList.Add(abilityID);
			this.positionList.Add(position);
			this.requiredPositionList.Add(requiredPosition);
			this.minLevelList.Add(minLevel);
		}
	}

	public List<Ability> CreateAbilityTree(string treeName, string iconName, TreeSlot treeSlot, string UID, int maxLevel, string desc)
	{
		AbilityTreePool abilityTree = new AbilityTreePool();
		for (int i = 0; i < treeSlot.abilityIDList.Count; i++)
		{
			Ability ability = new Ability();
			ability.CopyFrom(KJSingleton<AbilityPool>.Singleton.abilityDic[treeSlot.abilityIDList[i]]);
			// The tree fields are set after CopyFrom, so they replace whatever the pool copy
			// carried.
			ability.position = treeSlot.positionList[i];
			ability.UDID = treeSlot.abilityIDList[i];
			if (treeSlot.requiredPositionList[i] != null)
			{
				// Copies the array so the tree ability does not share it with the TreeSlot.
				ability.requiredPosition = new int[treeSlot.requiredPositionList[i].Length];
				treeSlot.requiredPositionList[i].CopyTo(ability.requiredPosition, 0);
			}
			ability.minLevel = treeSlot.minLevelList[i];
			abilityTree.abilityList.Add(ability);
		}

		abilityTree.name = treeName;
		abilityTree.iconId = iconName;
		abilityTree.UID = UID;
		abilityTree.maxLevel = maxLevel;
		abilityTree.desc = desc;

		// Dictionary.Add throws when the UID is already present in either dictionary, so each UID
		// can be created only once unless both are cleared first.
		dicAbilityTree.Add(UID, abilityTree);
		Profile.Singleton.abilityManager.activeTreeDic.Add(UID, new List<int>());
		abilityTreeList.Add(abilityTree);
		return abilityTree.abilityList;
	}
}
