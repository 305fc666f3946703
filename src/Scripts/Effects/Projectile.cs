/*
 * Flies a homing projectile from caster to target. Deploy sets up the position, sounds, clip,
 * color and a trail emitter linked to this object, then registers Run with KJTime. Each Run call
 * steers through RunHoming, moves by velocity and tests for a hit; HitUnit executes the ability
 * once and unlocks the sequence command. OnDeactivate removes both timers and terminates the
 * trail.
 */
using UnityEngine;

public class Projectile : KJCameraSubject
{
	#region Variables (19)

		private KJEmitter emitter;
		private VUnit caster;
		private VUnit target;
		private Vector2 position;
		private float power;
		private Ability ability;
		[SerializeField] private tk2dSprite sprite; 
		[SerializeField] private tk2dSpriteAnimator animator;
		private bool hasHit;
		private float distanceLeft;
		private float speed;
		private float direction;
		private KJSequenceCommand seqCom;
		private const float fire_range = 1.3f;
		private Vector2 difference_vector;
		private Vector2 direction_vector;
		private Vector2 velocity;
		private float angle_velocity;
		private float proxy_move_distance;
	
	#endregion Variables 

	#region Methods (5)

		private void Run()
		{
			speed += 40 * KJTime.DeltaTime;
			if(!hasHit)
			{
				RunHoming();
			}
			// After a hit RunHoming is skipped, so the projectile keeps moving with its last
			// velocity until it is deactivated.
			x += velocity.x;
			y += velocity.y;
			RotationByRadians = direction;
			Project();
			if(!hasHit)
			{
				float delta_x = (target.x - x);
				float delta_y = (target.y - y);
				float distance_squared = delta_x * delta_x + delta_y * delta_y;
				// 4000 is a squared distance, so the hit fires within about 63 units of the
				// target.
				if(distance_squared < 4000)
				{
					HitUnit();
				}
			}
		}
		// Public Methods (1) 

		public void Deploy(VUnit caster, VUnit target, Ability ability, KJSequenceCommand seqCom)
		{
			power = ability.power.Flat;
			this.ability = ability;
			this.seqCom = seqCom;
			x = caster.x;
			y = caster.y;
			position = new Vector2(x, y);
			this.caster = caster;
			this.target = target;
			// The launch heading is randomized by up to 1.3 radians either side of the straight
			// line; homing then curves it back toward the target.
			direction = KJMath.DirectionFromPosition(position, target.V2Position) + Random.Range(-fire_range, fire_range);
			direction_vector = new Vector2();
			ability.SetCritical();
			// A critical or super shot at an enemy plays the critical sound, or the attack sound
			// if there is none, but only when CriSoundChance holds. An ordinary shot at an enemy
			// plays the attack sound, and a shot at an ally is silent.
			if(ability.willCritical || ability.isSuper)
			{
				if(target.unit.team != caster.unit.team && ability.CriSoundChance)
				{
					if(caster.unit.soundCri != UnitData.SoundCriType.None)
					{
						KJCanary.PlaySoundEffect(caster.unit.soundCri.ToString());
					}
					else
					if(caster.unit.soundAtt != UnitData.SoundAttackType.None)
					{
						KJCanary.PlaySoundEffect(caster.unit.soundAtt.ToString());
					}					
				}
			}
			else
			if(target.unit.team != caster.unit.team)
			{
				if(caster.unit.soundAtt != UnitData.SoundAttackType.None)
				{
					KJCanary.PlaySoundEffect(caster.unit.soundAtt.ToString());
				}				
			}

			speed = 20;
			distanceLeft = Vector2.Distance(position, new Vector2(target.x, target.y));
			hasHit = false;
			animator.Play(EffectPool.Singleton.GetProjectileClipName(ability.projectileGraphicType));
			sprite.color = Formula.ElementEffectColor(ability.element, true);
			
			KJEmitterData data = new KJEmitterData();
			// The changes go to a new data object seeded from the pool entry, not to the shared
			// entry in EffectPool.
			data.CopyFrom(EffectPool.Singleton.pr_emitter_dict[ability.projectileGraphicType]);
			data.SetDirection(direction, -1);
			data.SetColor(Formula.ElementEffectColor(ability.element, true), Formula.ElementEffectColor(ability.element, false));
			emitter = KJ2dParticleSystem.Singleton.GetNewEmitter();
			emitter.SetEmitterData(data);
			emitter.SetObjectLink(this);
			emitter.Start();
			KJTime.Add(Run);
			Project();
		}

		private void HitUnit()
		{
			// isLast decides whether the projectile vanishes at once or lingers 0.5 first; the
			// sequence command is unlocked in both cases.
			bool isLast = ability.Execute(target.unit, false, new Vector2(x, y));
			hasHit = true;
			if(isLast)
			{
				Deactivate();
			}
			else
			{
				KJTime.Add(Deactivate, .5f, 0);
			}
			seqCom.Unlock();
		}

		protected override void OnDeactivate()
		{
			KJTime.Remove(Run);
			KJTime.Remove(Deactivate);
			emitter.Terminate();
			base.OnDeactivate ();
		}

		private void RunHoming()
		{
			direction_vector.x = Mathf.Sin(direction);
			direction_vector.y = Mathf.Cos(direction);
			difference_vector.x = target.x - x;
			difference_vector.y = target.y - y;
			difference_vector.Normalize();
			
			// Only cross.z matters, and its sign picks the turn. Example: heading 0 gives (0,1),
			// and a target to the right gives (1,0), so cross.z = -1 and direction increases
			// toward π/2.
			Vector3 cross = Vector3.Cross(direction_vector, difference_vector);
			float dot = Vector3.Dot(direction_vector, difference_vector);
			float angle = Mathf.Acos(dot);
			// Turns by a quarter of the remaining angle per call; for example, 90° off turns π/8
			// now, then smaller steps follow.
			angle_velocity = angle * 0.25f;
			
			// Acos yields NaN when rounding pushes dot just past ±1. angle is zeroed here, and a
			// NaN direction is rolled back below.
			if(float.IsNaN(angle))
			{
				angle = 0;
			}
			
			// Speed multiplier runs from 1 on course down to 0.15 facing away; 90° off gives 0.5 *
			// 0.85 + 0.15 = 0.575.
			float speed_factor = ((1 - angle / Mathf.PI) * 0.85f) + 0.15f;
			float test_direction = direction;
			if(cross.z > 0)
			{
				direction -= angle_velocity;
			}
			else
			{
				direction += angle_velocity;
			}
			if(float.IsNaN(direction))
			{
				direction = test_direction;
			}
			if(emitter != null)
			{
				emitter.SetDirection(direction, 0);
			}				
			
			float delta_x = (target.x - x);
			float delta_y = (target.y - y);
			float distance_squared = delta_x * delta_x + delta_y * delta_y;
			
			proxy_move_distance = speed * speed_factor;
			if(float.IsNaN(distance_squared))
			{
				distance_squared = 80 * 80;
			}

			// Within 80 units the step is scaled by 0.15 + 0.85 * distance / 80; at 40 units away
			// that factor is 0.575.
			if(distance_squared < (80 * 80) && distance_squared > 0)
			{
				float distance = Mathf.Sqrt(distance_squared);
				if(float.IsNaN(distance))
				{
					distance = 0;
				}
				float factor = distance / 80;
				proxy_move_distance *= 0.15f + factor * 0.85f;
			}

			velocity.x = direction_vector.x * proxy_move_distance;
			velocity.y = direction_vector.y * proxy_move_distance;
		}
	
	#endregion Methods 
}
