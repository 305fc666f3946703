/*
 * Holds the game's balance numbers and formulas as static members, plus per-element color tables
 * and tuning constants. The level-based formulas build on each other: GoldValue and DefenseMod
 * start from StatValue, while ActualMaxXPForLevel and BaseXPGainFor start from BaseMaxXPForLevel.
 * The element color dictionaries are built lazily, because every color getter calls Initialize
 * first and Initialize fills them on its first call only. ElementData is a plain holder of a power
 * and a defense value.
 */
using UnityEngine;
using System.Collections.Generic;
using Sonny;

public class ElementData
{
    public float power;
    public float defense;

    public ElementData()
    {
    }
}

public class Formula
{

#region Variables
    //Colors
    private static Dictionary<Element, Color> mainColorDict;
    private static Dictionary<Element, Color> topColorDict;
    private static Dictionary<Element, Color> botColorDict;
    private static Dictionary<Element, Color> startColorDict;
    private static Dictionary<Element, Color> endColorDict;
#endregion

#region Data 
    public const int FinalZone = 8;
	public const float Training_Drop_chance = 0.3f;							//Between 0 & 1
	public const float TimePerTurn = 1.0f;
	public const float LifePerStat = 7.0f;
	/// <summary>
	/// Grows faster than linearly with level: level 1 gives 1*4+20 = 24, and level 16 gives 16^1.75
	/// = 128, so 128*4+20 = 532.
	/// </summary>
	public static float StatValue(int level){
        return Mathf.Pow(level, 1.75f) * 4.0f + 20.0f;
	}
	public const float PowerFactor = 1.0f;
	public const float SpeedFactor = 0.7f;
    private const float DodgeFactor = 0.025f;
    private const float DodgeOffset = 0.15f;
	private const float ResistFactor = 0.05f;
    public const float BaseCritMod = 0.5f;
    public const float ItemValueFactor = 0.5f;
    public const int ItemMaxUpgradeLevel = 5;

    //Gold
    public const float BaseValueFactor = 0.5f;
	/// <summary>
	/// Half the stat value, rounded to the nearest integer: level 1 gives round(24*0.5) = 12, and
	/// level 16 gives 266.
	/// </summary>
	public static int GoldValue(int level) {
		return Mathf.RoundToInt(StatValue(level) * BaseValueFactor);
	}
	
    //XP
    private const float kMaxXPBase = 1000f;
    private const float kMaxXPFactor = 300f;
    private const float kMaxXPExponent = 1.05f;
    /// <summary>
    /// BaseXPGainFor divides by this value, so sixteen gains at an xpFactor of 1 add up to one
    /// BaseMaxXPForLevel.
    /// </summary>
    private const float kXPEnemiesPerLevel = 4 * 4f;
    private const float kLevelAdjusterConstant = 10f;
    private const float kLevelAdjusterMaxGap = 0.9f;

    /// <summary>
    /// Level 1 needs 1000 + 1^1.05*300 = 1300, and the 1.05 exponent makes each later requirement
    /// grow slightly faster than linearly.
    /// </summary>
    public static float BaseMaxXPForLevel(int level)
    {
        return kMaxXPBase + Mathf.Pow(level, kMaxXPExponent) * kMaxXPFactor;
    }
    /// <summary>
    /// Scales the requirement down for levels below 10 with boost = 1 - (10 - level) * 0.09. Level
    /// 1 gets 0.19 and needs round(1300*0.19) = 247, level 2 needs about 454, and from level 10
    /// upward the boost stays 1, so only rounding is applied.
    /// </summary>
    public static float ActualMaxXPForLevel(int level)
    {
        float value = BaseMaxXPForLevel(level);
        float boost = 1f;
        float gap = kLevelAdjusterConstant - level;
        float diff = kLevelAdjusterMaxGap / kLevelAdjusterConstant;
        if (gap > 0f)
        {
            boost -= gap * diff;
        }

        value = Mathf.Round(value * boost);
        return value;
    }
    /// <summary>
    /// Level 1 gives 1300/16 = 81.25 before it is multiplied by xpFactor, and the result is not
    /// rounded here.
    /// </summary>
    public static float BaseXPGainFor(int unitLevel, float xpFactor)
    {
        float gain = BaseMaxXPForLevel(unitLevel) / kXPEnemiesPerLevel;
        gain *= xpFactor;
        return gain;
    }
    public const float EnemyStatFactor = 1.25f;

    /// <summary>
    /// Turns the relative gap between the defense value and the level's stat value into 20 points
    /// per 100%. At level 1 (stat 24), defense 36 gives +10 points and 0.95^10 ≈ 0.60, while
    /// defense 12 gives -10 points and 1 + 0.05*10 = 1.5.
    /// </summary>
    public static float DefenseMod(float defenseValue, int unitLevel)
    {
        float val = StatValue(unitLevel);
        float diff = (defenseValue - val) / val;
        return CalculateResistValue(diff * 20f);
    }

    /// <summary>
    /// Positive points shrink the result geometrically toward 0 without reaching it, negative
    /// points raise it linearly by ResistFactor per point, and exactly 0 returns 1.
    /// </summary>
    private static float CalculateResistValue(float resistPoint)
    {
        float finalDef = 0.0f;
        if (resistPoint > 0)
        {
            float factorPerPoint = 0.95f;
            finalDef = Mathf.Pow(factorPerPoint, resistPoint);
        }
        else if (resistPoint < 0)
        {
            finalDef = 1.0f + ResistFactor * -resistPoint;
        }
        else
        {
            finalDef = 1.0f;
        }
        return finalDef;
    }

    /// <summary>
    /// Returns 1 until the target is more than 15% faster than the caster, and beyond that each
    /// further 5% of relative speed multiplies the chance by 0.975. Caster 100 against target 140
    /// gives diff 0.40 - 0.15 = 0.25, exponent 5 and 0.975^5 ≈ 0.88.
    /// </summary>
    public static float HitChance(float casterSpeed, float targetSpeed)
	{
        // Clamping to 1 keeps the division below from dividing by zero or by a negative speed.
        if (casterSpeed < 1f)
            casterSpeed = 1f;

        float diff = (targetSpeed - casterSpeed) / casterSpeed - DodgeOffset;

        float hit = 1.0f;
        if (diff > 0f)
        {
            float fact = diff * 20f;
            float factorPerPoint = 0.975f;
            hit = Mathf.Pow(factorPerPoint, fact);
        }
		return hit;
	} 
	
#endregion		

    private static bool hasBeenInit = false;
    /// <summary>
    /// Initializes the static class
    /// </summary>
    public static void Initialize()
    {
        // Repeat calls return at once, so the five dictionaries are built a single time.
        if (hasBeenInit) { return; }
        hasBeenInit = true;

        CreateElementColors();
    }
    /// <summary>
    /// An element outside the six filled in CreateElementColors throws KeyNotFoundException here,
    /// and the same holds for the other color getters.
    /// </summary>
    public static Color ElementMainColor(Element element)
    {
        Initialize();
        return mainColorDict[element];
    }

    public static Color ElementTextColor(Element element, bool top = true)
    {
        Initialize();
        if (top) { return topColorDict[element]; }
        return botColorDict[element];
    }

    public static Color ElementEffectColor(Element element, bool start = true)
    {
        Initialize();
        if (start) { return startColorDict[element]; }
        return endColorDict[element];
    }

    public static Color greenFirstColor = new Color(0.87f, 1f, 0.612f);

    public static Color greenSecoundColor = new Color(0.447f, 1f, 0.726f);

    public static Color redFirstColor = new Color(1f, 0.87f, 0.8f);
    public static Color redSeoundColor = new Color(1f, 0.447f, 0.384f);

    public static Color yellowFirstColor = new Color(1f, 0.96f, 0.63f);
    public static Color yellowSecoundColor = new Color(1f, 0.69f, 0.3f);

    private static Element[] _ElementArray;
    /// <summary>
    /// The array is built on first access and the same instance is returned afterwards, so writing
    /// into it changes what every later caller sees.
    /// </summary>
    public static Element[] ElementArray
    {
        get
        {
            if (_ElementArray == null)
            {
                _ElementArray = new Element[]{
                Element.Physical,
                Element.Fire,
                Element.Frost,
                Element.Nature,
                Element.Lightning,
                Element.Shadow
            };
            }
            return _ElementArray;
        }
    }
    /// <summary>
    /// Fills five tables for the same six elements: main colors serve ElementMainColor, the
    /// top/bottom pair serves ElementTextColor and the start/end pair serves ElementEffectColor.
    /// </summary>
    private static void CreateElementColors()
    {
        mainColorDict = new Dictionary<Element, Color>();
        topColorDict = new Dictionary<Element, Color>();
        botColorDict = new Dictionary<Element, Color>();
        startColorDict = new Dictionary<Element, Color>();
        endColorDict = new Dictionary<Element, Color>();

        mainColorDict.Add(Element.Physical, new Color(1f, 0.26f, 0.26f));
        mainColorDict.Add(Element.Fire, new Color(1f, 0.73f, 0.15f));
        mainColorDict.Add(Element.Frost, new Color(0.38f, 1f, 0.98f));
        mainColorDict.Add(Element.Nature, new Color(0.09f, 0.8f, 0.33f));
        mainColorDict.Add(Element.Lightning, new Color(1f, 0.78f, 0.07f));
        mainColorDict.Add(Element.Shadow, new Color(0.47f, 0.32f, 0.8f));

        topColorDict.Add(Element.Physical, new Color(1f, 0.26f, 0.26f));
        topColorDict.Add(Element.Fire, new Color(1f, 0.73f, 0.15f));
        topColorDict.Add(Element.Frost, new Color(0.38f, 1f, 0.98f));
        topColorDict.Add(Element.Nature, new Color(0.09f, 0.8f, 0.33f));
        topColorDict.Add(Element.Lightning, new Color(1f, 0.97f, 0.74f));
        topColorDict.Add(Element.Shadow, new Color(0.81f, 0.55f, 0.84f));

        botColorDict.Add(Element.Physical, new Color(0.57f, 0.14f, 0.29f));
        botColorDict.Add(Element.Fire, new Color(1f, 0.27f, 0f));
        botColorDict.Add(Element.Frost, new Color(0.02f, 0.51f, 1f));
        botColorDict.Add(Element.Nature, new Color(0.01f, 0.38f, 0.36f));
        botColorDict.Add(Element.Lightning, new Color(1f, 0.78f, 0.07f));
        botColorDict.Add(Element.Shadow, new Color(0.47f, 0.32f, 0.8f));

        startColorDict.Add(Element.Physical, new Color(1f, 0.2f, 0.2f));
        startColorDict.Add(Element.Fire, new Color(1f, 0.6f, 0f));
        startColorDict.Add(Element.Frost, new Color(0.05f, 0.7f, 1f));
        startColorDict.Add(Element.Nature, new Color(0.3f, 0.9f, 0f));
        startColorDict.Add(Element.Lightning, new Color(1f, 0.7f, 0.1f));
        startColorDict.Add(Element.Shadow, new Color(0.7f, 0.3f, 1f));

        endColorDict.Add(Element.Physical, new Color(1f, 0f, 0f, 1f));
        endColorDict.Add(Element.Fire, new Color(1f, 0f, 0f, 1f));
        endColorDict.Add(Element.Frost, new Color(0f, 0.1f, 1f, 1f));
        endColorDict.Add(Element.Nature, new Color(0f, 0.6f, 0.1f, 1f));
        endColorDict.Add(Element.Lightning, new Color(1f, 0.3f, 0f, 1f));
        endColorDict.Add(Element.Shadow, new Color(0.3f, 0f, 1f, 1f));
    }
    public const int kTrainingLevelOffset = 2;

    //BOSS FACTOR
    public const float kBossFactor = 4.5f;
    public const float kMiniBossFactor = 2f;
    public const float EvoPerSecond = 34f;
    //AI
    public const float kAI_KillBonusFactor = 1.35f;
    public const float kAI_HealBonusFactor = 1.5f;
    public const float kAI_CDBonusAdd = 0.2f;
    public const float kAI_RandomMaxFactor = 1f;
    public const float kAI_TargetLockFactor = 0.25f;
    public const float kAI_PlayerTargetFactor = 0.25f;
    public const float kAI_LifeRecipFactor = 1f;
}
