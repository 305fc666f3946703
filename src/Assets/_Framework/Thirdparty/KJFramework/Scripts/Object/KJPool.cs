/*
 * Keeps one component list per type. Each request drops destroyed entries, switches on the chosen
 * object and calls Activate on it when it is a KJObject.
 */
using UnityEngine;
using System.Collections.Generic;

// Reuses a switched-off object of the type, else instantiates the prefab Resources/<TypeName>.
public static class KJPool
{
	static Dictionary<System.Type, List<Component>> pools = new Dictionary<System.Type, List<Component>>();

	public static T GetNew<T>() where T : Component
	{
		List<Component> pool;
		if (!pools.TryGetValue(typeof(T), out pool))
			pools[typeof(T)] = pool = new List<Component>();
		// Unity's overloaded == makes destroyed objects compare equal to null, so they leave the
		// pool here.
		pool.RemoveAll(c => c == null);
		var item = (T)pool.Find(c => !c.gameObject.activeSelf);
		if (item == null)
		{
			item = Object.Instantiate(Resources.Load<GameObject>(typeof(T).Name)).GetComponent<T>();
			pool.Add(item);
		}
		item.gameObject.SetActive(true);
		var kjObject = item as KJObject;
		if (kjObject != null)
			kjObject.Activate();
		return item;
	}
}
