// Stand-in for UnityEngine.Events.UnityEvent (UnityEngine): the call that a button carries from its scene, set in the scene table
// as "Type.Method [int]" on the nearest such component, then on the scene's or prefab's first.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent
	{
		internal Object target;
		internal string method;
		internal object[] args;

		public int GetPersistentEventCount() { return target ? 1 : 0; }

		public void Invoke()
		{
			if (!target)
				return;
			try { target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, args == null ? Type.EmptyTypes : new[] { typeof(int) }, null).Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
