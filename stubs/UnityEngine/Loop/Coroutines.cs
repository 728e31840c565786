// Unity engine stand-in: running coroutines (yield null, WaitForSeconds on simulated time,
// WaitForEndOfFrame, nested IEnumerator/Coroutine, custom yield instructions such as WWW).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Coroutines
	{
		internal enum Wait { Frame, Seconds, EndOfFrame, Coroutine, Custom }

		internal static readonly List<Coroutine> all = new List<Coroutine>();
		static bool inEndOfFrame;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (Object.IsNull(owner) || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner?.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine };
			all.Add(co);
			Step(co);
			return co;
		}

		/// <summary>Runs the coroutine to its next yield and records what it waits for.</summary>
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				bool more;
				try { more = co.routine.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; }
				if (co.done) return;
				if (!more) { Finish(co); return; }
				object y = co.routine.Current;
				co.readyFrame = World.frame + 1;
				if (y is WaitForSeconds ws) { co.wait = Wait.Seconds; co.resumeAt = World.time + ws.m_Seconds; return; }
				if (y is WaitForEndOfFrame) { co.wait = Wait.EndOfFrame; co.readyFrame = inEndOfFrame ? World.frame + 1 : World.frame; return; }
				if (y is CustomYieldInstruction cy) { co.wait = Wait.Custom; co.custom = cy; return; }
				Coroutine child = y as Coroutine;
				if (y is IEnumerator e)
				{
					child = new Coroutine { owner = co.owner, routine = e };
					all.Add(child);
					Step(child);
				}
				if (child != null)
				{
					if (child.done) continue;
					co.wait = Wait.Coroutine;
					co.waitingFor = child;
					return;
				}
				co.wait = Wait.Frame;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			foreach (Coroutine w in all.ToArray())
				if (!w.done && w.wait == Wait.Coroutine && ReferenceEquals(w.waitingFor, co))
				{
					w.waitingFor = null;
					Step(w);
				}
		}

		internal static void Stop(Predicate<Coroutine> which)
		{
			foreach (Coroutine co in all)
				if (which(co)) co.done = true;
		}

		static bool OwnerGone(Coroutine co) { return Object.IsNull(co.owner) || !co.owner.gameObject.activeInHierarchy; }

		/// <summary>The frame's coroutine phase: resumes those waiting a frame, seconds or a custom wait.</summary>
		internal static void Tick()
		{
			foreach (Coroutine co in all.ToArray())
			{
				if (co.done) continue;
				if (OwnerGone(co)) { co.done = true; continue; }
				if (co.readyFrame > World.frame) continue;
				if (co.wait == Wait.Frame
					|| (co.wait == Wait.Seconds && World.time >= co.resumeAt - World.Eps)
					|| (co.wait == Wait.Custom && !co.custom.keepWaiting))
					Step(co);
			}
			all.RemoveAll(c => c.done);
		}

		internal static void EndOfFrame()
		{
			inEndOfFrame = true;
			foreach (Coroutine co in all.ToArray())
			{
				if (co.done || co.wait != Wait.EndOfFrame || co.readyFrame > World.frame) continue;
				if (OwnerGone(co)) { co.done = true; continue; }
				Step(co);
			}
			inEndOfFrame = false;
			all.RemoveAll(c => c.done);
		}
	}
}
