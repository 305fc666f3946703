/*
 * Builds tk2d sprite collections at runtime in one of two ways. The first loads a whole texture
 * from Resources as a one-sprite collection, either on request or lazily the first time SetSprite
 * asks for it. The second packs several Resources sprites into one atlas: BeginNewAtlas, then
 * AddSprite for each sprite, then RenderCollection, which lays the sprites out, renders them with
 * a camera into a texture and builds one collection from it. Each of those three steps returns at
 * once unless isEnabled is true. Both paths register entries in renderDict under a
 * "directory/name" key and parent the collections under one persistent holder.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using Object = UnityEngine.Object;

public class KJRender : KJSingleton <KJRender> {
	
	/// <summary>
	/// Parent of every generated collection; DontDestroyOnLoad keeps it, and so the collections,
	/// alive across scene loads.
	/// </summary>
	private GameObject holder;
	
	private float defaultPixelSize = 1f;
	private string defaultShader = "KJ Lighten";
	/// <summary>
	/// Keyed by "directory/name", or just the name when no directory is given; holds the collection
	/// and sprite id that SetSprite applies.
	/// </summary>
	private Dictionary <string, KJRenderInfo> renderDict;
	
	private bool isEnabled;
	/// <summary>
	/// Pending atlas state, filled by AddSprite and emptied by ClearAtlasSupport.
	/// </summary>
	private List <KJSpriteInfo> spriteInfoList = new List <KJSpriteInfo> ();
	private string proxyAtlasName;
	private List <KJRenderInfo> proxyRenderList = new List <KJRenderInfo> ();
	
	/// <summary>
	/// Parallel arrays filled by SortSprites, where index i of each describes the same sprite, as
	/// CreateFromTexture expects.
	/// </summary>
	private string[] names;
	private Rect [] regions;
	private Vector2 [] anchors;
	
	private float regionFactor;
	private float camSize = 10.25f;
	private float textureSize = 2048f;
	
	private Camera renderCamera;
	
	//Instantiate render holder
	override protected void OnInitialize () {
		
		holder = new GameObject ("KJ Render Holder");
		Object.DontDestroyOnLoad (holder);
		
		// The dictionary must exist before Reset clears it.
		renderDict = new Dictionary <string, KJRenderInfo> ();
		Reset ();
		
		base.OnInitialize ();
	}
	
	public void _Reset () {
		
		renderDict.Clear ();
		// Destroy is deferred to the end of the frame, so destroying children inside the transform
		// enumeration does not disturb it.
		foreach (Transform child in holder.transform) {
			
			Object.Destroy (child.gameObject);
		}
	}
	
	public static void Reset () {
		
		Singleton._Reset ();
	}
	
	/// <summary>
	/// An empty or null name hides the sprite's object, and any other name makes sure it is active
	/// before the sprite is set.
	/// </summary>
	public static void SetSprite (tk2dSprite sprite, string name, string directory = "") {
		
		if (string.IsNullOrEmpty (name)) { sprite.gameObject.SetActive (false); return; }
		if (!sprite.isActiveAndEnabled) { sprite.gameObject.SetActive (true); }
		
		string directoryString = string.Empty;
		// For example, directory "UI" and name "icon" give the key "UI/icon", while an empty
		// directory gives "icon".
		if (directory != string.Empty) { directoryString = directory + "/"; }
		
		string addString = directoryString + name;
		KJRenderInfo renderInfo = Singleton.GetRenderInfo (addString);
		
		//texture hasn't been accessed before
		if (renderInfo == null) {
			
			// CollectionFromTexture registers the same key, so the second lookup finds the new
			// entry.
			CollectionFromTexture (name, directory);
			renderInfo = Singleton.GetRenderInfo (addString);
			Debug.Log ("Create new collection");
		}
		
		sprite.SetSprite (renderInfo.collection, renderInfo.spriteId);
	}
	
	private KJRenderInfo GetRenderInfo (string name) {
		
		KJRenderInfo info;
		renderDict.TryGetValue (name, out info);
		return info;
	}
	
	/// <summary>
	/// Instantiates the render camera prefab, renders it into a square RenderTexture and copies the
	/// pixels into a readable Texture2D; the camera is kept in renderCamera until ClearAtlasSupport
	/// destroys it.
	/// </summary>
	public Texture2D CreateAtlasTexture (int textureSize) {
		
		RenderTexture rt = new RenderTexture (textureSize, textureSize, 24);
		Texture2D tex = new Texture2D (textureSize, textureSize, TextureFormat.ARGB32, false);
		
		renderCamera = ((GameObject) Object.Instantiate (Resources.Load ("KJRenderCamera"))).GetComponent <Camera>();
		renderCamera.orthographicSize = camSize;
		renderCamera.aspect = 1f;
		
		renderCamera.targetTexture = rt;
		renderCamera.Render ();
		
		RenderTexture.active = rt;
		tex.ReadPixels (new Rect (0, 0, textureSize, textureSize), 0, 0);
		tex.Apply ();
		
		RenderTexture.active = null;
		renderCamera.targetTexture = null;
		Object.Destroy (rt);
		
		return tex;
	}
	
	/// <summary>
	/// Shelf-packs the pending sprites: the widest go first, placed left to right until a sprite no
	/// longer fits, then a new row starts below the tallest sprite placed so far.
	/// </summary>
	public void SortSprites () {
		
		int spriteAmount = spriteInfoList.Count;
		names = new string [spriteAmount];
		regions = new Rect [spriteAmount];
		anchors = new Vector2 [spriteAmount];
		
		SpriteSorter sorter = new SpriteSorter ();
		spriteInfoList.Sort (sorter);
		
		// With textureSize 2048 and camSize 10.25, this is 10.25 / 1024 ≈ 0.01, which turns atlas
		// pixels into world units of the render camera.
		regionFactor = 1f / (textureSize * 0.5f / camSize);
		
		float halfSquare = textureSize * 0.5f;
		float nextYPos = 0f;
		float maxYPos = 0f;
		float nextXPos = 0f;
		float spaceLeft = textureSize;
		
		for (int i = 0; i < spriteAmount; i ++) {
			
			KJSpriteInfo spriteInfo = spriteInfoList [i];
			names [i] = spriteInfo.name;
			Rect spriteRect = spriteInfo.sprite.rect;
			Vector2 scatterPos = new Vector2 ();//this is top left corner, need to be translated
			
			// Starts a new row: y drops to the lowest bottom reached so far, and x and the
			// remaining width reset.
			if (spriteRect.width > spaceLeft) {
				
				nextYPos = maxYPos;
				spaceLeft = textureSize;
				nextXPos = 0f;
			}
			
			scatterPos.x = nextXPos;
			scatterPos.y = nextYPos;
			nextXPos += spriteRect.width;
			spaceLeft -= spriteRect.width;
			
			float bottom = scatterPos.y + spriteRect.height;
			if (bottom > maxYPos) { maxYPos = bottom; }
			
			// Turns the top-left pixel position into an offset of the sprite centre from the atlas
			// centre, with y flipped upward; for a 100×50 sprite at (0,0) this is (-974, 999), or
			// about (-9.75, 10.0) once scaled.
			Vector2 atlasSpot = new Vector2 (scatterPos.x + spriteRect.width * 0.5f - halfSquare,//left
											halfSquare - (scatterPos.y + spriteRect.height * 0.5f));//top
			Vector3 measureMan = atlasSpot * regionFactor;
			measureMan.z = 10010f;
			spriteInfo.gameObject.transform.localPosition = measureMan;
			
			// The anchor is the centre of the source sprite's rect.
			anchors [i] = spriteRect.center;

			regions [i] = new Rect (scatterPos.x, scatterPos.y, spriteRect.width, spriteRect.height);
		}
	}
	
	public void BeginNewAtlas (string atlasName = "New Atlas") {
		
		// Starting a new atlas throws away any sprites still pending from an unfinished one.
		if (!isEnabled) { return; }
		ClearAtlasSupport ();
		proxyAtlasName = atlasName;
	}
	
	public void AddSprite (string name, string directory = "") {
		
		if (!isEnabled) { return; }
		
		string directoryString = string.Empty;
		if (directory != string.Empty) { directoryString = directory + "/"; }
		
		string addString = directoryString + name;
		
		// A key that is already registered is skipped, so the same sprite is never packed twice;
		// the sprite id equals the key, matching the names array built in SortSprites.
		if (!renderDict.ContainsKey (addString)) {
			
			GameObject newObject = ((GameObject) Object.Instantiate (Resources.Load ("KJSpriteInfo")));
			KJSpriteInfo spriteInfo = newObject.GetComponent <KJSpriteInfo>();
			spriteInfo.Deploy (name, directory);
			spriteInfoList.Add (spriteInfo);
			
			KJRenderInfo renderInfo = new KJRenderInfo ();
			renderInfo.name = addString;
			renderInfo.spriteId = addString;
			renderDict.Add (addString, renderInfo);
			proxyRenderList.Add (renderInfo);
		}
	}
	
	public void RenderCollection () {
		
		if (!isEnabled) { return; }
		
		// SortSprites must run before CreateAtlasTexture, because it moves the sprite objects into
		// the places the camera then renders.
		SortSprites ();
		tk2dSpriteCollectionData collection = tk2dSpriteCollectionData.CreateFromTexture (CreateAtlasTexture ((int) textureSize), tk2dSpriteCollectionSize.PixelsPerMeter (1f), names, regions, anchors);
		
		collection.material.shader = Shader.Find ("Meldevia/" + defaultShader);
		
		collection.gameObject.transform.parent = holder.transform;
		collection.gameObject.name = proxyAtlasName;
		
		// Every sprite added since BeginNewAtlas shares the one new collection.
		foreach (var renderInfo in proxyRenderList) {
			
			renderInfo.collection = collection;
		}
		
		// Destroys the temporary sprite objects and the render camera now that the atlas texture
		// has been captured.
		ClearAtlasSupport ();
	}
	
	private void ClearAtlasSupport () {
		
		// DestroyImmediate removes each object at once rather than at the end of the frame, before
		// the lists are cleared.
		for (int i = spriteInfoList.Count - 1; i > -1; i --) {
			
			KJSpriteInfo spriteInfo = spriteInfoList [i];
			Object.DestroyImmediate (spriteInfo.gameObject);
		}
		
		if (renderCamera != null) {
			
			Object.DestroyImmediate (renderCamera.gameObject);
			renderCamera = null;
		}
		
		proxyAtlasName = string.Empty;
		
		spriteInfoList.Clear ();
		proxyRenderList.Clear ();
	}
	
	public class KJRenderInfo {
		public tk2dSpriteCollectionData collection;
		public string spriteId;
		public string name;
	}
	
	public static tk2dSpriteCollectionData CollectionFromTexture (string textureName, string directory = "", float pixelSize = -1f, string shader = "KJ Lighten") {
		
		return Singleton._CollectionFromTexture (textureName, directory, pixelSize, shader);
	}

	/// <summary>
	/// Loads the texture at the key and wraps the whole image as one sprite with id "N", anchored
	/// at its centre; a pixelSize of -1 means "use defaultPixelSize" (1); renderDict.Add throws if
	/// the key is already registered.
	/// </summary>
	private tk2dSpriteCollectionData _CollectionFromTexture (string textureName, string directory = "", float pixelSize = -1f, string shader = "KJ Lighten") {
		
		string directoryString = string.Empty;
		if (directory != string.Empty) { directoryString = directory + "/"; }
		
		string addString = directoryString + textureName;
		
		Texture2D tex = Resources.Load <Texture2D> (addString);
		Rect rect = new Rect (0f, 0f, tex.width, tex.height);
		tk2dSpriteCollectionData collection;
		
		if (pixelSize == -1f) {
			
			pixelSize = defaultPixelSize;
		}
			
		collection = tk2dSpriteCollectionData.CreateFromTexture (tex, 
																	tk2dSpriteCollectionSize.PixelsPerMeter (pixelSize),
																	new string [] { "N" },
																	new Rect [] { rect },
																	new Vector2 [] { rect.center });
		
			
		collection.spriteCollectionName = addString;
		collection.transform.parent = holder.transform;
		collection.gameObject.name = "SC: " + addString;

		collection.material.shader = Shader.Find ("Meldevia/" + shader);
					
		KJRenderInfo renderInfo = new KJRenderInfo ();
		renderInfo.name = addString;
		renderInfo.collection = collection;
		renderInfo.spriteId = "N";
		renderDict.Add (addString, renderInfo);
		
		return collection;
	}

	//SORTING
	private class SpriteSorter : IComparer <KJSpriteInfo> {
		
		public int Compare (KJSpriteInfo sprite1, KJSpriteInfo sprite2) {
			
			if (sprite1.sprite.rect.width > sprite2.sprite.rect.width) { return -1; }
			else if (sprite1.sprite.rect.width < sprite2.sprite.rect.width) { return 1; }
			return 0;
		}
	}
}
