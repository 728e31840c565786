// Unity engine stand-in: what the scripts touch of drawing (nothing is drawn): Renderer,
// SpriteRenderer, Material, Shader, Sprite, Texture2D, Camera (screen <-> world), Canvas.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material m_SharedMaterial;
		[NonSerialized] Material m_Material; // this renderer's own copy, made when .material is first read

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public bool isVisible { get { return m_Enabled && (object)gameObject != null && gameObject.activeInHierarchy; } }

		public Material sharedMaterial
		{
			get
			{
				if (!Object.IsNull(m_Material)) return m_Material;
				if ((object)m_SharedMaterial == null) m_SharedMaterial = Material.Default;
				return m_SharedMaterial;
			}
			set { m_SharedMaterial = value; m_Material = null; }
		}

		/// <summary>The renderer's own material: reading it the first time copies the shared one.</summary>
		public Material material
		{
			get
			{
				if (Object.IsNull(m_Material))
				{
					Material shared = (object)m_SharedMaterial == null || m_SharedMaterial.m_Destroyed ? Material.Default : m_SharedMaterial;
					m_Material = new Material(shared);
					m_Material.name = shared.name + " (Instance)";
				}
				return m_Material;
			}
			set { m_SharedMaterial = value; m_Material = value; }
		}
		public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
		public Material[] sharedMaterials { get { return new[] { sharedMaterial }; } set { sharedMaterial = value.Length > 0 ? value[0] : null; } }

		internal override void OnCloned(Component source)
		{
			var src = (Renderer)source;
			if (!Object.IsNull(src.m_Material)) m_SharedMaterial = src.m_Material;
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
	}

	public sealed class MeshRenderer : Renderer { }

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		static Material s_Default;
		internal static Material Default
		{
			get
			{
				if (IsNull(s_Default)) s_Default = new Material(Shader.Find("Sprites/Default")) { name = "Sprites-Default" };
				return s_Default;
			}
		}
		internal static void Reset() { s_Default = null; }

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public int renderQueue { get; set; } = -1;

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			renderQueue = source.renderQueue;
			name = source.name;
		}

		public bool HasProperty(string propertyName) { return propertyName == "_Color" || propertyName == "_MainTex" || propertyName == "_TintColor"; }
		public Color GetColor(string propertyName) { return color; }
		public void SetColor(string propertyName, Color value) { color = value; }
		public float GetFloat(string propertyName) { return 0f; }
		public void SetFloat(string propertyName, float value) { }
	}

	public class Texture : Object
	{
		internal int m_Width, m_Height;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

		/// <summary>Takes the image's size from a PNG's IHDR chunk (the pixels are not kept).</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71) return false;
			m_Width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			m_Height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
		public void Apply() { }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }

		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
		}
	}

	/// <summary>The one camera: orthographic, size 5, at the world origin, over a 720x1280 screen.</summary>
	public sealed class Camera : Behaviour
	{
		static Camera s_Main;

		public static Camera main
		{
			get
			{
				if (IsNull(s_Main))
				{
					var go = new GameObject("Main Camera", true) { m_Hidden = true, m_Tag = "MainCamera" };
					s_Main = go.AddComponent<Camera>();
				}
				return s_Main;
			}
		}
		internal static void Reset() { s_Main = null; }

		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public Color backgroundColor { get; set; } = Color.black;

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool overrideSorting { get; set; }
		public Camera worldCamera { get; set; }
		public float planeDistance { get; set; } = 100f;
	}
}
