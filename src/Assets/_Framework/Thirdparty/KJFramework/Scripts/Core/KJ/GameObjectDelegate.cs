namespace PELVODEX
{
	public delegate void GameObjectDelegate(UnityEngine.GameObject gameObject);
}
