/*
 * Builds, once at singleton initialization, a fixed catalog of ability upgrades that other code
 * can read from evolutionDataList. OnInitialize makes one CreateNewEvolve call per upgrade and
 * then sets that upgrade's fields. CreateNewEvolve stores the new entry in the shared
 * evolutionData field and appends it to the list. The Mechanic and Reaction properties read and
 * write through that same field. Each entry's settings must therefore follow its own
 * CreateNewEvolve call and come before the next one. Within an entry, Reaction must be assigned
 * with GetNew before its phase or variables are set.
 */
using UnityEngine;
using System.Collections.Generic;


/* 
 * The goal of this script is to store an overview of all evolve-able traits.
 */
public class EvolutionPool : KJSingleton<EvolutionPool>
{
    /// <summary>
    /// Entries appear in the order OnInitialize creates them. UDIDs are not checked for duplicates.
    /// A UDID can differ from the display name, as with Weaken, which is stored under ENFEEBLE.
    /// </summary>
    public List<EvolutionData> evolutionDataList;

    /// <summary>
    /// Passed as minCooldown to Barrier, Prepare and Silence, so those three share one value that
    /// is changed here.
    /// </summary>
    const int HighCooldown = 4;
    /// <summary>
    /// Holds the entry currently being filled in. Each CreateNewEvolve call replaces it, and
    /// Mechanic and Reaction act on whatever it holds.
    /// </summary>
    EvolutionData evolutionData;
    /// <summary>
    /// A new list is allocated on each run, so running this again replaces the catalog instead of
    /// appending duplicate entries.
    /// </summary>
    protected override void OnInitialize ()
    {
        evolutionDataList = new List<EvolutionData>();


	
		// Entries created with createMechanic false get no mechanic here and are configured only
		// through plain stat fields on EvolutionData. Here powerFactor 0.3 matches the described
		// 30%.
		CreateNewEvolve("Amplify", udid: "AMP1", iconName: "Extra/X_Amplify", createMechanic: false);
        evolutionData.description =  "Increase the power of this ability by 30%.";
        evolutionData.powerFactor= 0.3f;

		CreateNewEvolve("Final Hour", udid: "FINALHOUR", iconName: "Extra/X_PowerUp");
        evolutionData.description =  "Gain 100% power on targets with less than 50% HP.";
        // The condition gates the reaction configured below. The 0.5f threshold matches the
        // description's 50% HP, and SetVars(1f) on ModifyPower matches its 100% power.
        Mechanic.condition.SetCompareLife(AbilityCondition.Compare.LessThan, 0.5f);
        // The Reaction setter writes into the current entry's mechanic, so the mechanic must exist
        // first. It does here because createMechanic defaults to true.
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyPower);
        Reaction.phase = AbilityReaction.Phase.PreExecute;
        Reaction.SetVars(1f, 0, 0);

		CreateNewEvolve("Rapid Strikes", udid: "RAPIDSTRIKES", iconName: "Extra/X_Outlast");
        evolutionData.description = "Critical strikes with this ability also restore 30 Focus.";
        // Entries without a stat comparison gate their reaction with SetProcChance(100, 0, 0)
        // instead. The OnCritical phase is what ties the Focus restore to critical strikes.
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyFocus);
        Reaction.phase = AbilityReaction.Phase.OnCritical;
        Reaction.SetVars(0.3f,0,0);

		CreateNewEvolve("Life Link", udid: "LIFELINK1", iconName: "Physical/PS_Bloodstrike");
        evolutionData.description = "Gain 65% of damage or healing back as HP.";
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyHPxTrigger);
        Reaction.phase = AbilityReaction.Phase.PostExecute;
        // Life Link and Consume both use ModifyHPxTrigger with a negative first value for a
        // described gain: -0.65f here for 65%, and -2f in Consume for 200%.
        Reaction.SetVars(-0.65f,0,0);

		CreateNewEvolve("Resonance", udid: "RESONANCE", iconName: "Extra/X_Resonance");
        evolutionData.description = "Gain 75% extra elemental power after using this ability.";
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToSelf);
        Reaction.phase = AbilityReaction.Phase.Execute;
        // Only some entries assign requiresPowerAbility; the rest keep whatever EvolutionData
        // starts with.
        evolutionData.requiresPowerAbility =false;
        // Buff reactions take their buff through a string key rather than numeric variables.
        Reaction.SetStringVar("RESONANCE");
        
		CreateNewEvolve("Sharpen", udid: "SHARPEN", iconName: "Extra/X_Lucky", createMechanic: false);
        evolutionData.description = "Increases this ability's critical strike chance by 50%.";
        // Sharpen, Impact and Iron Will are pure stat changes with no mechanic, each setting one
        // field on the entry.
        evolutionData.critChance = 0.5f;

		CreateNewEvolve("Impact", udid: "IMPACT", iconName: "Extra/X_TrueSight", createMechanic: false);
       evolutionData.description = "Increase this ability's critical damage by 100%.";
        evolutionData.critDamage = 1;

		CreateNewEvolve("Iron Will", udid: "IRONWILL", iconName: "Extra/X_EmblemOfPower", createMechanic: false);
       evolutionData.description = "Gain 50% defense as power.";
        evolutionData.defToPow = 0.5f;

		CreateNewEvolve("Alternate", udid: "ALTERNATE", iconName: "Extra/X_PowerPulse");
        evolutionData.description = "Gain 50% power if the previous ability was a different element.";
        // The element argument is read from this entry at this moment. Alternate never assigns
        // element, so the value passed is the one the new EvolutionData starts with.
        Mechanic.condition.SetCheckPreviousAbilityOut(evolutionData.element, false, AbilityCondition.Compare.NotEqual);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyPower);
        Reaction.phase = AbilityReaction.Phase.PreExecute;
        Reaction.SetVars(0.5f, 0, 0);

		CreateNewEvolve("Diffuse", udid: "DIFFUSE", iconName: "Extra/X_RoaringFlame");
        evolutionData.description = "Hit all targets, but increases cooldown by one turn and reduces power by 25%.";
        // Diffuse pairs an AoE reaction with a negative powerFactor and a positive cooldownMod. A
        // cooldownMod of 1 matches the described extra turn. No SetVars call is made for AoE.
        evolutionData.powerFactor = -0.25f;
        evolutionData.cooldownMod = 1;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.AoE);
        Reaction.phase = AbilityReaction.Phase.PreExecute;

		CreateNewEvolve("Consume", udid: "CONSUME", iconName: "Physical/PS_Bloodbath");
        evolutionData.description = "Killing blows also restore HP equal to 200% of the damage done.";
        // Consume only requires an enemy target; it leaves requiresPowerAbility at its default.
        evolutionData.requiresEnemyTarget = true;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyHPxTrigger);
        Reaction.phase = AbilityReaction.Phase.OnKill;
        Reaction.SetVars(-2f, 0, 0);

		CreateNewEvolve("Stagger", udid: "STAGGER", iconName: "Frost/SI_Fragment");
        evolutionData.description ="Each hit also reduces the target's focus by 20.";
        evolutionData.requiresEnemyTarget = true;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyFocus);
        Reaction.phase = AbilityReaction.Phase.Execute;
        // Unlike Rapid Strikes, which puts its focus amount in the first slot, Stagger uses the
        // second slot. The -0.2f matches the 20 focus removed from the target.
        Reaction.SetVars(0,-0.2f,0);

		CreateNewEvolve("Fury", udid: "FURY", iconName: "Extra/X_Counter");
        evolutionData.description = "Gain an additional strike, but reduces damage by 50%.";
        evolutionData.requiresEnemyTarget = true;
        // The -0.5 power factor offsets the extra strike that Multistrike's SetVars(1, ...) adds,
        // giving the trade-off the description states.
        evolutionData.powerFactor = -0.5f;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.Multistrike);
        Reaction.phase = AbilityReaction.Phase.PreExecute;
        Reaction.SetVars(1, 0, 0);

		CreateNewEvolve("Piercing", udid: "PIERCING", iconName: "Extra/X_FrostArrow");
        evolutionData.description = "Ignore armor and deal 10% extra damage but gain one turn additional cooldown.";
        evolutionData.requiresEnemyTarget = true;
        // Piercing is the only entry here that sets requiresPowerAbility to true explicitly,
        // together with an enemy-target requirement.
        evolutionData.requiresPowerAbility = true;
        evolutionData.cooldownMod = 1;
        evolutionData.powerFactor = 0.1f;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.IgnoreDefense);
        Reaction.phase = AbilityReaction.Phase.PreExecute;

		CreateNewEvolve("Precision", udid: "PRECISION", iconName: "Extra/X_Aim", createMechanic: false);
        evolutionData.description = "Increases hit chance by 100%.";
        evolutionData.requiresEnemyTarget = true;
        // Precision is a stat-only entry. A hitFlat of 1 matches the described 100% hit chance.
        evolutionData.hitFlat = 1;

		CreateNewEvolve("Overwhelm", udid: "OVERWHELM", iconName: "Extra/X_FrostStrike");
        evolutionData.description = "Gain 50% extra power against targets with less than 50 focus.";
        evolutionData.requiresEnemyTarget = true;
        Mechanic.condition.SetCompareFocus(AbilityCondition.Compare.LessThan, 0.5f);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyPower);
        Reaction.phase = AbilityReaction.Phase.PreExecute;
        Reaction.SetVars(0.5f, 0, 0);
	
		CreateNewEvolve("Opening Gambit", udid: "OPENINGGAMBIT", iconName: "Extra/X_DivineCharge");
        evolutionData.description =  "Deal double damage to targets with full HP.";
        evolutionData.requiresEnemyTarget = true;
        // Equal with 1f compares against full life. This is the same fraction scale Final Hour
        // uses with 0.5f for half.
        Mechanic.condition.SetCompareLife(AbilityCondition.Compare.Equal, 1f);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyPower);
        Reaction.phase = AbilityReaction.Phase.PreExecute;
        Reaction.SetVars(1f, 0, 0);

		CreateNewEvolve("Erode", udid: "ERODE", iconName: "Extra/X_Erode");
       evolutionData.description = "Apply Breach (reduced defense) to the target.";
        evolutionData.requiresEnemyTarget = true;
        evolutionData.requiresPowerAbility = false;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToTarget);
        Reaction.phase = AbilityReaction.Phase.Execute;
        // The buff key passed to SetStringVar is an identifier, not the display name in the
        // description.
        Reaction.SetStringVar("MELT");

		CreateNewEvolve("Weaken", udid: "ENFEEBLE", iconName: "Extra/X_Enfeeble");
        evolutionData.description = "Apply Weaken (reduced power) to target.";
        // Weaken's UDID is ENFEEBLE, matching its buff key rather than its display name.
        evolutionData.requiresPowerAbility =false;
        evolutionData.requiresEnemyTarget = true;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToTarget);
        Reaction.phase = AbilityReaction.Phase.Execute;
        Reaction.SetStringVar("ENFEEBLE");

		CreateNewEvolve("Desperation", udid: "DESPERATION", iconName: "Extra/X_Frenzy");
        evolutionData.description = "If your HP is below 50%, this ability gains 100% critical strike chance.";
        evolutionData.requiresEnemyTarget = true;
        // The trailing false is the only difference from Final Hour's SetCompareLife call. It
        // matches this entry's description, which refers to the user's own HP rather than the
        // target's.
        Mechanic.condition.SetCompareLife(AbilityCondition.Compare.LessThan, 0.5f, false);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyCritChance);
        Reaction.phase = AbilityReaction.Phase.PreExecute;
        Reaction.SetVars(1, 0, 0);

		CreateNewEvolve("Nourish", udid: "NOURISH", iconName: "Physical/PS_Regeneration");
        evolutionData.description = "Apply Regen (healing each turn) to the target.";
        // Support entries set requiresFriendlyTarget to true and clear requiresEnemyTarget
        // explicitly, so they do not rely on EvolutionData's default for the enemy flag.
        evolutionData.requiresFriendlyTarget = true;
        evolutionData.requiresPowerAbility = false;
        evolutionData.requiresEnemyTarget = false;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToTarget);
        Reaction.phase = AbilityReaction.Phase.Execute;
        Reaction.SetStringVar("REGEN");

		CreateNewEvolve("Cleanse", udid: "CLEANSE", iconName: "Extra/X_HolyGuardian");
        evolutionData.description = "Dispel all debuffs from the target.";
        evolutionData.requiresPowerAbility = false;
        evolutionData.requiresFriendlyTarget = true;
        evolutionData.requiresEnemyTarget = false;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.DispelTarget);
        Reaction.phase = AbilityReaction.Phase.Execute;
        // DispelTarget takes its settings through SetVars rather than a buff key.
        Reaction.SetVars(-1,10,0);

		CreateNewEvolve("Haste", udid: "HASTE", iconName: "Extra/X_Quickness");
        evolutionData.description = "Apply Haste (increased speed) to target.";
        evolutionData.requiresPowerAbility = false;
        evolutionData.requiresFriendlyTarget = true;
        evolutionData.requiresEnemyTarget = false;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToTarget);
        Reaction.phase = AbilityReaction.Phase.Execute;
        Reaction.SetStringVar("HASTE");

		CreateNewEvolve("Empower", udid: "POWERUP", iconName: "Extra/X_PowerUp");
        evolutionData.description = "Apply Empower (gain power) to target.";
        evolutionData.requiresPowerAbility = false;
        evolutionData.requiresFriendlyTarget = true;
        evolutionData.requiresEnemyTarget = false;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToTarget);
        Reaction.phase = AbilityReaction.Phase.Execute;
        Reaction.SetStringVar("POWERUP");

		CreateNewEvolve("Barrier", udid: "BARRIER", iconName: "Extra/X_ForceShield");
        evolutionData.description = "After using this skill, gain Shield (Gain 100% damage reduction for 1 turn).";
        evolutionData.requiresPowerAbility = false;
        // Barrier combines a self buff with a minimum cooldown taken from HighCooldown.
        evolutionData.minCooldown = HighCooldown;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToSelf);
        Reaction.phase = AbilityReaction.Phase.Execute;
        Reaction.SetStringVar("SHEILD");

		CreateNewEvolve("Prepare", udid: "PREPARE", iconName: "Extra/X_WindWalk");
        // Prepare keeps the default createMechanic, so it gets an empty mechanic with no condition
        // or reaction set. Its effect comes from cooldownMod -1, the opposite sign of Diffuse and
        // Piercing.
        evolutionData.description = "Reduces the max cooldown of this ability by 1 turn.";
        evolutionData.requiresPowerAbility = false;
        evolutionData.requiresEnemyTarget = false;
        evolutionData.requiresFriendlyTarget = false;
        evolutionData.minCooldown = HighCooldown;
        evolutionData.cooldownMod = -1;

		CreateNewEvolve("Silence", udid: "SILENCE", iconName: "Extra/X_Solidarity");
        evolutionData.description = "Silence the target's previous ability for 2 turns.";
        evolutionData.requiresEnemyTarget = true;
        evolutionData.requiresPowerAbility = false;
        evolutionData.requiresFriendlyTarget = false;
        evolutionData.minCooldown = HighCooldown;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyPreviousCooldown);
        Reaction.phase = AbilityReaction.Phase.Execute;
        // The second SetVars slot holds 2, matching the two turns in the description.
        Reaction.SetVars(0,2,0);

		CreateNewEvolve("Bleed", udid: "BLEED", iconName: "Extra/X_Bleed");
        evolutionData.description = "Apply Bleed (extra damage when hit) to the target.";
        evolutionData.requiresEnemyTarget = true;
        evolutionData.requiresPowerAbility = false;
        // From Bleed onward, each entry assigns an element explicitly.
        evolutionData.element = Sonny.Element.Physical;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToTarget);
        Reaction.phase = AbilityReaction.Phase.Execute;
        Reaction.SetStringVar("BLEED");

        CreateNewEvolve("Apocalypse", udid: "APOCALYPSE", iconName: "Extra/X_HeavyBurn", createMechanic:false);
        evolutionData.description = "Increases power by 100%, and cooldown by 2 turns.";
        evolutionData.powerFactor = 1.0f;
        // A cooldownMod of 2 matches the description's two extra turns, and powerFactor 1.0
        // matches its 100% power.
        evolutionData.cooldownMod = 2;
        evolutionData.element = Sonny.Element.Fire;

        CreateNewEvolve("Fragile", udid: "FRAGILE", iconName: "Extra/X_Fragile", createMechanic:false);
        evolutionData.description = "Critical strikes deal 100% extra damage.";
        evolutionData.critDamage = 1.0f;
        evolutionData.element = Sonny.Element.Frost;

        CreateNewEvolve("Reactive Armor", udid: "REACTIVEARMOR", iconName: "Extra/X_ReactiveArmor");
        evolutionData.description = "Increases defense by 100% for one turn.";
        evolutionData.requiresPowerAbility = false;
        evolutionData.element = Sonny.Element.Nature;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToSelf);
        Reaction.phase = AbilityReaction.Phase.Execute;
        Reaction.SetStringVar("REACTIVEARMOR");

        CreateNewEvolve("Static Potential", udid: "STATICPOTENTIAL", iconName: "Lightning/SL_Conductivity");
        evolutionData.description = "Gain 50% extra power if you have a Lightning buff.";
        evolutionData.element = Sonny.Element.Lightning;
        // The condition checks for a Lightning-element buff, as the description states. This entry
        // also sets its own element to Lightning.
        Mechanic.condition.SetCheckBuff(Sonny.Element.Lightning, false, 1);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ModifyPower);
        Reaction.phase = AbilityReaction.Phase.PreExecute;
        Reaction.SetVars(0.5f, 0, 0);

        // Dark Torrent shares Haste's icon and buff key but has its own UDID, so entries can share
        // icons and buffs as long as they are told apart by UDID.
        CreateNewEvolve("Dark Torrent", udid: "TORRENT", iconName: "Extra/X_Quickness");
        evolutionData.description = "Gain Haste (increased speed) after using this ability.";
        evolutionData.element = Sonny.Element.Shadow;
        evolutionData.requiresPowerAbility = false;
        Mechanic.condition.SetProcChance(100, 0, 0);
        Reaction = AbilityReaction.GetNew(AbilityReaction.Type.ApplyBuffToSelf);
        Reaction.phase = AbilityReaction.Phase.Execute;
        Reaction.SetStringVar("HASTE");
    }
    
    /// <summary>
    /// Returns a fresh instance on every call, so no two entries share a mechanic and configuring
    /// one entry cannot affect another.
    /// </summary>
    AbilityMechanic CreateMechanic ()
    {
        return new AbilityMechanic();
    }

    /// <summary>
    /// Unspecified udid and iconName fall back to the defaults in the signature. The entry is
    /// appended before its mechanic is attached.
    /// </summary>
    void CreateNewEvolve (string name, string udid = "", string iconName = "Skill0", bool createMechanic = true)
    {
        // Replacing the shared field here ends edits to the previous entry through Mechanic and
        // Reaction.
        evolutionData = new EvolutionData();
        evolutionData.name = name;
        evolutionData.icon = iconName;
        evolutionData.UDID = udid;
        evolutionDataList.Add(evolutionData);

        // When false, mechanic is left as EvolutionData initializes it, and the entry's effect
        // rests on its stat fields.
        if (createMechanic)
        {
            evolutionData.mechanic = CreateMechanic();
        }
    }
    
    /// <summary>
    /// Reads and writes the mechanic of the entry currently held in evolutionData.
    /// </summary>
    AbilityMechanic Mechanic
    {
        get
        { return evolutionData.mechanic; }
        
        set
        { evolutionData.mechanic = value; }
    }
    
    /// <summary>
    /// Reaches through the current entry's mechanic, so it depends on that mechanic existing. That
    /// is why only entries created with a mechanic use it.
    /// </summary>
    AbilityReaction Reaction
    {
        get
        { return evolutionData.mechanic.reaction; }
        
        set
        { evolutionData.mechanic.reaction = value; }
    }
}
