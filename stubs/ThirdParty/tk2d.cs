// Stand-in for 2D Toolkit (tk2d 2.x): sprites, sprite collections, text meshes and animators keep what is set on them.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public Material materialInst;
	public Vector2[] uvs;
	public int[] indices = { 0, 3, 1, 2, 3, 0 };
}

public class tk2dSpriteCollectionSize
{
	public float pixelsPerMeter;
	public static tk2dSpriteCollectionSize PixelsPerMeter(float pixelsPerMeter) { return new tk2dSpriteCollectionSize { pixelsPerMeter = pixelsPerMeter }; }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public string spriteCollectionName;
	public Material material;
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];
	public int Count { get { return spriteDefinitions.Length; } }

	// One sprite per region of the texture; uvs are the region's corners in texture space.
	public static tk2dSpriteCollectionData CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, string[] names, Rect[] regions, Vector2[] anchors)
	{
		// The size and anchors arguments are not used here, whereas tk2d uses them to scale and
		// place each sprite's vertices.
		var data = new GameObject("tk2dSpriteCollectionData").AddComponent<tk2dSpriteCollectionData>();
		data.material = new Material((Shader)null);
		data.spriteDefinitions = new tk2dSpriteDefinition[names.Length];
		float w = texture.width, h = texture.height;
		for (int i = 0; i < names.Length; i++)
		{
			Rect r = regions[i];
			float x0 = r.x / w, x1 = (r.x + r.width) / w, y0 = r.y / h, y1 = (r.y + r.height) / h;
			data.spriteDefinitions[i] = new tk2dSpriteDefinition { name = names[i], materialInst = data.material, uvs = new[] { new Vector2(x0, y0), new Vector2(x1, y0), new Vector2(x0, y1), new Vector2(x1, y1) } };
		}
		return data;
	}
}

public abstract class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] protected int _spriteId;
	[SerializeField] Color _color = Color.white;
	protected tk2dSpriteCollectionData collectionInst;
	protected Mesh meshColliderMesh;

	public tk2dSpriteCollectionData Collection { get { return collectionInst; } }
	public int spriteId { get { return _spriteId; } }
	public Color color { get { return _color; } set { _color = value; UpdateColors(); } }
	public int SortingOrder { get; set; }

	protected virtual void Awake() { }

	public bool SetSprite(tk2dSpriteCollectionData collection, string name)
	{
		int i = collection ? Array.FindIndex(collection.spriteDefinitions, d => d.name == name) : -1;
		if (i < 0) return false;
		collectionInst = collection;
		_spriteId = i;
		ForceBuild();
		return true;
	}

	public virtual void Build() { }
	public virtual void ForceBuild() { Build(); }
	// Mesh hooks: nothing is drawn here.
	protected virtual void UpdateGeometry() { }
	protected virtual void UpdateColors() { }
	protected virtual void UpdateVertices() { }
	protected virtual void UpdateMaterial() { }
	protected virtual int GetCurrentVertexCount() { return 0; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dFontData : MonoBehaviour { }

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;
	[SerializeField] tk2dFontData _font;

	public string text { get { return _text; } set { _text = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	public tk2dFontData font { get { return _font; } set { _font = value; } }
	public int SortingOrder { get; set; }
}

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	tk2dSpriteAnimationClip clip;
	bool playing;

	public void Play(string name)
	{
		// Any name is accepted, because the clip is made here rather than looked up in a library
		// as tk2d does, which finds no clip for an unknown name.
		clip = new tk2dSpriteAnimationClip { name = name };
		playing = true;
	}

	// A clip without frames ends on the next frame.
	void Update()
	{
		if (!playing) return;
		playing = false;
		AnimationCompleted?.Invoke(this, clip);
	}
}
