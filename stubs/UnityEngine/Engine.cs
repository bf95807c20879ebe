// Stand-in for the Unity engine's player loop (no public Unity class): scenes, object lifecycle, frame order, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested;
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static bool IsBuildingScene { get; private set; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour target, string method, double due, int frame)> invokes = new List<(MonoBehaviour, string, double, int)>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<(Object obj, double due)> timedDestroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		static List<GameObject> bracket;
		static readonly HashSet<GameObject> bracketSet = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
		static int pendingLoad = -1;
		static bool inFrame;
		static float fixedAccumulator;
		internal static int ActiveSceneIndex;
		static bool loading;

		public static IEnumerable<GameObject> AllObjects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

		public static void Record(string line) { Log?.Invoke(line); }

		// Raised first by Reset, so that stand-ins with static state (plugin events, open alerts) start afresh.
		public static event Action Resetting;

		public static void Reset(string prefsPath = null, int seed = 0)
		{
			Resetting?.Invoke();
			foreach (Component c in components) c.destroyed = true;
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); components.Clear(); scenes.Clear(); coroutines.Clear(); invokes.Clear();
			destroyQueue.Clear(); timedDestroys.Clear(); Exceptions.Clear();
			bracket = null; bracketSet.Clear(); IsBuildingScene = false; loading = false; pendingLoad = -1; inFrame = false; fixedAccumulator = 0f;
			ActiveSceneIndex = 0; QuitRequested = false;
			Time.Reset(); Input.Reset(); Screen.SetSize(480, 800);
			Random.InitState(seed);
			Physics.Reset();
			PlayerPrefs.Load(prefsPath);
		}

		public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

		public static void LoadScene(int buildIndex)
		{
			// As in Unity, a load asked for during a frame or during another load happens at the start of the next frame.
			if (inFrame || loading) pendingLoad = buildIndex; else DoLoad(buildIndex);
		}

		static void DoLoad(int buildIndex)
		{
			Action build;
			if (!scenes.TryGetValue(buildIndex, out build))
			{
				Record("Scene with build index " + buildIndex + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) DestroyNow(go);
			ActiveSceneIndex = buildIndex;
			loading = true;
			try { BuildScene(build); }
			finally { loading = false; }
		}

		public static void BuildScene(Action build)
		{
			if (IsBuildingScene) { build(); return; }
			bracket = new List<GameObject>();
			bracketSet.Clear();
			IsBuildingScene = true;
			try { build(); }
			finally { IsBuildingScene = false; }
			List<GameObject> built = bracket;
			bracket = null;
			bracketSet.Clear();
			foreach (GameObject go in built)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) Activate(c);
		}

		public static void Frame(float dt)
		{
			inFrame = true;
			try
			{
				if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; DoLoad(i); }
				Time.Advance(dt);
				foreach (Component c in components.ToArray())
					if (c.onEnabled && !c.started && !c.destroyed) { c.started = true; Call(c, "Start"); }
				fixedAccumulator += Math.Min(Time.deltaTime, 1f / 3f);
				while (fixedAccumulator >= Time.fixedDeltaTime * 0.999f)
				{
					fixedAccumulator -= Time.fixedDeltaTime;
					Time.inFixedStep = true;
					try { RunPhase("FixedUpdate"); Physics.Step(); }
					finally { Time.inFixedStep = false; }
				}
				RunPhase("Update");
				ResumeCoroutines();
				RunInvokes();
				RunPhase("LateUpdate");
				for (int i = timedDestroys.Count - 1; i >= 0; i--)
					if (timedDestroys[i].due <= Time.timeAsDouble) { destroyQueue.Add(timedDestroys[i].obj); timedDestroys.RemoveAt(i); }
				while (destroyQueue.Count > 0)
				{
					Object[] queued = destroyQueue.ToArray();
					destroyQueue.Clear();
					foreach (Object o in queued) DestroyNow(o);
				}
				objects.RemoveAll(o => o.destroyed);
				components.RemoveAll(c => c.destroyed);
				Input.Clear();
				PlayerPrefs.FlushIfDirty();
			}
			finally { inFrame = false; }
		}

		static void RunPhase(string method)
		{
			foreach (Component c in components.ToArray())
				if (c.onEnabled && c.started && !c.destroyed)
				{
					MethodInfo m = FindMethod(c.GetType(), method, 0);
					if (m != null) Invoke(c, m, null);
				}
		}

		// Unity's OnApplicationPause: every active script hears that the app went to the background (true) or came back (false).
		public static void ApplicationPause(bool paused)
		{
			foreach (Component c in components.ToArray())
				if (c.onEnabled && !c.destroyed && FindMethod(c.GetType(), "OnApplicationPause", 1) is MethodInfo m) Invoke(c, m, new object[] { paused });
		}

		// ---- object lifecycle ----

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (IsBuildingScene) AddToBracket(go);
		}

		static void AddToBracket(GameObject go) { if (bracketSet.Add(go)) bracket.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			components.Add(c);
			Activate(c);
		}

		// Awake (once) and OnEnable for a component whose object is active in hierarchy.
		internal static void Activate(Component c)
		{
			if (c.destroyed || c is Transform) return;
			if (IsBuildingScene) { AddToBracket(c.gameObject); return; }
			if (!c.gameObject.activeInHierarchy) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
				if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			}
			if (c.isEnabled && !c.onEnabled) { c.onEnabled = true; Call(c, "OnEnable"); }
		}

		internal static void Deactivate(Component c)
		{
			if (c.onEnabled) { c.onEnabled = false; Call(c, "OnDisable"); }
		}

		internal static void HierarchyActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (GameObject g in go.transform.Subtree())
			{
				if (now && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray()) Activate(c);
				else if (!now && !g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
					{
						if (c is MonoBehaviour mb) StopCoroutines(mb, null, null);
						Deactivate(c);
					}
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			if (delay > 0f) timedDestroys.Add((obj, Time.timeAsDouble + delay));
			else if (inFrame) destroyQueue.Add(obj);
			else DestroyNow(obj);
		}

		/// <summary>
		/// Both a whole object tree and a single component get OnDisable here but never OnDestroy;
		/// Unity calls OnDestroy on each script that had been awoken.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = go.transform.Subtree();
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
					{
						if (c is MonoBehaviour mb) StopCoroutines(mb, null, null);
						Deactivate(c);
					}
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
				}
				go.transform.DetachFromParent();
			}
			else if (obj is Transform)
				Record("Destroying the transform component is not allowed.");
			else if (obj is Component comp)
			{
				if (comp is MonoBehaviour mb) StopCoroutines(mb, null, null);
				Deactivate(comp);
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Record("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			if (routine == null) return null;
			var co = new Coroutine(owner, routine, methodName);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.lastStepFrame = Time.frameCount;
			co.waitingFor = null;
			while (true)
			{
				if (co.stopped || co.owner.destroyed) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Report(e); co.done = true; return; }
				if (co.stopped) { co.done = true; return; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingFor = y;
				if (y is WaitForSeconds w) co.resumeAt = Time.timeAsDouble + w.seconds;
				return;
			}
		}

		static void ResumeCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.stopped || co.lastStepFrame == Time.frameCount) continue;
				if (co.waitingFor is WaitForSeconds && Time.timeAsDouble < co.resumeAt) continue;
				if (co.waitingFor is Coroutine other && !other.done && !other.stopped) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done || c.stopped);
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines)
				if (ReferenceEquals(co.owner, owner) && (methodName == null && routine == null || methodName != null && co.methodName == methodName || routine != null && co.routine == routine))
					co.stopped = true;
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add((target, method, Time.timeAsDouble + delay, Time.frameCount));
		}

		static void RunInvokes()
		{
			foreach (var inv in invokes.ToArray())
			{
				if (inv.frame == Time.frameCount || inv.due > Time.timeAsDouble) continue;
				invokes.Remove(inv);
				object ignored;
				if (!inv.target.destroyed && !TryCall(inv.target, inv.method, null, out ignored))
					Record("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
			}
		}

		// ---- messages by name ----

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount) { found = m; break; }
			methodCache[key] = found;
			return found;
		}

		// Calls the named method (one parameter taking arg, or none); a returned IEnumerator is given back in result.
		internal static bool TryCall(Component c, string name, object arg, out object result)
		{
			Type t = c.GetType();
			MethodInfo m = arg != null ? FindMethod(t, name, 1) ?? FindMethod(t, name, 0) : FindMethod(t, name, 0) ?? FindMethod(t, name, 1);
			result = null;
			if (m == null) return false;
			result = Invoke(c, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
			return true;
		}

		// Unity message: the method is called if present; a coroutine-shaped message is started as a coroutine.
		static void Call(Component c, string name)
		{
			// Any message found here that returns an IEnumerator is started as a coroutine, Awake
			// and OnEnable included; Unity runs Start that way but never Awake.
			MethodInfo m = FindMethod(c.GetType(), name, 0);
			if (m == null) return;
			if (Invoke(c, m, null) is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, null);
		}

		internal static bool Send(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				object result;
				if (c.destroyed || !TryCall(c, name, arg, out result)) continue;
				any = true;
				if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, null);
			}
			return any;
		}

		static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
			catch (Exception e) { Report(e); }
			return null;
		}

		static void Report(Exception e)
		{
			Exceptions.Add(e);
			string first = (e.StackTrace ?? "").Split('\n')[0].Trim();
			if (first.StartsWith("at ")) first = first.Substring(3);
			Record("Exception: " + e.GetType().Name + ": " + e.Message + (first.Length > 0 ? " at " + first : ""));
		}
	}
}
