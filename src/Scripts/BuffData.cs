/// <summary>
/// Template of a buff: polarity, trigger condition, reaction, limits, weights and stat modifiers.
/// Each field ending in _pLvl is per-level growth, which the Buff constructor multiplies by level
/// minus one and adds to the field of the same base name.
/// </summary>
public class BuffData : CoreData
{
	public enum Polarity { Negative = -1, Neutral, Positive }

	public string abilityDesc;
	public Polarity polarity;
	public BuffCondition.Type condition;
	public BuffReaction reaction;
	public EffectPool.BuffEffectType effectType;
	public bool overrideElement, stun, ignoreWastedTurn;
	// charges: triggers of the condition before removal; duration: owner's turns; 0 = no limit
	public int maxCharges, maxDuration;
	public float ai_attack_in, ai_melee_out, procChance = 1;
	public float powerMod, defenseMod, speedMod, hitMod, critMod, critDamageMod, damageTakenMod, healTakenMod, elementDefense;
	public float procChance_pLvl, powerMod_pLvl, defenseMod_pLvl, speedMod_pLvl, hitMod_pLvl, critMod_pLvl, critDamageMod_pLvl, damageTakenMod_pLvl, healTakenMod_pLvl;
}
