// A stand-in for the Unity engine: the host-facing API (scenes, assets, input, the frame loop) and the engine's inner state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static List<string> GuiLabels = new List<string>();
		public static bool QuitRequested;
		public static string LoadedSceneName { get { return Application.loadedLevelName; } }
		public static int LoadedSceneIndex { get { return Engine.scene; } }

		public static void Reset()
		{
			foreach (GameObject go in Engine.objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			Engine.objects.Clear();
			Engine.sceneNames.Clear(); Engine.sceneBuilds.Clear();
			Engine.scene = -1; Engine.pendingLoad = -1; Engine.asyncLoad = null;
			Engine.coroutines.Clear(); Engine.invokes.Clear(); Engine.destroyQueue.Clear();
			Engine.time = 0; Engine.frameCount = 0; Engine.building = Engine.buildingAsset = false;
			Resources.assets.Clear();
			Input.Reset();
			// Seeded with 0 on every reset, so runs repeat exactly, where Unity seeds its
			// generator differently on each start.
			Random.rng = new System.Random(0);
			Physics.Reset();
			Time.timeScale = 1f;
			AudioListener.pause = false;
			GUI.color = Color.white; GUI.skin = null;
			GuiLabels.Clear();
			Debug.seen.Clear();
			QuitRequested = false;
			PlayerPrefs.Load();
		}

		public static void AddScene(string name, Action build) { Engine.sceneNames.Add(name); Engine.sceneBuilds.Add(build); }
		public static void LoadScene(int index) { Engine.Load(index); }

		public static GameObject BuildAsset(string path, Func<GameObject> build)
		{
			bool was = Engine.buildingAsset;
			Engine.buildingAsset = true;
			try
			{
				GameObject go = build();
				RegisterResource(path, go);
				return go;
			}
			finally { Engine.buildingAsset = was; }
		}
		public static void RegisterResource(string path, Object asset) { Resources.assets[path] = asset; }

		public static List<GameObject> AllObjects() { return new List<GameObject>(Engine.Live()); }

		public static void KeyDown(KeyCode key) { Input.nextDown.Add(key); }
		public static void KeyUp(KeyCode key) { Input.nextUp.Add(key); }
		public static void Touch(float x, float y)
		{
			Input.nextTouches.Add(new UnityEngine.Touch { fingerId = Input.nextTouches.Count, position = new Vector2(x, y), phase = TouchPhase.Began, tapCount = 1 });
		}

		public static void Run(float seconds) { for (int i = (int)Math.Round(seconds * 60f); i > 0; i--) Frame(); }
		public static void Frame() { Engine.Frame(); }
	}

	internal static class Engine
	{
		internal const float Dt = 1f / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<string> sceneNames = new List<string>();
		internal static List<Action> sceneBuilds = new List<Action>();
		internal static int scene = -1, pendingLoad = -1, frameCount;
		internal static AsyncOperation asyncLoad;
		internal static double time;
		internal static bool building, buildingAsset;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();

		internal class Invocation { public MonoBehaviour target; public string method; public double at; }

		// Live scene objects (assets left out), in creation order.
		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && !go.asset) yield return go;
		}

		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		// A method by name, private ones too, as Unity finds its messages.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (c.Name == name && c.GetParameters().Length <= 1) { m = c; break; }
			return methods[key] = m;
		}
		internal static object Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}
		// As Unity does, a script's exception is logged and the frame goes on.
		internal static void Report(Exception e)
		{
			// Only the first line of the stack trace is printed, to standard error, where Unity
			// logs the whole trace.
			string[] trace = (e.StackTrace ?? "").Split('\n');
			Console.Error.WriteLine(e.GetType().FullName + ": " + e.Message + (trace[0].Length > 0 ? " " + trace[0].Trim() : ""));
		}

		// Awake once, then OnEnable, as a component comes alive in an active object.
		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabledField && mb && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}
		internal static void Activate(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && go.activeInHierarchy) Wake((MonoBehaviour)c);
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) Activate(t.gameObject);
		}
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.awoken || mb.destroyed) continue;
				StopCoroutines(mb);
				if (mb.enabledField) Call(mb, "OnDisable");
			}
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) Deactivate(t.gameObject);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy && !go.asset) Deactivate(go);
				Kill(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			Component c = obj as Component;
			if (c is Transform) { DestroyNow(c.gameObject); return; }
			if (c != null)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && mb.enabledField && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
				c.gameObject.components.Remove(c);
				if (mb != null) { StopCoroutines(mb); invokes.RemoveAll(i => i.target == (object)mb); }
			}
			obj.destroyed = true;
		}
		static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour) { StopCoroutines((MonoBehaviour)c); invokes.RemoveAll(i => i.target == (object)c); }
			}
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			if (routine == null) return co;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour mb) { foreach (Coroutine c in coroutines) if (c.owner == (object)mb) c.done = true; }

		static bool Ready(Coroutine co)
		{
			object w = co.wait;
			if (w == null) return co.frame < frameCount;
			if (w is WaitForSeconds) return time >= co.until - 1e-6;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			return true;
		}

		// Runs a coroutine up to its next yield; a yielded IEnumerator runs nested at once.
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { co.done = true; Report(e); return; }
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.wait = y;
				co.frame = frameCount;
				if (y is WaitForSeconds) co.until = time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		static void Each(Action<MonoBehaviour> f)
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb && mb.awoken && mb.enabledField && go.activeInHierarchy) f(mb);
				}
		}

		internal static void Frame()
		{
			frameCount++;
			// Every frame advances the clock by exactly a sixtieth of a second times timeScale,
			// where Unity's frame time varies.
			time += Dt * Time.timeScale;
			Input.BeginFrame();
			Each(mb => { if (!mb.started) { mb.started = true; object r = Call(mb, "Start"); if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r); } });
			Each(mb => { if (mb.started) Call(mb, "Update"); });
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > time + 1e-6 || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (!i.target) continue;
				if (FindMethod(i.target.GetType(), i.method) == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.target, i.method);
			}
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && Ready(co)) Step(co);
			coroutines.RemoveAll(c => c.done);
			// Physics steps here after Update and the coroutines, while Unity runs its physics
			// step before Update.
			Physics.Step(Time.deltaTime);
			Host.GuiLabels.Clear();
			// OnGUI runs once a frame here, where Unity calls it several times a frame, once per
			// GUI event.
			Each(mb => { if (mb.started) Call(mb, "OnGUI"); });
			foreach (var d in destroyQueue.ToArray())
				if (d.Value <= time + 1e-6) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			if (asyncLoad != null)
			{
				// Loading finishes in a single frame: progress goes straight to 0.9 and, once
				// activation is allowed, the scene loads at the end of that frame; Unity also
				// holds at 0.9 while activation is held back, but gets there over several frames.
				asyncLoad.prog = 0.9f;
				if (asyncLoad.allowSceneActivation) { pendingLoad = asyncLoad.scene; asyncLoad.prog = 1f; asyncLoad.done = true; asyncLoad = null; }
			}
			if (pendingLoad >= 0) { int s = pendingLoad; pendingLoad = -1; Load(s); }
			Input.EndFrame();
		}

		internal static int SceneIndex(int index)
		{
			if (index < 0 || index >= sceneNames.Count) { Debug.LogError("Scene with build index " + index + " couldn't be loaded"); return -1; }
			return index;
		}
		internal static int SceneIndex(string name)
		{
			int i = sceneNames.IndexOf(name);
			if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return i;
		}
		internal static AsyncOperation LoadAsync(int index)
		{
			var op = new AsyncOperation { scene = index };
			if (index >= 0) asyncLoad = op;
			return op;
		}

		// Replaces the scene: objects not kept go (OnDisable), the new scene is built, then its active objects wake.
		internal static void Load(int index)
		{
			if (index < 0) return;
			foreach (GameObject go in Live())
				if (go.transform.parent == null && !go.keep)
				{
					if (go.activeInHierarchy) Deactivate(go);
					Kill(go);
				}
			destroyQueue.RemoveAll(d => !d.Key);
			scene = index;
			int first = objects.Count;
			building = true;
			try { sceneBuilds[index](); }
			finally { building = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first).ToArray())
				if (go.transform.parent == null && !go.asset) Activate(go);
		}
	}
}
