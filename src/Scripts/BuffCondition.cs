/// <summary>
/// Events a buff's condition can name; Null is the zero value.
/// </summary>
public class BuffCondition
{
	public enum Type { Null, OnTurnStart, OnTurnEnd, OnGetHit, OnGetHitMelee, OnAttackHit, OnAttackMiss, OnHitMiss, OnSwing, OnSwingAttack, OnSwingMelee, OnCastHeal, OnGetHeal, OnCrit, OnKill, OnDie }
}
