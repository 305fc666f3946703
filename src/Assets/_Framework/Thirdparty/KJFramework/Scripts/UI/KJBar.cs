/*
 * Draws a KJBarBase value as horizontal UI bars. The main bar's width is the value times maxWidth;
 * there is also an optional trailing flash bar, a back bar and frame of maxWidth by maxHeight,
 * evenly spaced divider segments, and preset two-tone gradients. Awake sizes, builds segments and
 * colours, and ExecuteInEditMode makes this happen in the editor too. A width or height change
 * invalidates the segment cache so the dividers rebuild. The base class calls SetBarSizeToProgress
 * on each step and calls FullFlashOn/Off while flashing at full.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class KJBar : KJBarBase
{
	public float maxWidth = 180;
	public float maxHeight = 20;

	public BColor barColor;

	public Color flashFullColorOn;

	public UnityEngine.UI.Graphic mainBar;
	public UnityEngine.UI.Graphic backBar;
	public UnityEngine.UI.Graphic flashBar;
	public UnityEngine.UI.Graphic frame;

	public GameObject segmentPrefab;
	public GameObject segmentHolder;

	float previousWidth;
	float previousHeight;

	public int segments;
	int previousSegments;

	const float K_CLAMP_PERCENT = 0.05f;

	[SerializeField]
	KJUIGradient mainGradient;
	[SerializeField]
	KJUIGradient backGradient;





	public enum BColor
	{
		Green,
		Blue,
		Red,
		Yellow,
		Pink,
		White,
		Black,
		Custom
	};



	void Update ()
	{
	}

	void Awake ()
	{
		CalibrateSize ();
		CalibrateSegments ();
		CalibrateColor ();
	}


	void CalibrateSegments ()
	{
		// Rebuilds only when the count has changed or when CalibrateSize has set previousSegments
		// to -1.
		if (segments != previousSegments)
		{
			ClearSegments ();

			if (segments>1)
			{
				// Creates segments - 1 dividers on the inner boundaries. For example, maxWidth 180
				// with 3 segments gives a segment width of 60 and x starting at -90, so dividers
				// sit at -30 and 30. With 0 or 1 segments, the old dividers are only cleared.
				float segmentWidth = maxWidth / segments;
				float x = - maxWidth * 0.5f;

				for (int s = 0; s < segments; s++)
				{
					if (s != 0)
					{
						var item = Instantiate (segmentPrefab);
						item.name = "Segment " + s;
						item.transform.parent = segmentHolder.transform;
						Graphic g = item.GetComponent<Graphic> ();
						g.rectTransform.localPosition = new Vector2( x + s * segmentWidth, 0);
						g.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, maxHeight);
						g.transform.localScale = Vector3.one;
					}
				}
			}

			previousSegments = segments;
		}
	}

	void ClearSegments ()
	{
		// DestroyImmediate detaches the child at once, so childCount falls on each pass. A
		// deferred Destroy would leave the count unchanged and the loop would never end.
		while (segmentHolder.transform.childCount > 0)
		{
			DestroyImmediate (segmentHolder.transform.GetChild (0).gameObject);
		}
	}

	public void SetSegments (int segments)
	{
		this.segments = segments;
		CalibrateSegments ();
	}


	void CalibrateSize ()
	{
		if (mainBar != null)
		{
			mainBar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, maxHeight);
		}

		if (flashBar != null)
		{
			flashBar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, maxHeight);
		}

		if (backBar != null)
		{
			backBar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, maxHeight);
			backBar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, maxWidth);
		}

		if (frame != null)
		{
			frame.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, maxHeight);
			frame.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, maxWidth);
		}

		SetBarSizeToProgress ();

		// Resetting previousSegments makes the next CalibrateSegments rebuild dividers at the new
		// spacing. The first call always does this, because previousWidth starts at 0.
		if (previousWidth != maxWidth || previousHeight != maxHeight )
		{
			previousSegments = -1;
		}

		previousWidth = maxWidth;
		previousHeight = maxHeight;
	}

	public void CalibrateColor ()
	{
		Color main = Color.black;
		Color mainDown = Color.black;
		Color backTop = Color.black;
		Color backBottom = Color.black;



		// Black, and any value not listed here, keeps all four colours black; Custom skips the
		// gradient update below.
		switch (barColor)
		{

		case BColor.Green:
			main = new Color (0.56f, 1f, 0.07f, 1);
			mainDown = new Color (0, 0.75f, 0.56f, 1);
			backTop = new Color (0.05f, 0.24f, 0.16f, 1);
			backBottom = new Color (0.04f, 0.15f, 0.2f, 1);
			break;

		case BColor.Yellow:
			main = new Color (1, 0.83f, 0.13f, 1);
			mainDown = new Color (1, 0.52f, 0, 1);
			backTop = new Color (0.24f, 0.17f, 0.14f, 1);
			backBottom = new Color (0.13f, 0.03f, 0.03f, 1);
			break;


		case BColor.Red:
			main = new Color (1, 0.13f, 0.13f, 1);
			mainDown = new Color (0.31f, 0, 0.21f, 1);
			backTop = new Color (0.3f, 0.11f, 0.11f, 1);
			backBottom = new Color (0.07f, 0.01f, 0.05f, 1);
			break;


		case BColor.Blue:
			main = new Color (0.08f, 0.96f, 1, 1);
			mainDown = new Color (0.08f, 0.43f, 1, 1);
			backTop = new Color (0.05f, 0.2f, 0.42f, 1);
			backBottom = new Color (0.02f, 0.05f, 0.13f, 1);
			break;


		case BColor.Pink:
			main = new Color (1, 0.75f, 0.94f, 1);
			mainDown = new Color (0.96f, 0.24f, 1, 1);
			backTop = new Color (0.42f, 0.05f, 0.42f, 1);
			backBottom = new Color (0.11f, 0.02f, 0.13f, 1);
			break;

		case BColor.White:
			main = Color.white;
			mainDown = Color.white;
			backTop = Color.white;
			backBottom = Color.white;
			break;


		}
	
		// While the full flash is on, the gradients are left alone, because FullFlashOn has
		// disabled the main gradient.
		if (barColor != BColor.Custom && fullFlashState == false)
		{
			// Gradients not assigned in the inspector are looked up once on the bar objects and
			// then cached.
			if (mainGradient == null)
				mainGradient = mainBar.GetComponent<KJUIGradient> ();
			mainGradient.topColor = main;
			mainGradient.bottomColor = mainDown;
			mainBar.SetVerticesDirty ();

			if (backGradient == null)
				backGradient = backBar.GetComponent<KJUIGradient> ();
			backGradient.topColor = backTop;
			backGradient.bottomColor = backBottom;
			backBar.SetVerticesDirty ();
		}
	}
		
			
	protected override void FullFlashOn ()
	{
		// The flash shows a solid colour by disabling the gradient, which requires mainGradient to
		// be set already; FullFlashOff re-enables it.
		mainBar.color = flashFullColorOn;
		mainGradient.enabled = false;
		base.FullFlashOn ();
	}


	protected override void FullFlashOff ()
	{
		mainGradient.enabled = true;
		base.FullFlashOff ();
	}
		


	protected override void SetBarSizeToProgress ()
	{
		// Nonzero values below 5% are drawn at 5% so a nearly empty bar stays visible. For
		// example, 0.02 draws as 0.05, but exactly 0 draws nothing. Only the main bar is clamped
		// this way.
		var v = currentValue < K_CLAMP_PERCENT && currentValue != 0 ? K_CLAMP_PERCENT : currentValue;

		SetBarToValue (mainBar, v);
		if (flashDown && flashBar != null)
			SetBarToValue (flashBar, flashValue);
	}

	void SetBarToValue (Graphic bar, float targetValue)
	{
		float mod = maxWidth * targetValue;

		bar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, mod);



		var pos = bar.rectTransform.localPosition;

		// With a centred pivot, shifting left by half the missing width pins the left edge at
		// -maxWidth/2. For example, maxWidth 180 and value 0.25 give width 45 and x -67.5, so the
		// bar spans -90 to -45.
		float frameMagnitude = (1 - targetValue) * 0.5f * maxWidth;

		// This keeps a NaN width or value from being written into the position.
		if (float.IsNaN (frameMagnitude))
			frameMagnitude = 0;
		
		pos.x = -frameMagnitude;
		bar.rectTransform.localPosition = pos;
	}

}
