/*
 * Base class for ability sets. The constructor calls the virtual Initialize, where a subclass
 * defines its abilities with the New* helpers and then shapes the most recently created one
 * through the Set* methods and the Description, Condition and Reaction properties. Every helper
 * works on the shared ability and mechanic fields, so a New* call must come before the setters
 * that follow it. Each created ability is registered into AbilityPool's list and dictionary at
 * once.
 */
using UnityEngine;

public class CoreAbilitySet
{

    protected AbilityData ability;
    protected AbilityMechanic mechanic;
    protected Sonny.Element defaultElement = Sonny.Element.Physical;
    protected string prefix = "G";

    public CoreAbilitySet()
    {
        // C# calls this override before the subclass constructor body runs, so only field
        // initializers of the subclass are in effect inside Initialize.
        Initialize();
    }

    protected virtual void Initialize()
    {

    }

    #region core implement

    #region set ability and action
    private void CreateMechanic()
    {
        mechanic = new AbilityMechanic();
        ability.mechanic = mechanic;
    }

    protected void NewAbilityNoMechanic(string name, string udid = "", string iconName = "Skill0" , string iconDir = "")
    {
        ability = new AbilityData();
        ability.name = name;
        ability.icon = iconName;
        // The key combines the set's prefix with the given id. With prefix "SP" and udid "STRIKE"
        // the key is "SP_STRIKE". Reusing a key makes Dictionary.Add throw ArgumentException.
        ability.UDID = prefix +"_" + udid;
        ability.element = defaultElement;
        KJSingleton<AbilityPool>.Singleton.abilityDataList.Add(ability);
        KJSingleton<AbilityPool>.Singleton.abilityDic.Add(ability.UDID,ability);
        // Abilities made this way have no mechanic, so Reaction, Condition and CreateReaction
        // dereference null until NewAbility is called again.
        mechanic = null;
    }

    protected void NewAbility(string name, string udid = "", string iconName = "Skill0", string iconDir = "")
    {

        // The base registration runs first so that CreateMechanic has an ability to attach the new
        // mechanic to.
        NewAbilityNoMechanic(name, udid, iconName , iconDir);
        CreateMechanic();
    }

    protected void NewPassive(string name, string udid = "", string buffId = "", string iconName = "Skill0", string iconDir = "")
    {
        NewAbilityNoMechanic(name, udid, iconName, iconDir);
        ability.passiveBuffUDID = buffId;
    }
    #endregion
    #endregion

    #region Expose Property

    protected void SetCDAndTarget(int cooldown = 0, AbilityData.Target targetType = AbilityData.Target.Enemy)
    {
        ability.cooldownMax = cooldown;
        ability.targetType = targetType;
    }

    protected void SetAnimationType(AbilityData.AnimationType animationType)
    {
        ability.animationType = animationType;
    }

    /// <summary>
    /// Stores the new reaction on the current mechanic through the Reaction setter and returns it,
    /// so it can be configured further in place.
    /// </summary>
    protected AbilityReaction CreateReaction(AbilityReaction.Type type)
    {
        return this.Reaction = AbilityReaction.GetNew(type);

    }

    protected string Description
    {
        get
        {
            return ability.description;
        }
        set
        {
            ability.description = value;
        }
    }
    protected string ConditionDescription
    {
        get
        {
            return ability.conditionDescription;
        }
        set
        {
            ability.conditionDescription = value;
        }
    }

    protected AbilityReaction Reaction
    {
        get
        {
            return mechanic.reaction;
        }
        set
        {
            mechanic.reaction = value;
        }
    }

    protected AbilityCondition Condition
    {
        get
        {
            return mechanic.condition;
        }
        set
        {
            mechanic.condition = value;
        }
    }


    #endregion




}
