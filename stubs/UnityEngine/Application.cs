// Unity engine stand-in: Application, Screen, Time, Input, Debug, Random, GUI and the attributes
// scripts put on their members.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		/// <summary>
		/// The platform is always LinuxPlayer in this stub, whatever machine runs it, unlike Unity,
		/// which reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>PERSISTENT_DATA_PATH if set, else ~/.config/unity3d/Game (created).</summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Game");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		/// <summary>
		/// Only prints the address in this stub, unlike Unity, which opens it in the system
		/// browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void LoadLevel(int index) { World.RequestLoad(index, false); }
		public static void LoadLevelAdditive(string name) { World.RequestLoad(World.SceneIndexOf(name), true); }
		public static string loadedLevelName { get { return World.sceneName; } }

		static byte[] s_Blank;

		/// <summary>Writes a blank PNG of the screen's size (relative paths: the working directory).</summary>
		public static void CaptureScreenshot(string filename)
		{
			// In this stub the file holds a blank image made once at the first call, not the
			// rendered frame that Unity writes.
			if (s_Blank == null) s_Blank = BlankPng(Screen.width, Screen.height);
			File.WriteAllBytes(filename, s_Blank);
		}

		static byte[] BlankPng(int w, int h)
		{
			var raw = new byte[(w * 3 + 1) * h];
			var idat = new MemoryStream();
			using (var z = new ZLibStream(idat, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new byte[13];
			BigEndian(ihdr, 0, w); BigEndian(ihdr, 4, h);
			ihdr[8] = 8; ihdr[9] = 2; // 8-bit RGB
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", idat.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			BigEndian(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			var tail = new byte[4];
			BigEndian(tail, 0, (int)~crc);
			s.Write(tail, 0, 4);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 720 by 1280 in this stub, unlike Unity, which reports the real
		/// window or display size.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public static class Time
	{
		public static float deltaTime { get { return World.deltaTime; } }
	}

	/// <summary>Mouse and touch as the host sets them (Host.Touch): down and held during the next frame,
	/// up in the frame after.</summary>
	public static class Input
	{
		internal static Vector3 position;
		internal static bool down, held, up, releaseNext;
		internal static Vector3? pending;

		internal static void Reset() { position = Vector3.zero; down = held = up = releaseNext = false; pending = null; }

		internal static void BeginFrame()
		{
			down = up = false;
			if (releaseNext) { up = true; held = false; releaseNext = false; }
			if (pending.HasValue)
			{
				position = pending.Value;
				pending = null;
				down = held = true;
				releaseNext = true;
			}
		}

		public static Vector3 mousePosition { get { return position; } }
		/// <summary>
		/// Only button 0 ever reads as pressed in this stub, unlike Unity, which also reports
		/// buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Console.WriteLine("Error: " + (message == null ? "Null" : message.ToString())); }

		/// <summary>An exception a script threw: logged as an error with a short stack, as Unity does.</summary>
		public static void LogException(Exception exception)
		{
			var lines = new List<string> { exception.GetType().Name + ": " + exception.Message };
			foreach (string l in (exception.StackTrace ?? "").Split('\n'))
				if (lines.Count < 7 && l.Trim().Length > 0 && !l.Contains(" System.Reflection.") && !l.Contains(" InvokeStub_")) lines.Add("  " + l.Trim());
			LogError(string.Join("\n", lines));
		}
	}

	/// <summary>Seeded with a fixed value, so a run is the same each time.</summary>
	public static class Random
	{
		/// <summary>
		/// A fixed seed makes every run draw the same numbers, unlike Unity, which seeds its
		/// generator differently at each start.
		/// </summary>
		const int DefaultSeed = 1;
		static System.Random rng = new System.Random(DefaultSeed);

		internal static void Reset() { rng = new System.Random(DefaultSeed); }
		/// <summary>min inclusive, max exclusive (min when max &lt;= min).</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>min and max inclusive.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static float value { get { return (float)(rng.Next(0, 16777217) / 16777216.0); } }
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
	}

	// ---- attributes ----

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
