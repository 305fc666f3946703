/*
 * Plays press and release feedback on a UI element. While pressed, size eases toward 0.95 and
 * colour toward holdColor. On release, size rings around 1 as a damped sine and colour eases back
 * to originalColor. ToPressed and ToReleased register Run on the UI time space. Run steps the
 * current state, then writes size to targetObject and colour to targetGraphic, and it unregisters
 * itself on the tick after the state returns to None.
 */
using UnityEngine;
using UnityEngine.UI;

public class KJButtonAnimatorCore : MonoBehaviour
{
	const float reducedSize = 0.95f;
	/// <summary>
	/// This is the starting amplitude of the release wobble rather than a scale, so size swings at
	/// most about 0.15 away from 1.
	/// </summary>
	const float enlargedSize = 0.15f;

	public bool animateColor = true;
	public bool animateSize = true;

	public Color holdColor = new Color (0, 0, 0, 1f);
	public Color originalColor = new Color (0, 0, 0, 1f);
	public Color activeColor = new Color (0, 0, 0, 1f);
	[HideInInspector]
	public Color currentColor;

	float currentSize = 1;

	float sizeStep;
	float sizeMag;

	State state = State.None;

	public Graphic targetGraphic;
	public GameObject targetObject;




	public enum State
	{
		None,
		Pressing,
		Releasing
	}

	// Use this for initialization
	void Awake ()
	{
		if (animateColor)
		{
			currentColor = originalColor;
		}

		if (targetGraphic == null)
		{
			targetGraphic = GetComponent<Graphic> ();
		}

		CalibrateColor ();
	}

	GameObject TargetObject
	{
		get
		{
			return targetObject;
		}
	}

	public virtual void CalibrateSize ()
	{
		if (TargetObject != null)
		{
			TargetObject.transform.localScale = Vector3.one * currentSize;
		}
	}

	public virtual void CalibrateColor ()
	{
		if (targetGraphic != null && animateColor)
		{
			targetGraphic.color = currentColor;
		}
	}


	public void ToPressed ()
	{
		if (state != State.Pressing)
		{
			KJTime.Add (KJTime.TimeSpaceType.UI, Run, gameObject);
			state = State.Pressing;
		}
	}

	public void ToReleased ()
	{
		if (state != State.Releasing)
		{
			sizeMag = enlargedSize;
			sizeStep = -1;
			KJTime.Add (KJTime.TimeSpaceType.UI, Run, gameObject); 
			state = State.Releasing;
		}

	}

	public void OnActivate ()
	{
		currentColor = activeColor;
		ToReleased ();
	}



	public void OnUnable ()
	{

	}

	void Run ()
	{
		switch (state)
		{
		case State.Pressing:
			RunToPressed ();
			break;
		case State.Releasing:
			RunToReleased ();
			break;
		case State.None:
			// This is reached on the tick after a state has finished, and the size and colour are
			// still written below on that tick.
			KJTime.Remove (Run);
			break;
		}

		if (animateSize)
			CalibrateSize ();

		if (animateColor)
			CalibrateColor ();
	}

	public void Terminate ()
	{
		KJTime.Remove (Run);
		state = State.None;
	}

	void RunToPressed ()
	{
		float delta = reducedSize - currentSize;

		// Each tick closes 30% of the remaining gap. From size 1 the delta is -0.05, giving 0.985
		// and then 0.9745. The state ends once the gap is under 0.01.
		currentSize += delta * 0.3f;

		currentColor = Color.Lerp (currentColor, holdColor, 0.3f);
		if (delta > -0.01f)
		{
			state = State.None;
		}
	}

	void RunToReleased ()
	{
		// The phase starts at -1 from ToReleased, so the first tick uses sin(-0.65) times 0.1275,
		// giving about 0.923: a dip before the overshoot. Amplitude drops 15% per tick until it is
		// below 0.001, and then size and colour snap to rest.
		sizeStep += 0.35f;
		sizeMag *= 0.85f;
		 
		currentSize = 1 + Mathf.Sin (sizeStep) * sizeMag;
		currentColor = Color.Lerp (currentColor, originalColor, 0.2f);
		
		if (sizeMag < 0.001f)
		{
			currentSize = 1;
			state = State.None;
			currentColor = originalColor;
		}


	}
}
