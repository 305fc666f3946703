/// <summary>
/// Builds buff definitions: the constructor runs the overridable Initialize. In Initialize a
/// subclass calls NewBuff, which starts a BuffData and registers it in BuffPool's dictionary by
/// udid, replacing any earlier entry with that udid. The setters then fill that current buff. A
/// Neutral polarity argument takes defPolarity instead.
/// </summary>
public class CoreBuffSet
{
	protected BuffData buff;
	protected BuffData.Polarity defPolarity;
	protected B_ModifyHP modHP;
	protected B_ModifyStat modStat;

	public CoreBuffSet()
	{
		Initialize();
	}

	protected virtual void Initialize()
	{
	}

	protected void NewBuff(string name, string udid, string icon, string iconDir, Sonny.Element element, BuffData.Polarity polarity)
	{
		buff = new BuffData();
		buff.name = name;
		buff.UDID = udid;
		buff.icon = icon;
		buff.element = element;
		buff.polarity = polarity != BuffData.Polarity.Neutral ? polarity : defPolarity;
		KJSingleton<BuffPool>.Singleton.buffDataDict[udid] = buff;
	}

	protected void SetMaxChargesAndMaxDuration(int maxCharges, int maxDuration)
	{
		buff.maxCharges = maxCharges;
		buff.maxDuration = maxDuration;
	}

	protected void SetDamageAndHealTaken(float healTaken, float damageTaken)
	{
		buff.healTakenMod = healTaken;
		buff.damageTakenMod = damageTaken;
	}
}
