// Stand-in for Unity's assets, renderers, camera, canvas and audio (UnityEngine), for running Sonny's scripts without the engine: nothing is drawn or heard, values are kept.
namespace UnityEngine
{
	public class TextAsset : Object { public string text { get; internal set; } }
	public class Sprite : Object { public Rect rect { get; } }
	public class AudioClip : Object { }
	/// <summary>
	/// Unity returns null for a shader name it cannot find; here a new shader carrying the name is
	/// always returned.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) { return new Shader { nm = name }; } }

	public class Material : Object
	{
		Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
	}

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Texture2D() { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { this.width = width; this.height = height; }
		public void Apply() { }
		/// <summary>
		/// Unity copies pixels from the active render target into the texture; here nothing is
		/// copied.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
	}

	public class RenderTexture : Texture
	{
		RenderTexture() { }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public Vector3[] normals { get; set; }
		public Vector4[] tangents { get; set; }
		public Color32[] colors32 { get; set; }
		public Vector2[] uv { get; set; }
		public int[] triangles { get; set; }
		public void Clear() { vertices = normals = null; tangents = null; colors32 = null; uv = null; triangles = null; }
	}

	public class MeshFilter : Component { public Mesh mesh { get; set; } }

	public class Renderer : Component
	{
		public Material material { get; set; }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public string sortingLayerName { get; set; }
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } }
	public class Canvas : Behaviour { }
	public class CanvasGroup : Behaviour { }

	public class Camera : Behaviour
	{
		// Every Unity scene has a camera; one is made if the scene has none.
		public static Camera main { get { return Object.FindObjectOfType<Camera>() ?? new GameObject("Main Camera").AddComponent<Camera>(); } }
		public float aspect { get; set; }
		public float orthographicSize { get; set; }
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	// Plays nothing but remembers what plays; a sound that does not loop is over after its first frame.
	public class AudioSource : Behaviour
	{
		bool on;
		int at;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public float spatialBlend { get; set; }
		public float dopplerLevel { get; set; } = 1;
		public float maxDistance { get; set; } = 500;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool isPlaying { get { return on && (loop || at == Time.frames); } }
		public void Play() { on = true; at = Time.frames; }
		public void Stop() { on = false; }
	}
}
