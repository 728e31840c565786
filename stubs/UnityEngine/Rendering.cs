// Unity engine stand-in: what the scripts touch of drawing (nothing is drawn): Renderer,
// SpriteRenderer, Material, Sprite, Texture2D, Camera (screen <-> world), Canvas.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] Material m_SharedMaterial;
		[NonSerialized] Material m_Material; // this renderer's own copy, made when .material is first read

		public int sortingOrder { get; set; }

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
		}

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
	}

	public class Material : Object
	{
		static Material s_Default;
		internal static Material Default
		{
			get
			{
				if (IsNull(s_Default)) s_Default = new Material { name = "Sprites-Default" };
				return s_Default;
			}
		}
		internal static void Reset() { s_Default = null; }

		public Color color { get; set; } = Color.white;

		Material() { }
		public Material(Material source)
		{
			color = source.color;
			name = source.name;
		}
	}

	public sealed class Texture2D : Object
	{
		int m_Width, m_Height;
		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }

		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }

		/// <summary>Takes the image's size from a PNG's IHDR chunk (the pixels are not kept).</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71) return false;
			m_Width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			m_Height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public sealed class Sprite : Object
	{
		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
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

		const float OrthographicSize = 5f;

		float UnitsPerPixel { get { return 2f * OrthographicSize / Screen.height; } }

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
	}

	public sealed class Canvas : Behaviour { }
}
