// Stand-in for Unity's Transform and RectTransform (UnityEngine), for running Sonny's scripts without the engine: plain values, world position = parents' positions + local.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal readonly List<Transform> kids = new List<Transform>();
		Vector3 euler;

		public Transform parent { get { return p; } set { SetParent(value); } }
		public Transform root { get { return p == null ? this : p.root; } }
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		/// <summary>
		/// Parents' rotations are ignored, so this equals localRotation, unlike Unity, where
		/// rotation is in world space.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 position
		{
			get { return p == null ? localPosition : p.position + localPosition; }
			set { localPosition = p == null ? value : value - p.position; }
		}
		public Vector3 localEulerAngles
		{
			// The last value set is returned, and setting localRotation does not change it,
			// whereas Unity derives the angles from localRotation.
			get { return euler; }
			set { euler = value; localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void SetParent(Transform parent) { SetParent(parent, true); }
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			var w = position;
			Siblings().Remove(this);
			p = parent;
			Siblings().Add(this);
			if (worldPositionStays) position = w;
			Engine.Wake(go);
		}

		List<Transform> Siblings() { return p != null ? p.kids : go.asset ? new List<Transform>() : Engine.roots; }
		public void SetAsFirstSibling() { var l = Siblings(); l.Remove(this); l.Insert(0, this); }
		public void SetAsLastSibling() { var l = Siblings(); l.Remove(this); l.Add(this); }
	}

	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }

		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Rect rect { get { var s = sizeDelta; return new Rect(-s.x / 2, -s.y / 2, s.x, s.y); } }

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			var s = sizeDelta;
			if (axis == Axis.Horizontal) s.x = size; else s.y = size;
			sizeDelta = s;
		}
	}
}
