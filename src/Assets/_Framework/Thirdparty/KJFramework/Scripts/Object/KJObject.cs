using UnityEngine;
using UnityEngine.UI;
using KJ;

// Pooled game object with a logical position, scale and colour; the setters push them through the virtual hooks.
public class KJObject : MonoBehaviour
{
	protected float _Scale = 1;
	protected Color _Color = Color.white;
	/// <summary>
	/// The logical position is kept apart from the transform. Awake seeds it from the transform.
	/// </summary>
	float _x, _y, _z;

	public float x { get { return _x; } set { _x = value; SetLocalPosition(); } }
	public float y { get { return _y; } set { _y = value; SetLocalPosition(); } }
	public float z { get { return _z; } set { _z = value; SetLocalPosition(); } }
	public Vector3 Position { get { return new Vector3(_x, _y, _z); } }
	// True when the setters show the change themselves; else the owner calls Project (KJCameraSubject).
	public bool AutoProjection { get; set; } = true;
	/// <summary>
	/// Radians, with the sign flipped for Unity's z rotation: π/2 gives -90°.
	/// </summary>
	public float RotationByRadians { set { transform.localEulerAngles = new Vector3(0, 0, -value * Mathf.Rad2Deg); } }

	public float Scale
	{
		// Reads the transform through GetScale, not _Scale, so subclass overrides decide the
		// value.
		get { return GetScale(); }
		set
		{
			_Scale = value;
			SetScale();
		}
	}

	public Color Color
	{
		get { return _Color; }
		set
		{
			_Color = value;
			SetColor();
		}
	}

	protected virtual void Awake()
	{
		Vector3 p = transform.localPosition;
		_x = p.x;
		_y = p.y;
		_z = p.z;
		// Assumes uniform scale; only x is read.
		_Scale = transform.localScale.x;
	}

	protected virtual void SetLocalPosition() { transform.localPosition = Position; }

	protected virtual void SetScale() { transform.localScale = Vector3.one * _Scale; }

	protected virtual float GetScale() { return transform.localScale.x; }

	protected virtual void SetColor()
	{
		var graphic = GetComponent<Graphic>();
		if (graphic != null)
			graphic.color = _Color;
	}

	public virtual void Project()
	{
		SetLocalPosition();
		SetScale();
	}

	public virtual void Terminate() { Destroy(gameObject); }

	protected virtual void OnActivate() { gameObject.SetActive(true); }

	protected virtual void OnDeactivate() { gameObject.SetActive(false); }

	internal void Activate() { OnActivate(); }

	// Back to KJPool: its timers end and the object is switched off.
	protected void Deactivate()
	{
		// Timers tied to this object are removed first, so none fire on a pooled, inactive object.
		KJTime.RemoveFromObject(gameObject);
		OnDeactivate();
		// Switched off here as well, in case an override of OnDeactivate does not do it.
		gameObject.SetActive(false);
	}

	protected void AddTimer(VoidDelegate callback, float delay = 0, int repeat = -1)
	{
		KJTime.Add(KJTime.TimeSpaceType.Game, callback, gameObject, delay, repeat);
	}
}
