// Stand-in for Unity's uGUI Graphic, Image, Text, Mask and CanvasScaler (UnityEngine.UI), for running Sonny's scripts without the engine.
using System;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] Material m_Material;

		public Color color { get { return m_Color; } set { m_Color = value; } }
		public Material material { get { return m_Material; } set { m_Material = value; } }
		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }

		// Nothing is drawn, so there is no mesh to rebuild.
		public void SetVerticesDirty() { }
	}

	public class Image : Graphic
	{
		[SerializeField] Sprite m_Sprite;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

		public void SetNativeSize()
		{
			if (m_Sprite != null) rectTransform.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
		}
	}

	public class Text : Graphic
	{
		const int FontSize = 14;
		[SerializeField] string m_Text = "";

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public TextAnchor alignment { get; set; }

		// Lines (wrapped at the rect's width, half a font size a letter) times the line height.
		public float preferredHeight
		{
			get
			{
				if (m_Text.Length == 0) return 0;
				RectTransform r = rectTransform;
				int perLine = r == null ? 0 : (int)(r.rect.width / (FontSize * .5f)), lines = 0;
				foreach (string line in m_Text.Split('\n')) lines += 1 + (perLine > 0 ? Math.Max(0, line.Length - 1) / perLine : 0);
				return lines * FontSize * 1.15f;
			}
		}
	}

	public class Mask : MonoBehaviour { }

	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800, 600);
	}
}
