// Focus change of the owner (var1) and of the other unit (var3) per trigger
public class B_ModifyFocus : BuffReaction
{
	public override void Proc(Buff buff, Unit other, float value)
	{
		if (buff.finalVar1 != 0)
			buff.target.ModifyFocus(buff.finalVar1);
		if (buff.finalVar3 != 0 && other != null && other != buff.target)
			other.ModifyFocus(buff.finalVar3);
	}
}
