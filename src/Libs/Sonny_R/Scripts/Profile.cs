/*
 * Central player state reached through the lazily created static Singleton: progress ids, gold,
 * training stars, skill trees, rate-me counters and the sub-managers. OnInitialize builds the
 * managers; Load and Save hand the whole object to DataController. Zone, Fight and the UnitData
 * arrays are recomputed from the managers and pools on every read. Campaign progress advances
 * through IncreaseProgress, one fight at a time and then to the next zone.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Profile
{
    public const string version = "Version 1.9.23";
	
	public int zoneId = 0;
	public int fightId = 0;
	
	public int zoneMaxId = 0;
	public int fightMaxId = 0;
	
	private const int trainsPerStar = 1;
	public int trainingCount = 1;
	
	public int abilityPoints = 0;
	public int abilityPointsMax = 0;
	
	public string UDID = "SN1_";
	public int level = 1;
	private int _Gold = 100;
	
	public List<Item> shopItem = new List<Item>();
	
	public ItemManager itemManager;
	public AbilityManager abilityManager;
	public UnitManager unitManager;
	
	public GlobalManager globalManager;
	
	public TutorialManager tutorialManager;
    public StoryManager storyManager;
	
	public int hasData = 0;
	public int losingStreak = 0;
		
	public bool unlockNewZone;
	public int fps = 60;
	
	public string saveScene = "Map";
	public bool newShop = true;
	
	/// <summary>
	/// Rate-me prompt rules: at most MAXIMUM_TIMES_FOR_RATEME prompts, GAP_FOR_RATEME calls apart,
	/// and only once progress reaches the minimum zone and fight.
	/// </summary>
	public const int MINIMUM_ZONE_FOR_RATEME = 3;
	public const int MINIMUM_FIGHT_FOR_RATEME = 2;
	public const int GAP_FOR_RATEME = 15;
	public const int MAXIMUM_TIMES_FOR_RATEME = 3;
	public int ratemeCount = 0;
	public int ratemeGap = 15;
	
	private bool _cannotBeCompletePhysiotherapy;
	/// <summary>
	/// The getter reloads the backing field from the achievement data on every read, and the setter
	/// writes through to that data.
	/// </summary>
	public bool CannotBeCompletePhysiotherapy 
	{
		get 
		{ 
			_cannotBeCompletePhysiotherapy = KJSingleton<AchievementManager>.Singleton.sonnyAchievementController.GetAchievementData("Physiotherapy").cantbeComplete;
			return _cannotBeCompletePhysiotherapy; 
		}
		set 
		{ 
			_cannotBeCompletePhysiotherapy = value; 
			KJSingleton<AchievementManager>.Singleton.sonnyAchievementController.GetAchievementData("Physiotherapy").cantbeComplete = _cannotBeCompletePhysiotherapy; 
		}
	}
	
	private bool _cannotBeCompleteAdamant;
	public bool CannotBeCompleteAdamant 
	{
		get 
		{ 
			_cannotBeCompleteAdamant = KJSingleton<AchievementManager>.Singleton.sonnyAchievementController.GetAchievementData("Adamant").cantbeComplete;
			return _cannotBeCompleteAdamant; 
		}
		set 
		{ 
			_cannotBeCompleteAdamant = value; 
			KJSingleton<AchievementManager>.Singleton.sonnyAchievementController.GetAchievementData("Adamant").cantbeComplete = _cannotBeCompleteAdamant; 
		}
	}
	
	List<string> _skillTrees = new List<string>();
	
	public bool hasLearntUpgrade = false;
	public bool hasLearntTraining = false;

	//for apple id;
	public string appleId = "APPLE_APP_ID";

	static Profile _Singleton = null;
	
	/// <summary>
	/// The managers are built before AbilityTreePool is initialized, and the player's unit icon is
	/// reset to its starting value.
	/// </summary>
	void OnInitialize()
	{	
		KJCanary.EnableMusic();
		KJCanary.EnableSoundEffects();
		
		abilityManager = new AbilityManager();
		itemManager = new ItemManager();
		unitManager = new UnitManager();
		globalManager = new GlobalManager();
		
		tutorialManager = new TutorialManager();
        storyManager = new StoryManager();
		
		KJSingleton<AbilityTreePool>.Initialize();
		
		KJSingleton<UnitPool>.Singleton.unitList[0].icon = "UnitSonny2"; // Beginning of the game use the secound icon.
	}	
		
	public void LevelUp()
	{
		AbilityPoints++;
		this.abilityPointsMax++;
	}
	
	public void Reset()
	{
		hasLearntUpgrade = false;
		hasLearntTraining = false;
		
		tutorialManager.Reset();
        storyManager.Reset();
	}
	
	public void Save()
	{
		DataController.Save(this);
	}
	
	public void Load()
	{
		DataController.Load(this);
		
		SetSonnyIcon();
		
		// The frame rate comes from the fps value that was just loaded.
		Application.targetFrameRate = Singleton.fps;
	}
	
	/// <summary>
	/// Joins the trees with "#ABG#" and no trailing separator, so ["T1", "T2"] becomes "T1#ABG#T2".
	/// </summary>
	public string EncodeSkillTree()
	{
		string result = string.Empty;
		
		for(int i = 0; i < SkillTree.Count; i++)
		{
			result += SkillTree[i];			
			if(i != SkillTree.Count-1)
				result += "#ABG#";
		}
		
		return result;
	}
	
	/// <summary>
	/// An empty input leaves a single empty entry, because Split returns one empty string.
	/// SkillTree then does not fall back to "T1".
	/// </summary>
	public void DecodeSkillTree(string decodeString)
	{
		string[] tmp = decodeString.Split(new string[] { "#ABG#"}, StringSplitOptions.None);
		_skillTrees.Clear();
		foreach(string s in tmp)
		{
			_skillTrees.Add(s);
		}
	}
	
	/// <summary>
	/// Reading this adds "T1" whenever the list is empty, so it never returns an empty list.
	/// </summary>
	public List<string> SkillTree
	{
		get
		{
			if(_skillTrees.Count == 0)
				_skillTrees.Add("T1");
			
			return _skillTrees;	
		}
	}
	
	public bool HaveLearn(string treeID)
	{
		foreach(string s in SkillTree)
		{
			if(treeID == s)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public Zone Zone
	{
		get
		{	
			// Caps zoneId in place before it indexes zoneList.
			KJMath.Cap(ref zoneId, 0, Formula.FinalZone);
			return KJSingleton<ZonePool>.Singleton.zoneList[zoneId];
		}
	}
	
	public Fight Fight
	{
		get
		{
			// In training mode this uses the random index chosen by SetFightToTraining; otherwise
			// it uses fightId.
			if(globalManager.isTraining)
				return Zone.trainList[trainingIndex];
			else
				return Zone.fightList[fightId];
		}
	}
	
	public int MaxZoneLevel
	{
		get
		{
			Zone thisZone = KJSingleton<ZonePool>.Singleton.zoneList[zoneMaxId];
			// Adds the level offset of the furthest fight reached to the furthest zone's base
			// level.
			return thisZone.level + thisZone.fightList[fightMaxId].levelOffset;
		}
	}
	
	//for the secondary weapons
	public bool CanUseEvo
	{
		get 
		{
			// True from fight 4 of zone 2 onward, or in any zone above 2. For example, zoneMaxId 2
			// with fightMaxId 3 gives false.
			if( (zoneMaxId > 1 && fightMaxId > 3) || (zoneMaxId>2) )
                return true;
			else
				return false;
		}
	}
	
	int trainingIndex = 0;
	
	public void SetFightToCurrent()
	{
		zoneId = zoneMaxId;
		fightId = fightMaxId;
		globalManager. isTraining = false;		
	}
	
	public void SetFightToTraining()
	{
		// Picks a random training fight of the current zone and spends a star. With no stars left,
		// training is still entered, and the count stays at 0.
		trainingIndex = KJDice.TrueRandomIndexOf(Zone.trainList);
		DecreaseStar();
		globalManager. isTraining = true;
	}
	
	void DecreaseStar()
	{
		if(trainingCount > 0)
		{	
			trainingCount--;
		}
	}
	
	public int Star 
	{ 
		get
		{
			return trainingCount;
		}	
	}
	
	/// <summary>
	/// True while replaying a zone earlier than the furthest one reached.
	/// </summary>
	public bool HasClearedZone
	{
		get
		{
			return zoneId < zoneMaxId;	
		}
	}
	
	public void IncreaseProgress()
	{
		// Progress moves only while playing the furthest zone. For example, fight 2 of a 5-fight
		// zone moves to fight 3, while fight 4 moves to fight 0 of the next zone and clears the
		// shop flag. At the last fight of the last zone nothing changes.
		if(zoneId == zoneMaxId)
		{
			if(fightId == fightMaxId && fightId < Zone.Length - 1)
			{
				fightId++;
				fightMaxId++;
			}
			else if(zoneId < KJSingleton<ZonePool>.Singleton.Length - 1)
			{
				zoneId++;
				zoneMaxId++;
				fightId=0;
				fightMaxId=0;
				itemManager.ResetShopItem();
			}
		}
		
		AddNewAbility();
	}
	
	public void AddNewAbility()
	{
		
	}
        
	public UnitData _unitData 
	{ 	
		get
		{	
			return UnitDataFor(PlayerUnitProfile);
		}	
	}
	
	public UnitData[] UnlockedUnits
	{
		get
		{	
			List<UnitProfile> profiles = unitManager.UnlockedUnits;
			UnitData[] result = new UnitData[profiles.Count];
			
			for(int i = 0; i < profiles.Count; i++)
			{	
				result[i] = UnitDataFor(profiles[i]);	
			}
			
			return result;
		}
	}
	
	public UnitData[] CombatUnitDataArray
	{ 	
		get
		{	
			List<UnitProfile> profiles = unitManager.ActiveUnits;
			UnitData[] result = new UnitData[profiles.Count];
			
			for(int i = 0; i < profiles.Count; i++)
			{
				result[i] = UnitDataFor(profiles[i]);	
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Copies the unit's base data and adds the equipment's flat stats. It sets globalStatFactor to
	/// 0.5 when applyCharacterFactor is true, the default every caller here uses. Element power and
	/// defense are overwritten with the equipment's values, not added. Only the player gets the
	/// active ability ids, and CalibrateStats runs last on the combined values.
	/// </summary>
	UnitData UnitDataFor(UnitProfile unitProfile, bool applyCharacterFactor = true)
	{
		UnitData resultData = new UnitData();
		resultData.CopyFrom(unitProfile.unitData);
		resultData.level = unitProfile.level;
		ItemCollection itemCollection = unitProfile.equipment;
		
		resultData.powerFlat 	+= itemCollection.Power;
		resultData.speedFlat 	+= itemCollection.Speed;
		resultData.defenseFlat		+= itemCollection.Defense;
		resultData.lifeFlat 		+= itemCollection.Vitality;
		if(applyCharacterFactor)
			resultData.globalStatFactor = 0.5f;
		
		resultData.hit			+= itemCollection.HitFlat;
		resultData.crit 		+= itemCollection.CritFlat;
		
		resultData.itemMechanics = itemCollection.Mechanics;
		
		foreach(KeyValuePair<Sonny.Element, ElementData> pair in itemCollection.ElementDict)
		{
			resultData.elementDict[pair.Key].power = pair.Value.power;
			resultData.elementDict[pair.Key].defense = pair.Value.defense;
		}
		
		if(unitProfile == PlayerUnitProfile)
			resultData.abilityIdList = abilityManager.ActiveAbilityCollection.idList;
		
		
		resultData.CalibrateStats();
		
		return resultData;
	}

	public int Gold 
	{ 
		get 
		{ 

				return _Gold;
			 
		} 
		set 
		{ 

				_Gold = value;
			
		} 
	}
	
	public UnitProfile UnitByIndex(int index)
	{
		return Singleton.unitManager.AllUnits[ index ];
	}
	
	public static UnitProfile PlayerUnitProfile
	{
		get { return Singleton.unitManager.Player; }	
	}
	
	public static GlobalManager Global{
		get{
			return Singleton.globalManager;
		}	
	}
	
	public static ItemCollection Equipment
	{
		get { return PlayerUnitProfile.equipment; }	
	}
	
	public static ItemCollection Inventory
	{
		get { return Singleton.itemManager.Inventory; }	
	}
	
	public static int Level
	{
		get { return Profile.PlayerUnitProfile.level; }	
	}

	public static int AbilityPoints
	{
		get { return Singleton.abilityPoints; }
		set { Singleton.abilityPoints = value; }
	}
	
	/// <summary>
	/// _Singleton is assigned before OnInitialize and LevelForZone run, so their own
	/// Profile.Singleton reads get this instance instead of building another. The setter replaces
	/// the instance without initializing it.
	/// </summary>
	public static Profile Singleton 
	{
		get 
		{ 
			if(_Singleton == null)
			{
				_Singleton = new Profile();
				_Singleton.OnInitialize();

                if (DebugProfile.isEnable)
				{
               	    DebugProfile.LevelForZone(0);
				}
			}
						
			return _Singleton; 
		}
		set { _Singleton = value; }
	}
	
	/// <summary>
	/// Rebuilds every manager, discarding the state the previous ones held.
	/// </summary>
	public void Initialize()
	{
		OnInitialize();
	}
	
	public void LoadToNextFight()
	{
		
		// Replaying a cleared zone only logs an error and stays in the current scene.
		if(Singleton.HasClearedZone)
		{
			Debug.LogError("Farming not implemented");
		}
		else
		{
			Singleton.SetFightToCurrent();
			globalManager.comicPanel = "Comic1";
			KJSingleton<KJCore>.Singleton.FadeToScene("Comic");
		}
	}
	
	private void GoToCombat()
	{
		KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("Combat");
	}
	
	public void SetSonnyIcon()
	{
		// Sums DisplayLevel over trees T1..T6 and picks the tree with the highest total above 2,
		// keeping the earlier tree on ties. T1 maps to "UnitSonny2" and the others to "Sonny" plus
		// the tree number. If no total exceeds 2, the icon is left unchanged.
		int highestAbility = 2;
		for(int i = 1; i < 7 ; i++)
		{
			AbilityTreePool tree = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree["T"+i];
				int totalLevel = 0;
				for(int j = 0; j< tree.abilityList.Count; j++)
				{
					Ability ability = tree.abilityList[j];
					totalLevel += ability.DisplayLevel;
				}
				if(totalLevel > highestAbility){
					highestAbility = totalLevel;
					if(i==1){
						KJSingleton<UnitPool>.Singleton.unitList[0].icon = "UnitSonny2";
					}else{
						KJSingleton<UnitPool>.Singleton.unitList[0].icon = "Sonny"+i;
					}
				}
		}
	}
	
	public void ShowRateMe(bool isVictory)
	{
		// ratemeGap grows on every call, win or lose, and starts at 15, so the first qualifying
		// victory prompts at once. After a prompt, 15 more calls are needed. The progress test
		// passes above zone 3, or at exactly zone 3 fight 2.
		if(ratemeCount < MAXIMUM_TIMES_FOR_RATEME)
		{
			ratemeGap++;
			if(isVictory && ratemeGap >= GAP_FOR_RATEME)
			{
				if((zoneMaxId > MINIMUM_ZONE_FOR_RATEME) || (zoneMaxId == MINIMUM_ZONE_FOR_RATEME && fightMaxId == MINIMUM_FIGHT_FOR_RATEME))
				{
					ratemeCount++;
					ratemeGap = 0;
					RateMePopup.Deploy(RateMePopup.Mode.RateMe);
				}				
			}
		}
	}
}
