// Stand-in for Unity's Quaternion (UnityEngine), for running Sonny's scripts without the engine.
namespace UnityEngine
{
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z, then x, then y (degrees).
		public static Quaternion Euler(float x, float y, float z)
		{
			float h = Mathf.Deg2Rad * .5f, sx = Mathf.Sin(x * h), cx = Mathf.Cos(x * h), sy = Mathf.Sin(y * h), cy = Mathf.Cos(y * h), sz = Mathf.Sin(z * h), cz = Mathf.Cos(z * h);
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
	}
}
