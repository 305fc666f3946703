/*
 * Lays out a menu button from its inspector fields. It writes the label, its alignment, and the
 * sizes of the text and the graphic. It does this every frame in Update, so edits take effect at
 * once. Awake makes sure a KJButtonCore and a GradientColor on the label exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class KJMenuButton : MonoBehaviour
{
	public string label = string.Empty;
	public bool sideLabel;
	public bool hasPrice;
	public float sizeX = 220;
	public float sizeY = 60;
	public Image buttonGraphic;
	public Text bodyText;
	KJButtonCore core;

	public KJButtonCore ButtonCore
	{
		get
		{
			// The button core is found or added lazily, so callers get one even before Awake has
			// run.
			if (core == null && (core = GetComponent<KJButtonCore>()) == null)
				core = gameObject.AddComponent<KJButtonCore>();
			return core;
		}
	}

	void Awake()
	{
		core = ButtonCore;
		// Awake needs bodyText to be assigned, or this line fails.
		if (bodyText.GetComponent<GradientColor>() == null)
			bodyText.gameObject.AddComponent<GradientColor>();
	}

	public void Calibrate()
	{
		bodyText.text = label;
		bodyText.alignment = sideLabel ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter;
		// A price takes 40% of the width. For example, sizeX 220 leaves a 132-wide label.
		bodyText.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, hasPrice ? sizeX * 0.6f : sizeX);
		buttonGraphic.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, sizeX);
		buttonGraphic.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, sizeY);
	}

	public void Update()
	{
		Calibrate();
	}
}
