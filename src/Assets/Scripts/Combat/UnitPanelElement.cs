/*
 * Pop-out panel that lists a unit's per-element bonuses for power or defense. Initialize creates
 * one ElementPlate per element under holder. Calibrate refreshes every plate, stacks the non-zero
 * ones centred vertically and sizes the background to fit, showing a no-bonus label when none
 * apply. Show resets the scale and slides the panel out from a point. Hide shrinks the panel to
 * zero scale, then deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UnitPanelElement : MonoBehaviour
{
	[SerializeField]
	ElementPlate elementPlatePrefab;
	
	[SerializeField]
	Text panelLabel;
	
	[SerializeField]
	Text noBonusLabel;
	
	[SerializeField]
	Image backgroundImage;
	
	[SerializeField]
	GameObject holder;
	
	KJTweenManager tweenManager;
	
	ElementPlate[] elementPlates;
	
	float gapPerPlate = 30;
	float tweenTime = .15f;
	float panelDistance = 160;
	
	public void Initialize()
	{
		tweenManager = new KJTweenManager();
		
		// This order fixes the top-to-bottom order of the visible plates.
		elementPlates = new ElementPlate[6];
		elementPlates[0] = CreateElementPlate(Sonny.Element.Physical);
		elementPlates[1] = CreateElementPlate(Sonny.Element.Fire);
		elementPlates[2] = CreateElementPlate(Sonny.Element.Frost);
		elementPlates[3] = CreateElementPlate(Sonny.Element.Nature);
		elementPlates[4] = CreateElementPlate(Sonny.Element.Lightning);
		elementPlates[5] = CreateElementPlate(Sonny.Element.Shadow);
	}
	
	public ElementPlate CreateElementPlate(Sonny.Element element)
	{
		ElementPlate plate = GameObject.Instantiate(elementPlatePrefab.gameObject).GetComponent<ElementPlate>();
		plate.Initialize(element);
		plate.transform.parent = holder.transform;
		// Position and scale are reset after parenting so each plate starts at the holder's origin
		// at unit size.
		plate.transform.localPosition = Vector3.zero;
		plate.transform.localScale = Vector3.one;
		
		return plate;
	}
	
	public void Calibrate(Unit unit, Sonny.StatType statType)
	{
		panelLabel.text = statType.ToString().ToUpper() + " BONUS";
		
		List<ElementPlate> list = new List<ElementPlate>();
		
		foreach (ElementPlate plate in elementPlates)
		{
			float val = plate.Calibrate(unit, statType);
			
			if (val != 0)
			{
				list.Add(plate);
			}
		}
		
		for (int i = 0; i < list.Count; i++)
		{
			// Offsets are centred on zero: three plates get y 30, 0 and -30, and two get 15 and
			// -15.
			float offset = i - ((list.Count - 1) * .5f);
			
			KJMath.SetY(list[i], -offset * gapPerPlate);
		}
		
		int count = list.Count;
		
		if (count == 0)
		{
			// With no bonuses, one row of height is kept for the no-bonus label.
			count = 1;
			noBonusLabel.gameObject.SetActive(true);
		}
		
		else
		{
			noBonusLabel.gameObject.SetActive(false);
		}
		
		// Three plates give height 3 × 30 + 80 = 170 and put the label at y 45; no plates give
		// height 110 and a label at y 15.
		float height = count * gapPerPlate + 20 + 60;
		backgroundImage.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
		
		KJMath.SetY(holder.transform, -10);
		
		KJMath.SetY(panelLabel.transform, height * .5f - 40);
	}
	
	public void Show(Vector2 position, int direction)
	{
		transform.localPosition = position;
		transform.localScale = Vector3.one;
		// The panel moves panelDistance along the given direction from its start point.
		Vector2 targetPosition = new Vector2(position.x + direction * panelDistance, position.y);
		tweenManager.Run(KJTween.MoveTo(gameObject, targetPosition, tweenTime, null));
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		tweenManager.Run(KJTween.ScaleTo(gameObject, 0, tweenTime, OnHideComplete, KJ.EaseType.BackIn));
	}
	
	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
}
