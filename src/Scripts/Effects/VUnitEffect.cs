/*
 * Drives a unit's status visuals. SetEffect acts only when the buff type or stun flag changes,
 * swapping the tint timer and body emitter or the stun emitter. Tint timers are registered against
 * this gameObject, so KJTime.RemoveFromObject clears them, including a running hit flash. FlashHit
 * pauses the glow through effect_pause, and OnFlashDone resumes it.
 */
using UnityEngine;
using Sonny;

public class VUnitEffect : MonoBehaviour
{
	#region Variables (13)

		[SerializeField] private tk2dSprite sprite;
		[SerializeField] private VUnit vUnit;
		private KJEmitter stun_emitter;
		private KJEmitter body_emitter;
		private EffectPool.BuffEffectType effectType;
		private BuffEffectData effect_data;
		private bool stun;
		private bool effect_pause;
		private Color hit_color = new Color(.7f, .5f, .2f, 1);

		private bool glow_up = true;
		/// <summary>
		/// Glow step per RunGlow call: 0.025 takes 40 calls to rise from 0 to 1 and 40 to fall
		/// back.
		/// </summary>
		private const float k_GLOW_SPEED = 0.025f;
		private Color current_color = Color.black;
		private float glow_factor = 1;
	
	#endregion Variables 

	#region Methods (12)

		private void FlashOn()
		{
			if(!effect_pause)
			{
				vUnit.Color = effect_data.end_color;
			}
		}
	
		private void FlashOff()
		{
			if(!effect_pause)
			{
				vUnit.Color = effect_data.start_color;
			}
		}
		// Public Methods (3) 

		public void FlashHit(Color effect_color)
		{
			if(vUnit.unit.isAlive)
			{
				hit_color = effect_color;
				effect_pause = true;
				// FlashOn, FlashOff and RunGlow leave the color alone while effect_pause is set,
				// so they don't overwrite the hit flash.
				KJTime.Flash(KJTime.TimeSpaceType.Game, FlashHitOn, FlashHitOff, gameObject, .1f, 3, OnFlashDone);
			}
		}		
		
		public void Reset()
		{
		}
	
		public void SetEffect(EffectPool.BuffEffectType effectType, bool stun = false)
		{
			if(this.effectType != effectType)
			{
				// The type is recorded even when the unit is dead, so a later call with the same
				// type does nothing.
				this.effectType = effectType;
				if(effectType == EffectPool.BuffEffectType.None)
				{
					// None clears every timer on this object and resets the tint to black before
					// stopping the body emitter.
					KJTime.RemoveFromObject(gameObject);
					vUnit.Color = Color.black;
					if(body_emitter != null)
					{
						body_emitter.Terminate();
						body_emitter = null;
					}
				}
				else
				{	
					if(vUnit.unit.isAlive)
					{
						SetForEffect(effectType);
					}
				}
			}
			if(this.stun != stun)
			{
				this.stun = stun;
				if(stun)
				{
					DeployStunEmitter();
				}
				else
				{
					if(stun_emitter != null)
					{
						stun_emitter.Terminate();
						stun_emitter = null;
					}
				}
			}
		}
		
		// Private Methods (7) 

		private void DeployStunEmitter()
		{
			stun_emitter = KJ2dParticleSystem.Singleton.GetNewEmitter();
			KJEmitterData data = new KJEmitterData();
			data.SetOrbit(3, 6, .5f);
			data.SetRadius(30);
			data.SetSize(1.5f, 0);
			data.SetDecay(.2f, .5f);
			data.SetColor(new Color(.2f, .5f, 1, 1), new Color(0, 0, 1, 1));
			stun_emitter.SetEmitterData(data);
			stun_emitter.SetObjectLink(vUnit);
			// The stun orbit sits 120 units above the unit's y offset, with the x offset mirrored
			// by the unit's dir.
			stun_emitter.offset = new Vector3(vUnit.xUnitOffset * vUnit.dir, 120 + vUnit.yUnitOffset);
			stun_emitter.Start();
		}

		private void FlashHitOff()
		{
			vUnit.Color =  Color.black;
		}
	
		private void FlashHitOn()
		{
			vUnit.Color = hit_color;
		}

		private void OnFlashDone()
		{
			effect_pause = false;
			glow_up = true;
			// Restarting at 0 and rising makes the glow resume from start_color after a hit flash.
			glow_factor = 0;
		}

		private void SetForEffect(EffectPool.BuffEffectType effectType)
		{
			effect_data = EffectPool.Singleton.effect_dict[effectType];
			KJTime.RemoveFromObject(gameObject);
			effect_pause = false;
			if(effect_data.animate_type == BuffEffectData.AnimateType.Glow)
			{
				KJTime.Add(KJTime.TimeSpaceType.Game, RunGlow, gameObject, 0, 0);
			}
			else
			{
				KJTime.Flash(KJTime.TimeSpaceType.Game, FlashOn, FlashOff, gameObject, .15f, 0);
			}
			KJEmitterData data = EffectPool.Singleton.GetEmitter(effectType);
			if(data != null)
			{
				// An existing body emitter is reused and given the new data rather than replaced.
				if(body_emitter == null)
				{
					body_emitter = KJ2dParticleSystem.Singleton.GetNewEmitter();
				}
				body_emitter.SetEmitterData(data);
				body_emitter.SetObjectLink(vUnit);
				body_emitter.offset = Vector3.zero;
				body_emitter.Start();
			}
			else
			{
				if(body_emitter != null)
				{
					body_emitter.Terminate();
					body_emitter = null;
				}
			}
		}

		private void Start()
		{
		}
	
		private void RunGlow()
		{
			if(!effect_pause)
			{
				if(glow_up)
				{
					glow_factor += k_GLOW_SPEED;
					if(glow_factor >= 1)
					{
						glow_up = false;	
					}
				}
				else
				{
					glow_factor -= k_GLOW_SPEED;
					if(glow_factor <= 0)
					{
						glow_up = true;	
					}
				}
				// Color.Lerp clamps its factor, so a turning step that lands just past 0 or 1
				// still yields the start or end color.
				current_color = Color.Lerp(effect_data.start_color, effect_data.end_color, glow_factor);
				vUnit.Color = current_color;
			}
		}
	
	#endregion Methods 
}
