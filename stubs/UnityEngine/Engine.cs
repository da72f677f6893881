// Stand-in for the Unity engine (not Unity itself): the player loop that the host drives. A frame is
// 1/60 s: Start for components not yet started, a physics step, Update, coroutines, pending
// destroys, then a pending level load. Script exceptions are printed as a console would and kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static string pendingLevel;
		internal static bool quitRequested;
		internal static readonly List<string> sounds = new List<string>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> deferredAwake;
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static int frameCount { get; private set; }
		public static TextWriter output = Console.Out;
		public static readonly List<string> errors = new List<string>();
		public static bool QuitRequested => quitRequested;
		public static IReadOnlyList<GameObject> Objects => objects.Where(o => !o.destroyed).ToList();

		// The sounds played since the last call.
		public static List<string> TakeSounds()
		{
			List<string> played = sounds.ToList();
			sounds.Clear();
			return played;
		}

		public static void RegisterLevel(string name, Action build) => levels[name] = build;

		// All objects go, the level's builder makes the new ones, then their Awakes run.
		public static void LoadLevel(string name)
		{
			ClearScene();
			Application.loadedLevelName = name;
			deferredAwake = new List<MonoBehaviour>();
			try { levels[name](); }
			finally
			{
				List<MonoBehaviour> awake = deferredAwake;
				deferredAwake = null;
				foreach (MonoBehaviour mb in awake) Call(mb, "Awake");
			}
		}

		static void ClearScene()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			pendingDestroy.Clear();
			PhysicsWorld.Clear();
			pendingLevel = null;
		}

		internal static void Register(MonoBehaviour mb)
		{
			behaviours.Add(mb);
			if (deferredAwake != null) deferredAwake.Add(mb);
		}

		// Awake runs at once for a copy made by Instantiate.
		internal static void Awaken(GameObject copy)
		{
			if (deferredAwake != null) return;
			foreach (MonoBehaviour mb in Tree(copy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList()) Call(mb, "Awake");
		}

		static IEnumerable<GameObject> Tree(GameObject root) =>
			new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

		public static void Step()
		{
			// Routines started during this frame resume on the next one.
			var resumable = routines.ToList();
			foreach (MonoBehaviour mb in behaviours.Where(b => !b.started).ToList())
			{
				if (mb.IsDead || mb.started) continue;
				mb.started = true;
				Call(mb, "Start");
			}
			PhysicsWorld.Step(Time.deltaTime);
			foreach (MonoBehaviour mb in behaviours.Where(b => b.started).ToList())
				if (!mb.IsDead) Call(mb, "Update");
			foreach (var r in resumable)
			{
				routines.Remove(r);
				if (r.owner.IsDead) continue;
				(r.routine.Current as WWW)?.Wait();
				Advance(r.owner, r.routine);
			}
			frameCount++;
			FlushDestroys();
			Input.keysDown.Clear();
			Input.mouseDown[0] = Input.mouseDown[1] = Input.mouseDown[2] = false;
			Input.axes.Clear();
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}

		static void FlushDestroys()
		{
			List<Object> doomed = pendingDestroy.ToList();
			pendingDestroy.Clear();
			foreach (Object obj in doomed)
			{
				if (obj.IsDead) continue;
				if (obj is GameObject go)
				{
					go.transform.parentTransform?.children.Remove(go.transform);
					foreach (GameObject o in Tree(go).ToList()) o.destroyed = true;
				}
				else if (obj is Component c && !(c is Transform))
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					c.gameObject.colliders.Remove(c as Collider);
					if (c == c.gameObject.body) c.gameObject.body = null;
				}
			}
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.IsDead);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Advance(owner, routine);
			return new Coroutine();
		}

		// Runs the routine to its next yield; a yielded WWW is waited for when the routine resumes.
		static void Advance(MonoBehaviour owner, IEnumerator routine)
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Report(owner, "coroutine", e); return; }
			if (more) routines.Add((owner, routine));
		}

		// Callbacks are found by name, private ones too.
		public static void Call(MonoBehaviour mb, string method, params object[] args)
		{
			if (mb is null) return;
			var key = (mb.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(mb, method, e.InnerException); }
		}

		static void Report(MonoBehaviour mb, string method, Exception e)
		{
			string line = e.GetType().Name + ": " + e.Message + "\n  at " + mb.GetType().Name + "." + method + " ()";
			errors.Add(line);
			output.WriteLine(line);
		}

		// The host's input for the next frame; one-frame presses are cleared after each frame.
		public static void SetKey(string key, bool held) { if (held) Input.heldKeys.Add(key); else Input.heldKeys.Remove(key); }
		public static void PressKey(KeyCode key) => Input.keysDown.Add(key);
		public static void SetMouseButton(int button, bool held, bool pressedNow)
		{
			Input.mouseHeld[button] = held;
			Input.mouseDown[button] = pressedNow;
		}
		public static void SetAxis(string axis, float value) => Input.axes[axis] = value;

		// For tests: a clean engine with nothing loaded.
		public static void Reset()
		{
			ClearScene();
			quitRequested = false;
			sounds.Clear();
			errors.Clear();
			frameCount = 0;
			Input.heldKeys.Clear();
			Input.keysDown.Clear();
			Input.axes.Clear();
			Input.mousePosition = new Vector3(512, 384, 0);
			for (int i = 0; i < 3; i++) Input.mouseHeld[i] = Input.mouseDown[i] = false;
			Screen.lockCursor = false;
		}
	}
}
