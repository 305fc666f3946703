/*
 * Base behaviour for comic elements. One appears after showDelay, waits animateDelay, then drifts
 * each tick along direction at speed. After terminateTime its speed starts to decay, and a
 * positive deactivateTime hides it. Subclasses hook in by overriding Show.
 */
using UnityEngine;

public class ComicObject : KJObject
{
	[SerializeField]
	float showDelay;
	
	[SerializeField]
	float animateDelay;
	
	[SerializeField]
	float direction;
	
	[SerializeField]
	float deactivateTime;
	
	[SerializeField]
	float scaleUpSpeed;
	
	[SerializeField]
	float speed = 1;
	
	[SerializeField]
	float terminateTime = 5f;
	
	void Awake()
	{
		// A non-zero scaleUpSpeed grows the scale every tick from Awake on, whatever the show
		// delay.
		if(scaleUpSpeed != 0)
		{
			KJTime.Add(RunScale, 0,0);
		}
	}
	
	void Start()
	{
		Init();
	}
	
	protected void Init()
	{
		if(showDelay > 0)
		{
			gameObject.SetActive(false);
			KJTime.Add(Show, showDelay, 1);
		}
		else
		{
			Show();
		}
	}
	
	protected virtual void Show()
	{
		gameObject.SetActive(true);
		
		Animate();
	}
	
	void Animate()
	{
		if(animateDelay > 0)
		{
			KJTime.Add(BeginAnimate, animateDelay, 1);
		}
		else
		{
			BeginAnimate();
		}
	}
	
	void BeginAnimate()
	{
		KJTime.Add(Run, 0,0);
		
		KJTime.Add(OnAnimateEnd, terminateTime, 1);
		
		if(deactivateTime > 0)
		{
			KJTime.Add(Hide, deactivateTime, 1);
		}
	}
	
	void Run()
	{		
		// direction is in degrees from +X: 0 moves right and 90 moves up, since cos 90° is 0 and
		// sin 90° is 1.
		transform.localPosition += new Vector3(
			speed * Time.deltaTime * Mathf.Cos(direction * Mathf.Deg2Rad),
			speed * Time.deltaTime * Mathf.Sin(direction * Mathf.Deg2Rad),
			0);	
	}
	
	void RunScale()
	{
		Scale = Scale + scaleUpSpeed * Time.deltaTime;
	}
	
	void Deccel()
	{
		// Each call keeps 97.5% of the speed, so 1 becomes 0.975 and then about 0.951; the speed
		// shrinks toward zero but never reaches it.
		speed = speed * 0.975f;
	}
	
	void OnAnimateEnd()
	{
		KJTime.Add(Deccel,0,0);
	}
	
	void Hide()
	{
		gameObject.SetActive(false);
	}
}
