// Unity engine stand-in: DllImport("__Internal") (code linked into the app binary on a phone) is
// resolved to libinternal.so in the game's output folder, for every assembly that uses the engine.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	internal static class NativeInternal
	{
		static bool s_Hooked;

		internal static void Hook()
		{
			if (s_Hooked) return;
			s_Hooked = true;
			AppDomain.CurrentDomain.AssemblyLoad += (sender, e) => Register(e.LoadedAssembly);
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) Register(asm);
		}

		static void Register(Assembly asm)
		{
			if (!World.ReferencesEngine(asm)) return;
			try { NativeLibrary.SetDllImportResolver(asm, Resolve); }
			catch (InvalidOperationException) { } // a resolver is already set for it
		}

		static IntPtr Resolve(string libraryName, Assembly asm, DllImportSearchPath? searchPath)
		{
			if (libraryName != "__Internal") return IntPtr.Zero;
			string path = Path.Combine(AppContext.BaseDirectory, "libinternal.so");
			return File.Exists(path) ? NativeLibrary.Load(path) : IntPtr.Zero;
		}
	}
}
