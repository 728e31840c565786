// Unity engine stand-in: calling script methods by name (lifecycle methods, SendMessage, Invoke,
// animation events), whatever their visibility, including those declared on base classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		static readonly Dictionary<KeyValuePair<Type, string>, List<MethodInfo>> cache = new Dictionary<KeyValuePair<Type, string>, List<MethodInfo>>();

		/// <summary>The instance methods of that name on the script's class and its bases (below the
		/// engine's MonoBehaviour), most derived first, overridden ones left out.</summary>
		internal static List<MethodInfo> Methods(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			if (cache.TryGetValue(key, out var list)) return list;
			list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					if (list.Exists(o => SameParams(o, m))) continue;
					list.Add(m);
				}
			cache[key] = list;
			return list;
		}

		static bool SameParams(MethodInfo a, MethodInfo b)
		{
			ParameterInfo[] pa = a.GetParameters(), pb = b.GetParameters();
			if (pa.Length != pb.Length) return false;
			for (int i = 0; i < pa.Length; i++)
				if (pa[i].ParameterType != pb[i].ParameterType) return false;
			return true;
		}

		/// <summary>The method to call with that argument (or none): a one-parameter method that takes the
		/// argument, else a parameterless one, else any one-parameter one.</summary>
		internal static MethodInfo Find(Type type, string name, object arg, bool hasArg)
		{
			List<MethodInfo> list = Methods(type, name);
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in list)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (none == null) none = m; }
				else if (ps.Length == 1)
				{
					Type pt = ps[0].ParameterType;
					bool fits = arg == null ? (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null) : pt.IsInstanceOfType(arg);
					if (hasArg && fits) return m;
					if (one == null) one = m;
				}
			}
			return none ?? one;
		}

		internal static object Invoke(object target, MethodInfo m, object arg, bool hasArg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length > 0)
			{
				Type pt = ps[0].ParameterType;
				object a = hasArg ? arg : null;
				if (a == null && pt.IsValueType) a = Activator.CreateInstance(pt);
				else if (a != null && !pt.IsInstanceOfType(a) && a is IConvertible && typeof(IConvertible).IsAssignableFrom(pt)) a = Convert.ChangeType(a, pt);
				args = new object[] { a };
			}
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogError("Failed to call function " + m.Name + " of class " + m.DeclaringType.Name + ": " + e.Message); }
			return null;
		}

		/// <summary>Calls the method; one that returns IEnumerator is started as a coroutine.</summary>
		internal static void InvokeOrStart(MonoBehaviour target, MethodInfo m, object arg, bool hasArg)
		{
			object r = Invoke(target, m, arg, hasArg);
			if (r is IEnumerator e && (object)target != null) Coroutines.Start(target, e);
		}

		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> lifecycle = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		internal static void CallLifecycle(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
		{
			var key = new KeyValuePair<Type, string>(mb.GetType(), name);
			if (!lifecycle.TryGetValue(key, out MethodInfo m))
				lifecycle[key] = m = Methods(mb.GetType(), name).Find(x => x.GetParameters().Length == (hasArg ? 1 : 0));
			if (m != null) InvokeOrStart(mb, m, arg, hasArg);
		}

		/// <summary>SendMessage: calls the method on every script of the (active) object.</summary>
		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			if (Object.IsNull(go) || !go.activeInHierarchy) return;
			bool found = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
				MethodInfo m = Find(mb.GetType(), name, arg, hasArg);
				if (m == null) continue;
				found = true;
				InvokeOrStart(mb, m, arg, hasArg);
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
