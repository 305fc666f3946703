/*
 * Links a KJMenuButton and exposes its GameObject, which needs linkedButton to be assigned.
 */
using UnityEngine;

public class KJUIProxy : MonoBehaviour
{
	public KJMenuButton linkedButton;

	public GameObject linkedObject { get { return linkedButton.gameObject; } }
}
