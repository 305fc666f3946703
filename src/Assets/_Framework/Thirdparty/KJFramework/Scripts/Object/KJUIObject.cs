using UnityEngine;

// UI list item placed by its local x and y.
public class KJUIObject : MonoBehaviour
{
	public float x { get { return transform.localPosition.x; } set { KJMath.SetX(this, value); } }
	public float y { get { return transform.localPosition.y; } set { KJMath.SetY(this, value); } }
}
