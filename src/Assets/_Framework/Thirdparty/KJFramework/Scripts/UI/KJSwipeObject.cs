/*
 * A list item view that keeps the shared list, its index in that list, and its local position;
 * subclasses extend the three virtual hooks.
 */
using UnityEngine;
using System.Collections;

public class KJSwipeObject : MonoBehaviour
{
	protected IList list;
	public int index;

	public virtual void Initialize(IList list)
	{
		this.list = list;
	}

	public virtual void CalibrateData(int index)
	{
		this.index = index;
	}

	public virtual void CalibratePosition(Vector2 position)
	{
		transform.localPosition = position;
	}
}
