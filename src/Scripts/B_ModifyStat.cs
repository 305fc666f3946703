// Permanent fractional gain of the owner's power (var1), defense (var2) and speed (var3) per trigger
public class B_ModifyStat : BuffReaction
{
	public override void Proc(Buff buff, Unit other, float value)
	{
		Unit u = buff.target;
		if (Var(0, buff.level) != 0)
			u.ModifyPower(Var(0, buff.level), buff.element);
		if (Var(1, buff.level) != 0)
			u.ModifyDefense(Var(1, buff.level), buff.element);
		if (Var(2, buff.level) != 0)
			u.ModifySpeed(Var(2, buff.level), buff.element);
	}
}
