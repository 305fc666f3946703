/*
 * A Unity component whose Start and Update callbacks are empty.
 */
using UnityEngine;

public class UnitTrail : MonoBehaviour
{
	#region Methods (2)

		// Private Methods (2) 

		private void Start()
		{
		}
	
		private void Update()
		{
		}
	
	#endregion Methods 
}
