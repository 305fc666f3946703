/*
 * Sets up an Evolve button from the object linked to a proxy and fills a panel with an evolution's
 * name, description and image. Pressing the button calls the callback given to Deploy.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvolvePlate : MonoBehaviour
{
	[SerializeField]
	Text nameLabel;
	[SerializeField]
	Text descLabel;

	[SerializeField]
	KJUIProxy proxy;

	[SerializeField]
	Sprite greenButtonSkin;

	[SerializeField]
	Image evoImage;

	KJMenuButton button;

	// Actions.
	KJ.VoidDelegate onEvo;

	void Awake()
	{
		// Configured in Awake, before any Deploy; Calibrate comes after the label, size and sprite
		// are set.
		button = proxy.linkedObject.GetComponent<KJMenuButton>();
		button.transform.localScale = Vector3.one;
		button.label = "Evolve";
		button.sizeX = 160;
		button.sizeY = 60;
		button.buttonGraphic.sprite = greenButtonSkin;
		button.ButtonCore.SetActionDelegate(OnPress);
		button.Calibrate();

		GradientColor gc = button.bodyText.GetComponent<GradientColor>();
		gc.firstColor = Formula.yellowFirstColor;
		gc.secondColor = Formula.yellowSecoundColor;
	}

	public void Deploy(
		string evoName, 
		string evoDesc,
		KJ.VoidDelegate onEvo,
		EvolutionData evolutionData) {
		nameLabel.text = evoName;
		descLabel.text = evoDesc;
		this.onEvo = onEvo;
		evoImage.sprite = evolutionData.sprite;
	}

	/// <summary>
	/// Deploy must run before a press, because onEvo is invoked directly.
	/// </summary>
	void OnPress()
	{
		onEvo();
	}
}
