/*
 * Shows a fading afterimage of a unit. Deploy places it, sets its sprite, element color and a 0.8
 * scale, resets progress and starts a timer on Run. Each Run call lowers progress by 0.1, sets
 * alpha to progress × 0.35, and deactivates the particle once progress reaches zero.
 */
using UnityEngine;
using Sonny;

public class UnitTrailParticle : KJCameraSubject
{
	#region Variables (4)

		[SerializeField] private tk2dSprite sprite;
		private Color color = new Color();
		private const float startAlpha = .35f; 
		private float progress = 1;
	
	#endregion Variables 
	
	#region Methods (2)

		// Public Methods (1) 

		public void Deploy(float x, float y, string icon, bool isFlipped, Element element)
		{
			this.x = x;
			this.y = y;
			this.isFlipped = isFlipped;
			color = Formula.ElementEffectColor(element, true);
			KJRender.SetSprite(sprite, icon, "Unit");
			Scale = .8f;
			progress = 1;
			AddTimer(Run, 0, 0);
			Project();
		}
		// Private Methods (1) 

		private void Run()
		{
			progress -= .1f;
			color.a = progress * startAlpha;
			sprite.color = color;
			if(progress <= 0)
			{
				Deactivate();
			}
		}
	
	#endregion Methods 
}
