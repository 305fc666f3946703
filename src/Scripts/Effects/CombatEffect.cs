/*
 * Plays a one-off combat hit effect: Deploy moves it to a position, plays an element-specific
 * clip, projects it and fires a 50-particle spark burst in the element's colors. The animator's
 * completion callback then deactivates it.
 */
using UnityEngine;
using Sonny;

public class CombatEffect : KJCameraSubject
{
	#region Members (2)

		// Protected Members (1) 

		protected override void SetColor(){ }
	
		// Private Members (1) 

		private void OnEnd()
		{
			Deactivate();
		}
	
	#endregion Members 

	#region Variables (2)

		[SerializeField] private tk2dSpriteAnimator animator;
		[SerializeField] private tk2dSprite sprite;
	
	#endregion Variables 

	#region Constructors (1)

		public CombatEffect()
		{
			autoProject = true;
		}

	#endregion Constructors 

	#region Methods (2)

		// Public Methods (1) 

		public void Deploy(string animation, Vector2 position, Element element, bool critical = false)
		{
			x = position.x;
			y = position.y;
			// Assigned with = rather than +=, so a reused effect keeps a single completion
			// handler.
			animator.AnimationCompleted = OnAnimationComplete;
			// The clip name is the animation name, an underscore, then the element's enum name.
			string name = animation + "_" + element.ToString();
			animator.Play(name);
            // Fist and Guard clips keep a fixed orientation; every other clip gets a random
            // rotation anywhere in a full turn.
            if (animation == "Fist" || animation == "Guard")
            {
                RotationByRadians = 0;
            }
            else
            {
                RotationByRadians = Random.value * Mathf.PI * 2;
            }
            Scale = 1.5f;
			Project();

			KJEmitterData data = new KJEmitterData();
			data.SetPower(500, 2000);
			data.SetDecay(.3f, 1);
			data.SetDirection(0, Mathf.PI * 2);
			data.SetDecceleration(.7f, .95f);
			data.SetGraphic(KJParticleGraphic.Type.Spark);
			data.SetSize(1f, 0);
			data.SetColor(Formula.ElementEffectColor(element, true), Formula.ElementEffectColor(element, false));
			KJEmitter emitter = KJ2dParticleSystem.Singleton.GetNewEmitter();
			emitter.SetEmitterData(data);
			emitter.position = Position;
			emitter.Explode(50);
		}
		
		// Private Methods (1) 

		private void OnAnimationComplete(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
		{
			Deactivate();
		}
	
	#endregion Methods 
}
