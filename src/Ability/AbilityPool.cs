/*
 * Builds the global ability registry. OnInitialize creates a fresh abilityDataList and then
 * constructs each ability set in turn, keeping no reference to the set objects. CoreAbilitySet's
 * New* helpers add every ability to this singleton's abilityDataList and to abilityDic, keyed by
 * its prefixed UDID.
 */
using UnityEngine;
using System.Collections.Generic;

public class AbilityPool : KJSingleton<AbilityPool>
{
    public List<AbilityData> abilityDataList;
    /// <summary>
    /// Created with the field rather than in OnInitialize, so replacing the list there does not
    /// clear this dictionary.
    /// </summary>
    public Dictionary<string, AbilityData> abilityDic =new Dictionary<string, AbilityData>();

    AbilityData abilityData;

    protected override void OnInitialize()
    {
        // The list must exist before any set is built, because NewAbilityNoMechanic adds to it.
        // The order of the constructions below is the order entries appear in the list.
        abilityDataList = new List<AbilityData>();

        new Physical_AbilitySet();

        new Fire_AbilitySet();

        //Frost
        new Frost_AbilitySet();

        //nature
        new Nature_AbilitySet();

        //lighting
        new Lighting_AbilitySet();

        //shadow
        new Shadow_AbilitySet();

        //Ally
        new Ally_AbilitySet();

        //Enemy Ability
        new General_Enemy_AbilitySet();

        new Enemy_Ability_ZPCI();
        new Enemy_Ability_Zone2();
        new Enemy_Ability_Zone3();
        new Enemy_Ability_Zone4();
        new Enemy_Ability_Zone5();
        new Enemy_Ability_Zone6();
        new Enemy_Ability_Zone7();
        new Enemy_Ability_Zone9();


    }

    private AbilityMechanic CreateMechanic()
    {
        return new AbilityMechanic();
    }

    private void CreateNewAbility(string name, string udid ="" , string iconName = "Skill0")
    {
        abilityData = new AbilityData();
        abilityData.name = name;
        abilityData.icon = iconName;
        abilityData.UDID = udid;
        abilityDataList.Add(abilityData);
		abilityDic.Add (udid, abilityData);
    }

}
