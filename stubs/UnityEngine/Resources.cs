// Unity engine stand-in: Resources (assets the host registered by path, else text files under
// Resources/ beside the game's assembly), TextAsset, WWW (reads a local file, done a frame later).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

		internal static void Add(string path, Object asset)
		{
			if (!assets.TryGetValue(path, out var list)) assets[path] = list = new List<Object>();
			list.Add(asset);
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (assets.TryGetValue(path, out var list))
				foreach (Object o in list)
					if (!Object.IsNull(o) && systemTypeInstance.IsInstanceOfType(o)) return o;
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file)) return null;
			return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
		}

		/// <summary>Every asset registered under the path (or a folder below it), in order.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			var found = new List<T>();
			foreach (var entry in assets)
				if (entry.Key == path || entry.Key.StartsWith(path.TrimEnd('/') + "/") || path == "")
					foreach (Object o in entry.Value)
						if (!Object.IsNull(o) && o is T t) found.Add(t);
			return found.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public string text { get { return Utf8(m_Bytes); } }
		public override string ToString() { return text; }

		internal static string Utf8(byte[] b)
		{
			int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(b, skip, b.Length - skip);
		}
	}

	/// <summary>Reads a local file ("file://" address or a plain path); as a download, it is done
	/// from the next frame on, never within the call that starts it.</summary>
	public class WWW : CustomYieldInstruction
	{
		readonly byte[] m_Bytes;
		readonly int m_Frame = World.frame;

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			try { m_Bytes = File.ReadAllBytes(path); }
			catch (Exception e) { error = (e is FileNotFoundException || e is DirectoryNotFoundException) ? "404 Not Found: " + url : e.Message; }
		}

		public string error { get; private set; }
		public bool isDone { get { return World.frame > m_Frame; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public override bool keepWaiting { get { return !isDone; } }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
	}
}
