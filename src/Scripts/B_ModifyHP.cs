// var1: HP lost by the buff's owner (negative heals), var3: HP lost by the other unit; both x caster power, or x the trigger value if xTrigger
public class B_ModifyHP : BuffReaction
{
	public bool xTrigger;

	public override float Scale(float power)
	{
		return xTrigger ? 1 : power;
	}

	public override void Proc(Buff buff, Unit other, float value)
	{
		float s = xTrigger ? value : 1;
		if (buff.finalVar1 != 0)
			buff.target.ModifyHP(buff.finalVar1 * s, buff.element);
		if (buff.finalVar3 != 0 && other != null && other != buff.target)
			other.ModifyHP(buff.finalVar3 * s, buff.element);
	}
}
