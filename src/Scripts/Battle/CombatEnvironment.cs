/*
 * Applies a zone's sky, middle and ground icons to the matching sprites through KJRender.SetSprite
 * with the "Environment" argument; Deploy does not touch foreSprite.
 */
using UnityEngine;

public class CombatEnvironment : MonoBehaviour
{
	#region Variables (4)

		public tk2dSprite skySprite;
		public tk2dSprite groundSprite;
		public tk2dSprite midSprite;
		public tk2dSprite foreSprite;
	
	#endregion Variables 
	
	#region Methods (1)

		// Public Methods (1) 

		public void Deploy(Zone zone)
		{
			KJRender.SetSprite(skySprite, zone.SkyIcon, "Environment");
			KJRender.SetSprite(midSprite, zone.MidIcon, "Environment");
			KJRender.SetSprite(groundSprite, zone.GroundIcon, "Environment");
		}
	
	#endregion Methods 
}
