/*
 * Floating combat text built on KJNumberPopper. It picks a font per element or for healing and
 * sets animation parameters for critical, normal or bottom-text pops. A shared counter stacks each
 * new popup above the earlier live ones. Render shows the text value, or the number when the text
 * is empty, and adds "!" on crits.
 */
using UnityEngine;
using Sonny;

public class NumberPopper : KJNumberPopper
{
	[SerializeField]tk2dTextMesh textField;
	[SerializeField]tk2dTextMesh detailField;
	[SerializeField]tk2dFontData[] fontArray;

	bool critical;
	/// <summary>
	/// Shared by all instances; reset to 0 when the popup holding the top order ends.
	/// </summary>
	static int highestOrder = 0;
	int order;

	protected override void Calibrate()
	{
		base.Calibrate();
	}

	public void SetColor(Element element)
	{
		// The default font is fontArray[0], Physical through Shadow use indices 1 to 6 and healing
		// uses 7, so the array needs at least eight fonts.
		switch(element)
		{
		case Element.Physical : 
			textField.font = fontArray[1];
			break;

		case Element.Fire : 
			textField.font = fontArray[2];
			break;

		case Element.Frost : 
			textField.font = fontArray[3];
			break;

		case Element.Nature : 
			textField.font = fontArray[4];
			break;

		case Element.Lightning : 
			textField.font = fontArray[5];
			break;

		case Element.Shadow : 
			textField.font = fontArray[6];
			break;

		default : 
			textField.font = fontArray[0];
			break;
		}
	}

	public void SetHealColor()
	{
		textField.font = fontArray[7];
	}

	public void Deploy(int numberValue, Vector2 position, bool critical)
	{
		AdjustForCrit(critical);
		AdjustOrder();

		// An empty text makes Render show the number.
		Deploy(numberValue, string.Empty, position, null);


		textField.gameObject.SetActive(true);
		detailField.gameObject.SetActive(false);
	}

	public void Deploy(string stringValue, Vector2 position, bool critical)
	{
		AdjustForCrit(critical);
		AdjustOrder();

		Deploy(0, stringValue, position, null);

		textField.gameObject.SetActive(true);
		detailField.gameObject.SetActive(false);
	}

	public void DeployBottomText(string stringValue, string details, Vector2 position, KJ.VoidDelegate onComplete = null)
	{
		DeployBottomBase();
		Deploy(0, stringValue, position, onComplete);

		textField.gameObject.SetActive(true);

		// With details and an empty stringValue, only the detail line shows, at y 0; with both,
		// the details sit at y -64.
		if(string.IsNullOrEmpty(details))
		{
			detailField.gameObject.SetActive(false);
		}
		else
		{
			detailField.gameObject.SetActive(true);
			detailField.text = details;

			if(string.IsNullOrEmpty(stringValue))
			{
				textField.gameObject.SetActive(false);
				KJMath.SetY(detailField, 0);
			}
			else
				KJMath.SetY(detailField, -64);
		}
	}

	void DeployBottomBase()
	{
		flashScale = 1;
		targetScale = 0.5f;
		yAnchorIncrease = 0.2f;
		yTargetOffset = 0;
		flashMode = false;
		increaseNumberValue = false;

		AdjustOrder();
	}

	/// <summary>
	/// Crit pops use flash scale 3 settling to 1 with no rise and flash mode on. Normal pops use
	/// flash scale 2 settling to 0.7, rise 0.2 with a y offset of 40, and increase the number.
	/// </summary>
	void AdjustForCrit(bool _critical)
	{
		critical = _critical;

		if (critical)
		{
			flashScale = 3;
			targetScale = 1;
			yAnchorIncrease = 0;
			yTargetOffset = 0;
			flashMode = true;
			increaseNumberValue = false;
		}
		else
		{
			flashScale = 2;
			targetScale = 0.7f;
			yAnchorIncrease = 0.2f;
			yTargetOffset = 40;
			flashMode = false;
			increaseNumberValue = true;
		}
	}

	void AdjustOrder()
	{
		order = highestOrder;
		highestOrder++;
		textField.SortingOrder = order;
	}

	protected override void Render()
	{
		if (!string.IsNullOrEmpty(currentTextValue))
		{
			textField.text = currentTextValue;
		}
		else
		{
			textField.text = currentNumberValue.ToString();
		}

		if (critical)
		{
			textField.text = textField.text + "!";
		}

		textField.color = Color;
	}


	protected override void End()
	{
		// Example: with popups of order 0, 1 and 2 live, highestOrder is 3; ending order 2 resets
		// it to 0.
		if (highestOrder == order + 1)
			highestOrder = 0;

		base.End();
	}
}
