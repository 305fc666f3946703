using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using KJ;

// A tap runs the action delegate, or else the call set in the scene (onPress), or else the OnTap of the views on the button; down/up give holds and drops.
public class KJButtonCore : KJInteractable, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
	/// <summary>
	/// Only one button is held at a time across all instances; OnPointerUp reads this rather than
	/// the receiving button.
	/// </summary>
	static KJButtonCore held;

	public bool isLocked;
	public bool isDraggable;
	public bool cloneOnDrag;
	public VoidDelegate actionVoidDelegate;
	public UnityEvent onPress = new UnityEvent();
	VoidDelegate disengageDelegate, dragEndDelegate;
	GameObjectDelegate dropDelegate;
	GameObject clone;

	bool Usable { get { return !isLocked && CanInteract; } }

	public void SetActionDelegate(VoidDelegate onPress) { actionVoidDelegate = onPress; }

	public void SetDisengageDelegate(VoidDelegate onRelease) { disengageDelegate = onRelease; }

	public void SetDragEndDelegate(VoidDelegate onDragEnd) { dragEndDelegate = onDragEnd; }

	public void SetDropDelegate(GameObjectDelegate onDrop) { dropDelegate = onDrop; }

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!Usable)
			return;
		if (actionVoidDelegate != null)
			actionVoidDelegate();
		else if (onPress.GetPersistentEventCount() > 0)
			onPress.Invoke();
		else
			foreach (MonoBehaviour view in GetComponentsInChildren<MonoBehaviour>())
			{
				// Looks for a public, parameterless OnTap on every MonoBehaviour on this object
				// and its children, this component included.
				var onTap = view.GetType().GetMethod("OnTap", System.Type.EmptyTypes);
				if (onTap != null)
					onTap.Invoke(view, null);
			}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (!Usable)
			return;
		held = this;
		if (isDraggable && cloneOnDrag)
			clone = Instantiate(gameObject, transform.parent);
	}

	// Released (sent to the pressed button): a held draggable button is dropped on the button under the pointer.
	public void OnPointerUp(PointerEventData eventData)
	{
		KJButtonCore source = held;
		if (source == null)
			return;
		KJButtonCore target = eventData.pointerCurrentRaycast.gameObject != null ? eventData.pointerCurrentRaycast.gameObject.GetComponentInParent<KJButtonCore>() : null;
		// A drop goes only to a different, usable button that has a drop delegate.
		if (target != null && target != source && source.isDraggable && target.dropDelegate != null && target.Usable)
			target.dropDelegate(source.gameObject);
		// Released before the delegates run, so they see held cleared and the clone gone.
		source.Release();
		if (source.isDraggable && source.dragEndDelegate != null)
			source.dragEndDelegate();
		if (source.disengageDelegate != null)
			source.disengageDelegate();
	}

	void Release()
	{
		if (held == this)
			held = null;
		if (clone != null)
			Destroy(clone);
	}

	// The button's view is done with (ShopPanel rebuilds its items).
	public void Terminate()
	{
		Release();
		Destroy(gameObject);
	}
}
