/*
 * Shows the selected ability tree's icon and description, looked up by the global treeSelectedId,
 * and returns to TreeSelect on Escape unless a popup is showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityInformationController : MonoBehaviour 
{
	[SerializeField]
	private Image image;
	[SerializeField]
	private Text desc;
	public void Back()
	{
		KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("TreeSelect");
	}

	

	public void Start()
	{
		AbilityTreePool abilityTree = KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[Profile.Singleton.globalManager.treeSelectedId];
		image.sprite = Resources.Load<Sprite>("Tree/" + abilityTree.iconId);
		image.SetNativeSize();
		desc.text = abilityTree.desc;	
	}
	void Update () 
    {
        if (KJPopUp.Singleton.IsShowing) {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Back();
        }
    }

}
