// Unity engine stand-in: Application, Screen, Time, Input, Debug, Random, GUI, SystemInfo and the
// attributes scripts put on their members.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
		Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public static class Application
	{
		internal static bool quitRequested;

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return false; } }
		public static int targetFrameRate { get; set; } = -1;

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
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		public static string temporaryCachePath { get { return Path.GetTempPath().TrimEnd('/'); } }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { quitRequested = true; }

		public static void LoadLevel(int index) { World.RequestLoad(index, false); }
		public static void LoadLevel(string name) { World.RequestLoad(World.SceneIndexOf(name), false); }
		public static void LoadLevelAdditive(int index) { World.RequestLoad(index, true); }
		public static void LoadLevelAdditive(string name) { World.RequestLoad(World.SceneIndexOf(name), true); }
		public static int loadedLevel { get { return World.sceneIndex; } }
		public static string loadedLevelName { get { return World.sceneName; } }
		public static int levelCount { get { return World.scenes.Count; } }
		public static bool isLoadingLevel { get { return World.pendingLoads.Count > 0; } }

		static byte[] s_Blank;

		/// <summary>Writes a blank PNG of the screen's size (relative paths: the working directory).</summary>
		public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
		public static void CaptureScreenshot(string filename, int superSize)
		{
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
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static float dpi { get { return 320f; } }
		public static bool fullScreen { get; set; } = true;
		public static int sleepTimeout { get; set; }
	}

	public static class Time
	{
		public static float deltaTime { get { return World.deltaTime; } }
		public static float unscaledDeltaTime { get { return Host.Step; } }
		public static float smoothDeltaTime { get { return World.deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get { return (float)World.time; } }
		public static float unscaledTime { get { return (float)World.unscaledTime; } }
		public static float realtimeSinceStartup { get { return (float)World.unscaledTime; } }
		public static float timeSinceLevelLoad { get { return (float)World.time; } }
		public static int frameCount { get { return World.frame; } }
		public static float timeScale { get { return World.timeScale; } set { World.timeScale = value; } }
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
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static int touchCount { get { return held ? 1 : 0; } }
		public static bool touchSupported { get { return true; } }
		public static bool multiTouchEnabled { get; set; }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogWarning(object message, Object context) { Log(message); }
		public static void LogWarningFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogError(object message) { Console.WriteLine("Error: " + (message == null ? "Null" : message.ToString())); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

		/// <summary>An exception a script threw: logged as an error with a short stack, as Unity does.</summary>
		public static void LogException(Exception exception)
		{
			var lines = new List<string> { exception.GetType().Name + ": " + exception.Message };
			foreach (string l in (exception.StackTrace ?? "").Split('\n'))
				if (lines.Count < 7 && l.Trim().Length > 0 && !l.Contains(" System.Reflection.") && !l.Contains(" InvokeStub_")) lines.Add("  " + l.Trim());
			LogError(string.Join("\n", lines));
		}
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f) { }
		public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
	}

	/// <summary>Seeded with a fixed value, so a run is the same each time.</summary>
	public static class Random
	{
		const int DefaultSeed = 1;
		static System.Random rng = new System.Random(DefaultSeed);
		static int s_Seed = DefaultSeed;

		internal static void Reset() { InitState(DefaultSeed); }
		public static void InitState(int seed) { s_Seed = seed; rng = new System.Random(seed); }
		public static int seed { get { return s_Seed; } set { InitState(value); } }
		/// <summary>min inclusive, max exclusive (min when max &lt;= min).</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>min and max inclusive.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static float value { get { return (float)(rng.Next(0, 16777217) / 16777216.0); } }
		public static Vector2 insideUnitCircle
		{
			get { float a = Range(0f, 2f * Mathf.PI), r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); }
		}
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static int depth { get; set; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
		public static string deviceModel { get { return "Linux"; } }
		public static string operatingSystem { get { return "Linux"; } }
		public static int systemMemorySize { get { return 4096; } }
	}

	// ---- attributes ----

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class PropertyAttribute : Attribute { }
	public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
	public sealed class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute() { height = 8f; } public SpaceAttribute(float height) { this.height = height; } }
	public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
	public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

	public enum RuntimeInitializeLoadType { AfterSceneLoad = 0, BeforeSceneLoad = 1 }
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
		public RuntimeInitializeLoadType loadType { get; set; }
		public RuntimeInitializeOnLoadMethodAttribute() { }
		public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { this.loadType = loadType; }
	}
}
