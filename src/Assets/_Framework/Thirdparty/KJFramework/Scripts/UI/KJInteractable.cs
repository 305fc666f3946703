/*
 * Combines the component's enabled flag with KJInput's popup-aware check to gate interaction.
 */
using UnityEngine;

public class KJInteractable : MonoBehaviour
{
	public bool isPopUp;

	public bool CanInteract { get { return enabled && KJInput.CanInteract(isPopUp); } }
}
