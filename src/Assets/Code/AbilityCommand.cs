/*
 * Wraps one ability use on one target as a sequence step; Execute passes the ability, the target
 * and this command to the stored callback, or does nothing when no callback was given.
 */
using UnityEngine;


public class AbilityCommand : KJSequenceCommand
{
  public delegate void AbilityDelegate( Ability ability, Unit targetUnit, KJSequenceCommand seqCom );

  public Unit target;
  public Ability ability;
  AbilityDelegate onAbilityExecute;

  public AbilityCommand( Ability ability, Unit target, AbilityDelegate onAbilityExecute ) : base( null )
  {
    this.ability = ability;
    this.target = target;
    this.onAbilityExecute = onAbilityExecute;
  }

  public override void Execute ()
  {
    if( onAbilityExecute != null )
      onAbilityExecute.Invoke( ability, target, this );
  }
}
