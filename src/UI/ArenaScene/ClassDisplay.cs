/*
 * Shows one ability-tree class: SetClass looks the UID up in the tree pool, keeps its name and
 * icon id, and loads the sprite from Resources at Tree/ plus the icon id at native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassDisplay : MonoBehaviour 
{
	private string classUID;
	private string className;
	private string classIconId;
	[SerializeField]
	public Image image;

	public void SetClass(string classUID)
	{
		this.classUID = classUID;
		className = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[classUID].name;
		classIconId = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[classUID].iconId;
		image.sprite = Resources.Load<Sprite>("Tree/" + classIconId);
		image.SetNativeSize();
	}
}
