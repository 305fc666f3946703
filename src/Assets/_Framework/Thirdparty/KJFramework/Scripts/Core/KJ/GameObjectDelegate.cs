/*
 * Callback shape that receives one Unity GameObject and returns nothing.
 */
namespace KJ
{
	public delegate void GameObjectDelegate(UnityEngine.GameObject gameObject);
}
