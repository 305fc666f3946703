/*
 * Creates and registers the buffs of this set when the base constructor runs Initialize. Each New
 * call makes a BuffData, registers it under its udid and leaves it in the inherited buff field.
 * The rest of that line, directly or through HP, HPx, Stat, Focus and Chance, then fills that same
 * buff, so nothing may be set before its New. A buff holds one reaction, so a second reaction
 * helper on a line would replace the first. BuffGrid.Apply adds the stat fields to a unit, and
 * BuffGrid.ExecuteMechanic runs the reactions when their condition comes up.
 */
using C = BuffCondition.Type;
using E = Sonny.Element;

// Buffs named by the ability, item and evolution data beside the two other sets: passives (no charges, no turn limit) and timed buffs
public class PositiveBuffSet : CoreBuffSet
{
	protected override void Initialize()
	{
		// This must precede the first New: New always passes Neutral, and NewBuff replaces Neutral
		// with this value, so every buff below is Positive unless its line sets polarity
		// afterwards.
		defPolarity = BuffData.Polarity.Positive;

		// The two integers after the condition become maxCharges and maxDuration. BuffGrid spends
		// charges only when maxCharges > 0 and counts turns down only when maxDuration > 0, so a 0
		// switches that limit off.
		New("Haste", "HASTE", "Extra/X_Quickness", E.Lightning, C.OnTurnEnd, 2, 2, "@kSpeed increased by 30%"); buff.speedMod = 0.3f;
		New("Quickness", "Quickness", "Lightning/SL_Energize", E.Lightning, C.OnTurnEnd, 2, 2, "@kSpeed increased by 75%"); buff.speedMod = 0.75f;
		New("Empower", "POWERUP", "Extra/X_PowerUp", E.Lightning, C.OnTurnEnd, 1, 1, "@kPower increased by 50%"); buff.powerMod = 0.5f;
		New("Lucky", "LUCKY", "Extra/X_Lucky", E.Frost, C.OnSwingAttack, 1, 2, "@kCritChance increased by 50% for the next attack"); buff.critMod = 0.5f;
		New("Stone Form", "STONEFORM", "Nature/SN_Stoneform", E.Nature, C.OnTurnEnd, 2, 2, "@kPower and @kDefense increased by 50%"); buff.powerMod = 0.5f; buff.defenseMod = 0.5f;
		New("Titan Blood", "TITANBLOOD", "Nature/SN_TitanBlood", E.Nature, C.OnTurnEnd, 2, 2, "@kPower and @kDefense increased by 30%"); buff.powerMod = 0.3f; buff.defenseMod = 0.3f;
		New("Resonance", "RESONANCE", "Extra/X_Resonance", E.Physical, C.OnTurnEnd, 2, 2, "@kPower and @kSpeed increased by 25%"); buff.powerMod = 0.25f; buff.speedMod = 0.25f;
		New("Wild Instinct", "WildInstict", "Extra/X_Blessing", E.Nature, C.OnTurnEnd, 2, 2, "@kCritChance increased by 30% and @kSpeed by 20%"); buff.critMod = 0.3f; buff.speedMod = 0.2f;
		New("Dark Blessing", "BLESSING", "Extra/X_Blessing", E.Shadow, C.OnTurnEnd, 3, 3, "@kPower increased by 100%"); buff.powerMod = 1f;
		// A negative damageTakenMod goes to the unit's damageTakeReduction with its sign flipped:
		// BuffGrid.Apply adds 0.3 there when the buff is added and takes it back on removal.
		New("Undead", "UNDEAD", "Lightning/SL_PhaseBlade", E.Lightning, C.OnTurnEnd, 3, 3, "@kPower increased by 50% and damage taken reduced by 30%"); buff.powerMod = 0.5f; buff.damageTakenMod = -0.3f;
		New("Blend", "BLEND", "Shadow/SS_Blend", E.Shadow, C.OnTurnEnd, 2, 2, "@kSpeed increased by 60%, making this unit hard to hit"); buff.speedMod = 0.6f;
		New("Shadow Shift", "SHADOWSHIFT", "Extra/X_ShadowShift", E.Shadow, C.OnTurnEnd, 2, 2, "Damage taken reduced by 50% and @kSpeed increased by 30%"); buff.damageTakenMod = -0.5f; buff.speedMod = 0.3f;
		New("Hydrogen Shell", "HYDROGEN", "Extra/X_HydroShield", E.Frost, C.OnTurnEnd, 3, 3, "Damage taken reduced by 50%"); buff.damageTakenMod = -0.5f;
		New("Hydro Shield", "HYDROSHIELD", "Extra/X_HydroShield", E.Frost, C.OnGetHit, 3, 3, "Damage taken reduced by 40% for the next 3 hits"); buff.damageTakenMod = -0.4f;
		New("Barrier", "SHEILD", "Extra/X_ForceShield", E.Physical, C.OnGetHit, 1, 1, "Blocks the damage of the next hit"); buff.damageTakenMod = -1f;
		New("Reactive Armor", "REACTIVEARMOR", "Extra/X_ReactiveArmor", E.Physical, C.OnTurnEnd, 1, 1, "@kDefense increased by 100%"); buff.defenseMod = 1f;
		New("Divine Charge", "DIVINECHARGE", "Extra/X_DivineCharge", E.Lightning, C.OnAttackHit, 1, 3, "@kPower increased by 100% for the next attack"); buff.powerMod = 1f;
		// In the HP lines the first value is negative where the text heals this unit (here -0.4)
		// and positive where it hurts it (Voodoo Hex 0.4, Unstable Core 0.3). The second value is
		// set on lines whose text damages another unit.
		New("Regenerate", "REGEN", "Physical/PS_Regeneration", E.Nature, C.OnTurnStart, 3, 3, "Recover @Healing each turn"); HP(-0.4f, 0);
		New("Rejuvenation", "Rejuvenation", "Nature/SN_Synthesis", E.Nature, C.OnTurnStart, 3, 3, "Recover @Healing each turn"); HP(-0.6f, 0);
		New("Blaze Aura", "BLAZEAURA", "Fire/SF_BlazeAura", E.Fire, C.OnGetHitMelee, 0, 1, "Deal @FinalVar3 damage to enemies that use a melee ability on this unit"); HP(0, 0.5f);
		// Through HPx, the -3 goes with the 300% of the text, and the reaction's xTrigger is set.
		New("Hunger Mark", "SATANIC", "Physical/PS_Bloodbath", E.Physical, C.OnAttackHit, 1, 2, "The next attack heals for 300% of its damage"); HPx(-3f, 0);
		// Setting polarity here, after New, is what makes this buff Negative; if it were set
		// before New, NewBuff would overwrite it. BuffGrid's Dispel and BuffsOfElementCount filter
		// on this value.
		New("Voodoo Hex", "BlackMagic", "Shadow/SS_Curse", E.Shadow, C.OnTurnEnd, 3, 3, "@kPower reduced by 20% and take @FinalVar1 damage each turn"); buff.polarity = BuffData.Polarity.Negative; buff.powerMod = -0.2f; HP(0.4f, 0);
		New("Death Mark", "DEATHMARK", "Shadow/SS_Curse", E.Shadow, C.OnTurnEnd, 2, 2, "Damage taken increased by 50%"); buff.polarity = BuffData.Polarity.Negative; buff.damageTakenMod = 0.5f; buff.ai_attack_in = 2f;
		// stun makes BuffGrid.IsStunned true while the buff is in buffList, and AddBuff may refuse
		// the buff on the unit's stunResist roll. With OnGetHit and one charge, a hit that procs
		// it can take it off.
		New("Dreaming", "Dreaming", "Shadow/SS_Nightmare", E.Shadow, C.OnGetHit, 1, 2, "Asleep and unable to act until hit"); buff.polarity = BuffData.Polarity.Negative; buff.stun = true;

		// From here on, charges and turns are 0. The third HP value is the per-level part of the
		// first (-0.03 alongside -0.3) and goes to SetVarsPerLevel.
		New("Synthesis", "SYNTHESIS", "Nature/SN_Synthesis", E.Nature, C.OnTurnStart, 0, 0, "Recover @Healing at the start of each turn"); HP(-0.3f, 0, -0.03f);
		// Chance gives a 0.2 base proc chance and puts 0.03 in procChance_pLvl. BuffGrid rolls the
		// chance only when procChance is below 1.
		New("Harmony", "HARMONY", "Nature/SN_Harmony", E.Nature, C.OnGetHit, 0, 0, "When hit, @ProcChance chance to recover @Healing"); HP(-0.5f, 0); Chance(0.2f, 0.03f);
		// C.Null lines set no reaction, so they act only through the stat fields, which
		// BuffGrid.Apply adds when the buff is added and takes off when it is removed. The _pLvl
		// fields hold the per-level part.
		New("Survival", "SURVIVAL", "Nature/SN_Survival", E.Nature, C.Null, 0, 0, "Healing received increased by @HealTakenMod"); buff.healTakenMod = 0.2f; buff.healTakenMod_pLvl = 0.05f;
		New("Endurance", "ENDURANCE", "Frost/SI_Endurance", E.Frost, C.Null, 0, 0, "@kDefense increased by @DefenseMod"); buff.defenseMod = 0.2f; buff.defenseMod_pLvl = 0.04f;
		// Focus uses two slots. The first takes Frostbite's 0.1 (0.02 per level), where the text
		// gains focus for this unit. The third takes Fragment's -0.25 (-0.05 per level), where the
		// text depletes the target's focus.
		New("Frostbite", "FROSTBITE", "Frost/SI_Frostbite", E.Frost, C.OnGetHit, 0, 0, "Gain @Pct1 @kFocus each time this unit is hit"); Focus(0.1f, 0, 0.02f, 0);
		New("Fragment", "FRAGMENT", "Frost/SI_Fragment", E.Frost, C.OnCrit, 0, 0, "Critical strikes deplete the target's @kFocus by @Pct3"); Focus(0, -0.25f, 0, -0.05f);
		New("Conductivity", "CONDUCTIVITY", "Lightning/SL_Conductivity", E.Lightning, C.OnAttackHit, 0, 0, "Attacks have a @ProcChance chance to deal @FinalVar3 extra damage"); HP(0, 0.5f); Chance(0.2f, 0.03f);
		New("Supercharge", "SUPERCHARGE", "Lightning/SL_Supercharge", E.Lightning, C.Null, 0, 0, "@kPower increased by @PowerMod"); buff.powerMod = 0.1f; buff.powerMod_pLvl = 0.02f;
		New("Force Field", "FORCEFIELD", "Lightning/SL_Forcefield", E.Lightning, C.OnGetHit, 0, 0, "When hit, @ProcChance chance to recover the damage taken"); HPx(-1f, 0); Chance(0.15f, 0.03f);
		// BuffGrid.Apply adds critDamageMod, 0.25 here, to the Flat part of critDamageMod on every
		// ability of the unit.
		New("Annihilation", "ANNIHILATION", "Fire/SF_Annihilation", E.Fire, C.Null, 0, 0, "Critical strikes deal @CritDamageMod extra damage"); buff.critDamageMod = 0.25f; buff.critDamageMod_pLvl = 0.05f;
		New("Heat Distortion", "HEATDISTORTION", "Fire/SF_HeatDistortion", E.Fire, C.OnGetHit, 0, 0, "When hit, @ProcChance chance to deplete the attacker's @kFocus by 30%"); Focus(0, -0.3f); Chance(0.2f, 0.03f);
		New("Phoenix Soul", "PHOENIXSOUL", "Fire/SF_PhoenixSoul", E.Fire, C.OnKill, 0, 0, "Recover @Healing each time this unit kills an enemy"); HP(-1.5f, 0, -0.15f);

		// Stat puts power, defense and speed into a ModifyStat reaction: 0.08 each for power and
		// defense and 0 for speed, run on each OnTurnStart.
		New("Consolidate", "ACCUMULATION", "Extra/X_Accumulation", E.Lightning, C.OnTurnStart, 0, 0, "@kPower and @kDefense increase by 8% at the start of each turn"); Stat(0.08f, 0.08f, 0);
		New("Divine Wind", "Spirit of the Wind", "Lightning/SL_Supercharge", E.Lightning, C.OnTurnStart, 0, 0, "@kPower increases by 10% at the start of each turn"); Stat(0.1f, 0, 0);
		New("Power Pulse", "Power_Pulse", "Lightning/SL_Supercharge", E.Lightning, C.OnSwingAttack, 0, 0, "Each attack increases @kPower by 10%"); Stat(0.1f, 0, 0);
		// A positive damageTakenMod goes to damageTakeIncrease in BuffGrid.Apply, the opposite
		// branch from the reductions above.
		New("Fragile", "FRAGILE", "Extra/X_Fragile", E.Physical, C.OnSwingAttack, 0, 0, "Takes 50% extra damage, but each attack increases its @kPower by 100%"); buff.damageTakenMod = 0.5f; Stat(1f, 0, 0);
		New("Blood Hunger", "BLOODHUNGER", "Extra/X_ShadowJustice", E.Physical, C.OnAttackHit, 0, 0, "Attacks restore 30% of the damage dealt as HP"); HPx(-0.3f, 0);
		New("Black Mirror", "DARKREFLECT", "Shadow/SS_Reflect", E.Shadow, C.OnGetHit, 0, 0, "Reflect 30% of the damage taken back to the attacker"); HPx(0, 0.3f);
		New("Counter", "COUNTER", "Extra/X_Counter", E.Physical, C.OnGetHitMelee, 0, 0, "Strike back for @FinalVar3 damage when hit by a melee ability"); HP(0, 1f);
		New("Decay", "Rotten", "Shadow/SS_DarkPact", E.Shadow, C.OnGetHitMelee, 0, 0, "Deal @FinalVar3 damage to enemies that use a melee ability on this unit"); HP(0, 0.4f);
		New("Expose", "EXPOSE", "Physical/PS_Expose", E.Physical, C.OnAttackHit, 0, 0, "Attacks have a @ProcChance chance to expose the target, dealing @FinalVar3 extra @Element damage"); HP(0, 0.3f); Chance(0.3f, 0.03f);
		New("Blast Bomb", "BLASTBOME", "Nature/SN_Synthesis", E.Nature, C.OnDie, 0, 0, "When this unit dies, it deals @FinalVar3 damage to its killer"); HP(0, 2f);
		New("Phantom's Revenge", "SHADOWJUSTICE", "Extra/X_ShadowJustice", E.Shadow, C.OnDie, 0, 0, "When this unit dies, it destroys its killer"); HP(0, 99f);
		New("Essence Lapse", "OVERACTING", "Extra/X_Overacting", E.Shadow, C.OnGetHit, 0, 0, "Takes @FinalVar1 extra damage each time it is hit"); HP(0.35f, 0);
		New("Unstable Core", "SOULBURN", "Extra/X_Soulburn", E.Fire, C.OnTurnEnd, 0, 0, "@kPower increased by 50%, but takes @FinalVar1 damage each turn"); buff.powerMod = 0.5f; HP(0.3f, 0);
		New("Outlast", "Outlast", "Shadow/SS_ShadowWaltz", E.Shadow, C.OnTurnEnd, 0, 0, "Recover @Healing at the end of each turn"); HP(-0.4f, 0);
		New("Emblem of Healing", "EMBLEMOFHEAL", "Extra/X_EmblemOfHealing", E.Nature, C.OnTurnStart, 0, 0, "Recover @Healing at the start of each turn"); HP(-0.5f, 0);
		New("Healing Mana", "HOLYGARDIAN", "Physical/PS_Bloodbath", E.Frost, C.OnCastHeal, 0, 0, "Each heal restores 50% of this unit's @kFocus"); Focus(0.5f, 0);
		New("Intimidate", "Hangman", "Shadow/SS_Curse", E.Shadow, C.OnAttackHit, 0, 0, "Each hit depletes the target's @kFocus by 25%"); Focus(0, -0.25f);
		New("Emblem of Power", "EMBLEMOFPOWER", "Extra/X_EmblemOfPower", E.Physical, C.Null, 0, 0, "@kPower increased by 30%"); buff.powerMod = 0.3f;
		New("Emblem of Defense", "EMBLEMOFDEFENSE", "Extra/X_EmblemOfDefense", E.Physical, C.Null, 0, 0, "@kDefense increased by 50%"); buff.defenseMod = 0.5f;
		New("Bastion DNA", "Mountain", "Extra/X_Mountain", E.Physical, C.Null, 0, 0, "@kDefense increased by 100%"); buff.defenseMod = 1f;
		New("Frenzy DNA", "Frenzy", "Extra/X_Frenzy", E.Physical, C.Null, 0, 0, "@kPower and @kSpeed increased by 25%"); buff.powerMod = 0.25f; buff.speedMod = 0.25f;
		New("Unification", "SOLIDARITY", "Shadow/X_Solidarity", E.Shadow, C.Null, 0, 0, "@kPower and @kDefense increased by 30%"); buff.powerMod = 0.3f; buff.defenseMod = 0.3f;
		// Negative stat mods are added as they are, so BuffGrid.Apply lowers Speed.Mod by 0.25
		// here.
		New("Stone", "Stone", "Shadow/SS_DarkPact", E.Physical, C.Null, 0, 0, "@kDefense increased by 75% and @kSpeed reduced by 25%"); buff.defenseMod = 0.75f; buff.speedMod = -0.25f;
		New("Chroma Screen", "CHROMASCREEN", "Shadow/SS_ChromaShell", E.Shadow, C.Null, 0, 0, "Damage taken reduced by 25%"); buff.damageTakenMod = -0.25f;
		New("Vantage Point", "VANTAGE", "Physical/PS_Execute", E.Physical, C.Null, 0, 0, "@kCritChance increased by 20%"); buff.critMod = 0.2f;
	}

	void New(string name, string udid, string icon, E element, C condition, int charges, int turns, string description)
	{
		NewBuff(name, udid, icon, "", element, BuffData.Polarity.Neutral);
		buff.condition = condition;
		buff.description = description;
		SetMaxChargesAndMaxDuration(charges, turns);
	}

	/// <summary>
	/// The reaction is kept in modHP so that HPx can mark it. The middle variable, and the
	/// per-level values of the second and third slots, are always 0.
	/// </summary>
	void HP(float v1, float v3, float v1PerLevel = 0)
	{
		modHP = (B_ModifyHP)BuffReaction.GetNew(BuffReaction.Type.ModifyHP);
		modHP.SetVars(v1, 0, v3);
		modHP.SetVarsPerLevel(v1PerLevel, 0, 0);
		buff.reaction = modHP;
	}

	// HP change as a fraction of the triggering hit instead of power
	void HPx(float v1, float v3)
	{
		// HP must run first: it replaces modHP with this buff's new reaction, which is the one
		// xTrigger is then set on.
		HP(v1, v3);
		modHP.xTrigger = true;
	}

	void Stat(float power, float defense, float speed)
	{
		modStat = (B_ModifyStat)BuffReaction.GetNew(BuffReaction.Type.ModifyStat);
		modStat.SetVars(power, defense, speed);
		buff.reaction = modStat;
	}

	void Focus(float v1, float v3, float v1PerLevel = 0, float v3PerLevel = 0)
	{
		buff.reaction = BuffReaction.GetNew(BuffReaction.Type.ModifyFocus);
		buff.reaction.SetVars(v1, 0, v3);
		buff.reaction.SetVarsPerLevel(v1PerLevel, 0, v3PerLevel);
	}

	/// <summary>
	/// BuffGrid.ExecuteMechanic never rolls a chance of 1 or more. Lines without Chance keep
	/// whatever procChance BuffData starts with.
	/// </summary>
	void Chance(float chance, float perLevel)
	{
		buff.procChance = chance;
		buff.procChance_pLvl = perLevel;
	}
}
