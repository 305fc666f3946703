using UnityEngine;

// Moves its target along the axes that change: a GameObject's localPosition or a KJObject's x, y, z.
public class KJMoveTween : KJV3Tween
{
	protected override void OnProgress(float progress)
	{
		base.OnProgress(progress);
		Vector3 p = kjObject != null ? kjObject.Position : gameObject.transform.localPosition;
		if (modVector.x != 0)
			p.x = currentVector.x;
		if (modVector.y != 0)
			p.y = currentVector.y;
		if (modVector.z != 0)
			p.z = currentVector.z;
		if (kjObject == null)
		{
			gameObject.transform.localPosition = p;
			return;
		}
		kjObject.x = p.x;
		kjObject.y = p.y;
		kjObject.z = p.z;
		if (!kjObject.AutoProjection)
			kjObject.Project();
	}
}
