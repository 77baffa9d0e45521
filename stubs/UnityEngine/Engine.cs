// Stand-in for the Unity engine: the frame loop and object registry the host drives (Engine), Time, Debug, Application, Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	// Host-facing, not Unity API: runs frames, builds prefab templates, registers resources.
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static string pendingScene;

		public static string ActiveScene { get; set; } = "";
		public static Action<string> SceneLoaded;
		public static int FrameCount { get; private set; }

		public static void Reset() {
			foreach (var go in objects.ToArray()) Kill(go);
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			resources.Clear();
			Resources.cache.Clear();
			PhysicsSim.contacts.Clear();
			pendingScene = null;
			Time.timeScale = 1;
			Time.deltaTime = Time.unscaledDeltaTime = 0;
			Input.Clear();
			ActiveScene = "";
			FrameCount = 0;
		}

		public static void Step(float dt) {
			FrameCount++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Input.BeginFrame();
			RunStarts();
			RunCoroutines();
			// FixedUpdate runs exactly once per frame here with that frame's deltaTime, unlike
			// Unity, which runs it on a fixed timestep and so may call it zero or several times in
			// one frame.
			foreach (var b in Behaviours()) if (Runs(b)) Send(b, "FixedUpdate", null);
			PhysicsSim.Step(Time.deltaTime);
			foreach (var b in Behaviours()) if (Runs(b)) Send(b, "Update", null);
			foreach (var go in objects.ToArray())
				if (go.live && go.activeInHierarchy)
					foreach (var c in go.comps) if (c is Animator a && a.enabled) a.time += Time.deltaTime * a.speed;
			ApplyDestroys();
			if (pendingScene != null) LoadNow();
		}

		public static GameObject MakePrefab(GameObject go) {
			if (go.trans.parentT != null) { go.trans.parentT.children.Remove(go.trans); go.trans.parentT = null; }
			SetTemplate(go, true);
			return go;
		}
		public static void RegisterResource(string path, Object obj) { resources[path] = obj; }
		public static void Click(GameObject go) { SendAll(go, "OnMouseDown", null); }

		// ---- internals used by the other engine classes
		internal static void SetTemplate(GameObject go, bool template) {
			go.template = template;
			foreach (var c in go.trans.children) SetTemplate(c.go, template);
		}

		// Awake for components not yet awoken in a live, active hierarchy
		internal static void Wake(GameObject go) {
			if (go.live && go.activeInHierarchy) WakeTree(go);
		}
		static void WakeTree(GameObject go) {
			if (!go.activeFlag || go.destroyed) return;
			foreach (var c in go.comps.ToArray())
				if (!c.awoken && !c.destroyed) { c.awoken = true; Send(c, "Awake", null); }
			foreach (var ch in go.trans.children.ToArray()) WakeTree(ch.go);
		}

		internal static GameObject Find(string path) {
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (var go in objects) {
				if (!go.live || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.trans;
				int i = parts.Length - 2;
				for (; i >= 0; i--) {
					t = t.parentT;
					if (t == null || t.go.name != parts[i]) break;
				}
				if (i < 0 && (!rooted || t.parentT == null)) return go;
			}
			return null;
		}

		static List<MonoBehaviour> Behaviours() {
			var l = new List<MonoBehaviour>();
			foreach (var go in objects)
				if (go.live) foreach (var c in go.comps) if (c is MonoBehaviour m) l.Add(m);
			return l;
		}
		static bool Runs(MonoBehaviour b) { return b.started && !b.destroyed && b.enabled && b.go.live && b.go.activeInHierarchy; }

		static void RunStarts() {
			for (int pass = 0; pass < 10; pass++) {
				bool any = false;
				foreach (var b in Behaviours())
					if (b.awoken && !b.started && !b.destroyed && b.enabled && b.go.live && b.go.activeInHierarchy) {
						b.started = any = true;
						Send(b, "Start", null);
					}
				if (!any) break;
			}
		}

		// ---- messages by name, private ones included; the most derived declaration wins
		sealed class Msg { public MethodInfo m; public int args; }
		static readonly Dictionary<(Type, string), Msg> msgs = new Dictionary<(Type, string), Msg>();

		internal static void Send(Component c, string name, object arg) {
			if (!(c is MonoBehaviour)) return;
			Msg msg;
			var key = (c.GetType(), name);
			if (!msgs.TryGetValue(key, out msg)) {
				for (Type t = c.GetType(); msg == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) { msg = new Msg { m = m, args = m.GetParameters().Length }; break; }
				msgs[key] = msg;
			}
			if (msg == null) return;
			if (msg.args == 1 && arg != null && !msg.m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) return;
			try {
				msg.m.Invoke(c, msg.args == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				LogException(e.InnerException ?? e, c.GetType().Name + "." + name);
			}
		}
		internal static void SendAll(GameObject go, string name, object arg) {
			if (!go.live || !go.activeInHierarchy) return;
			foreach (var c in go.comps.ToArray()) if (!c.destroyed) Send(c, name, arg);
		}

		// Unity logs an exception thrown by a script and goes on with the frame.
		static readonly HashSet<string> logged = new HashSet<string>();
		internal static void LogException(Exception e, string where) {
			string head = e.GetType().Name + ": " + e.Message + " (in " + where + ")";
			var stack = new List<string>();
			foreach (var line in (e.StackTrace ?? "").Split('\n')) if (!line.Contains(" System.Reflection.") && !line.Contains("InvokeStub_")) stack.Add(line.TrimEnd());
			string trace = string.Join(Environment.NewLine, stack);
			// The same exception and stack are printed only once here, while Unity logs an
			// exception every time a script throws it.
			if (logged.Add(head + trace)) Console.Error.WriteLine(head + Environment.NewLine + trace);
		}

		// ---- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			if (!owner.go.live || !owner.go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}
		static void Advance(Coroutine co) {
			while (true) {
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); } catch (Exception e) { LogException(e, co.owner.GetType().Name + " coroutine"); co.done = true; return; }
				if (!more) {
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				co.frame = FrameCount;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				// Any yielded value other than a nested IEnumerator resumes on the next frame
				// here, whereas Unity holds a coroutine on a yield instruction such as
				// WaitForSeconds until it completes.
				return; // null, a WWW (already done) or anything else: next frame
			}
		}
		static void RunCoroutines() {
			foreach (var co in coroutines.ToArray()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.go.live || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				if (co.frame < FrameCount) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- destroy at end of frame, scene loads
		internal static void QueueDestroy(Object obj) {
			if (obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}
		static void ApplyDestroys() {
			for (int i = 0; i < destroyQueue.Count; i++) {
				Object o = destroyQueue[i];
				if (o.destroyed) continue;
				if (o is GameObject go) Kill(go);
				else if (o is Component c && !(c is Transform)) { c.go.comps.Remove(c); c.destroyed = true; }
				else if (!(o is Component)) o.destroyed = true;
			}
			destroyQueue.Clear();
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
		}
		static void Kill(GameObject go) {
			Transform t = go.trans;
			if (t.parentT != null && !t.parentT.destroyed) t.parentT.children.Remove(t);
			go.destroyed = true;
			foreach (var c in go.comps) c.destroyed = true;
			foreach (var ch in t.children.ToArray()) Kill(ch.go);
		}
		internal static void RequestLoad(string scene) { pendingScene = scene; }
		static void LoadNow() {
			string scene = pendingScene;
			pendingScene = null;
			foreach (var go in objects.ToArray())
				if (!go.destroyed && !go.template && go.trans.parentT == null && !go.keep) Kill(go);
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			ActiveScene = scene;
			if (SceneLoaded != null) SceneLoaded(scene);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application {
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static string loadedLevelName { get { return Engine.ActiveScene; } }
		/// <summary>
		/// This stub always reports LinuxPlayer, while Unity reports the platform the game is
		/// actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 1280 x 720 here, unlike Unity, which gives the current
		/// resolution.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class MultilineAttribute : Attribute { }
}
