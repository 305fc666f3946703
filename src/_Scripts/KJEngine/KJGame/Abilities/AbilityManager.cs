/*
 * Keeps a player's ability state: a pool of ability copies built from the global ability data, a
 * grid of equipped abilities, the unlocked positions of each tree, and the ids the player has
 * learned. Tree levels live on the AbilityTreePool objects, which BonusForTree, EncodeTree and
 * DecodeTree read and write directly. The Encode and Decode pairs turn the grid and the trees into
 * delimited strings and back. DecodeTree also rebuilds the learned list through SetHaveLearnList.
 */
using UnityEngine;
using System.Collections.Generic;

public class AbilityManager {
	
	private AbilityCollection activeCollection = new AbilityCollection();
	/// <summary>
	/// Filled once by the constructor with new copies of every ability in the six sets.
	/// </summary>
	private AbilityCollection poolCollection = new AbilityCollection();
	
	/// <summary>
	/// UDIDs of learned abilities; SetHaveLearnList checks Contains before adding.
	/// </summary>
	public List<string> haveLearnedCollection = new List<string>();
	public Dictionary<string, List<int>> activeTreeDic = new Dictionary<string, List<int>>(); // used for tree save
	
	public int maxLevelAbility = 5;
	
	public AbilityManager() {
		
		AddSetToPool("SP");
		AddSetToPool("SL");
		AddSetToPool("SI");
		AddSetToPool("SF");
		AddSetToPool("SS");
		AddSetToPool("SN");
		// Leaves the grid empty after the pool is built; SetDefaultAbility or DecodeGrid fills it
		// later.
		ActiveAbilityCollection.Clear();
	}
	
	/// <summary>
	/// Sums DisplayLevel over the tree's abilities, subtracts 2 for "T1", reports that sum to
	/// achievements and returns it divided by 100: levels 3, 2 and 1 in T1 give 6 - 2 = 4, so 0.04.
	/// </summary>
	public float BonusForTree(string treeId){
		AbilityTreePool tp = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[treeId];
		int tBonus = 0;
		
		for (int i=0; i<tp.abilityList.Count; i++){
			Ability a = tp.abilityList[i];
			tBonus += a.DisplayLevel;
		}
		
		if (treeId == "T1"){
			tBonus -= 2;
		}
		
		AchievementManager.Singleton.EventBonusTreeChange(treeId, tBonus);
		
		return tBonus/100f;
	}
	
	/// <summary>
	/// Throws if activeTreeDic has no "T1" list yet.
	/// </summary>
	public void SetDefaultAbility() {
		AddToActive("SP_STRIKE", 0);
		AddToActive("SP_REGENERATE", 1);
		
		//Register learned abilities
		haveLearnedCollection.Add("SP_STRIKE");
		haveLearnedCollection.Add("SP_REGENERATE");
		
		activeTreeDic["T1"].Add(1);
		activeTreeDic["T1"].Add(3);
	}
	
	public AbilityCollection ActiveAbilityCollection {
		get { return activeCollection; }
	}
	
	public AbilityCollection AbilityPoolListCollection {
		get { return poolCollection; }
	}
	
	public void AddToActive(Ability ability, int index) {
		activeCollection[index] = ability;
	}
	
	/// <summary>
	/// Copies the AbilityPool entry into a new Ability, so the equipped object is separate from the
	/// pool's; an unknown UID throws KeyNotFoundException.
	/// </summary>
	public void AddToActive(string UID, int index) {
		Ability a = new Ability();
		a.CopyFrom(KJSingleton<AbilityPool>.Singleton.abilityDic[UID]);
		AddToActive(a, index);
	}
	
	public void AddSetToPool(string SetID){
		foreach (AbilityData ad in KJSingleton<AbilityPool>.Singleton.abilityDataList){
			// Matches "SetID_" anywhere in the UDID, not only at its start.
			if (ad.UDID.Contains(SetID + "_")){
				Ability a = new Ability();
				a.CopyFrom(ad);
				poolCollection.list.Add(a);
			}
		}
	}
	
	public bool HasDuplicateOf(Ability ability) {
		return activeCollection.HasAbility(ability);
	}
	
	
	//-- Encode/Decode AbilityManager
	public string EncodeGrid() {
		// Joins "ID#LV#level" per grid entry with "#ABG#", e.g.
		// "SP_STRIKE#LV#1#ABG#SP_REGENERATE#LV#2"; an empty grid gives an empty string.
		string s = string.Empty;
		
		//Grid
		string[] gridArray = activeCollection.idList;
		for (int i=0; i<gridArray.Length; i++){
			s +=  gridArray[i].ToString()+ "#LV#" + activeCollection[gridArray[i]].Level; 
			if (i != gridArray.Length-1)
				s += "#ABG#";
		}
		
		Debug.Log("Encode Grid: "+s);
		return s;
	}
	
	/// <summary>
	/// Reverses EncodeGrid: after clearing, each "#ABG#" piece is equipped as a fresh copy in slots
	/// 0, 1, 2 and so on, in string order.
	/// </summary>
	public void DecodeGrid(string decodeString) {
		string[] tGrid = decodeString.Split(new string[]{"#ABG#"}, System.StringSplitOptions.None);
		activeCollection.Clear();
		
		int index = 0;
		
		string id;
		int level = 0;
		
		foreach (string tGridUnit in tGrid){
			id = tGridUnit.Split(new string[]{"#LV#"}, System.StringSplitOptions.None)[0];
			level = int.Parse(tGridUnit.Split(new string[]{"#LV#"}, System.StringSplitOptions.None)[1]);
			
			AddToActive(id, index);
			// The level is written through Profile.Singleton's manager at the same index, so it
			// reaches the copy just added only when this object is that manager.
			Profile.Singleton.abilityManager.ActiveAbilityCollection[index].Level = level;
			index ++;
		}
	}
	
	
	/// <summary>
	/// Returns the first tree ability at pos, or null; the object is the one held by
	/// AbilityTreePool, not a copy.
	/// </summary>
	public Ability AbilityTreeByPos(string key, int pos){
		foreach (Ability otherAbility in KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[key].abilityList){
			if (otherAbility.position ==  pos){
				return otherAbility;
			}
		}
		return null;
	}
	
	
	/// <summary>
	/// Format per tree: "key#AT1#" then "*NULL*" or "pos#LV#level" items joined by "#AT2#", trees
	/// joined by "#ABM#", e.g. "T1#AT1#1#LV#2#AT2#3#LV#1".
	/// </summary>
	public string EncodeTree() {
		string s = string.Empty;
		
		//form the key => value
		
		foreach (KeyValuePair<string, List<int>> kvp in activeTreeDic){
			s += kvp.Key;
			s += "#AT1#";
			
			List<int> temp = kvp.Value;
			if (temp.Count == 0){
				s += "*NULL*";
			}else{
				for (int l=0; l<temp.Count; l++){
					Ability tempAbility = AbilityTreeByPos(kvp.Key, temp[l]);

					s += temp[l].ToString() + "#LV#" + tempAbility.Level.ToString();
					if (l < temp.Count -1){
						s += "#AT2#";
					}
				}
			}
			
			
			s += "#ABM#";
		}
		
		// Drops the "#ABM#" after the last tree.
		s = s.Substring(0, s.Length - "#ABM#".Length);
		return s;
	}
	
	public void DecodeTree(string decodeString) {

		string[] myKeyDataList = decodeString.Split(new string[]{"#ABM#"}, System.StringSplitOptions.None);
		
		foreach (string tActiveList in myKeyDataList){
			string[] activeListDataArray = tActiveList.Split(new string[]{"#AT1#"}, System.StringSplitOptions.None);
			string t1TreeName = activeListDataArray[0];
			
			List<int> myActiveList = new List<int>();
			if (activeListDataArray[1] != "*NULL*"){
				string myActiveTreeListString = activeListDataArray[1];
				string[] myDataList = myActiveTreeListString.Split(new string[]{"#AT2#"}, System.StringSplitOptions.None);
				
				for (int l=0; l<myDataList.Length; l++){
					string posS = myDataList[l].Split(new string[]{"#LV#"}, System.StringSplitOptions.None)[0];
					int levelS =  int.Parse(myDataList[l].Split(new string[]{"#LV#"}, System.StringSplitOptions.None)[1]);
					
					Ability tabilityTree = AbilityTreeByPos(t1TreeName, int.Parse(posS));
					tabilityTree.Level = levelS;
					
					if (levelS != 0){
						Debug.Log( tabilityTree.name + " level: " + levelS);
					}
					
					myActiveList.Add ( int.Parse(posS) );
				}
			}
			
			// Replaces the tree's list, so positions absent from the string are no longer
			// unlocked.
			activeTreeDic[t1TreeName] = myActiveList;
			
			SetHaveLearnList(t1TreeName);
		}
	}
	
	/// <summary>
	/// Adds the UDID of every tree ability whose position is in the tree's unlocked list; both
	/// branches use that test, the second repeating it per requiredPosition entry while Contains
	/// prevents repeats.
	/// </summary>
	public void SetHaveLearnList(string treeId){
		AbilityTreePool tp = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[treeId];
		List<int> alList = activeTreeDic[treeId];
		
		for (int j=0; j<tp.abilityList.Count; j++){
			Ability tempAbility = tp.abilityList[j];
			
			
			if (tempAbility.requiredPosition == null){
				foreach (int td in alList){
					if (tempAbility.position == td && !haveLearnedCollection.Contains(tempAbility.UDID)){
						haveLearnedCollection.Add(tempAbility.UDID);
						break;
					}
				}	
			}else{
				for (int f=0; f<tempAbility.requiredPosition.Length; f++){
					foreach (int td in alList){
						if (tempAbility.position == td && !haveLearnedCollection.Contains(tempAbility.UDID)){
							haveLearnedCollection.Add(tempAbility.UDID);
						}
					}
				}
				
				
			}
			
			
		}
	}
	
}
