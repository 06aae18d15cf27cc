// Stand-in for the Unity player's runtime: the scene, the frame loop in Unity 4's order
// (Start, FixedUpdate and triggers, Update, invokes and coroutines, LateUpdate, one OnGUI pass with
// the frame's input event, then destroys and level loads), and what a host needs to drive it:
// scenes and resources registered by name, input fed frame by frame, and the logs it prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		static List<GameObject> roots = new List<GameObject>();
		static List<Component> awake = new List<Component>();
		static HashSet<Component> started = new HashSet<Component>();
		static List<Component> toStart = new List<Component>();
		static bool loading;
		static List<GameObject> loadedDuringBuild = new List<GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static string pendingLevel;
		static AsyncOperation pendingOp;
		static List<Object> destroyAtEnd = new List<Object>();
		static List<KeyValuePair<float, Object>> destroyLater = new List<KeyValuePair<float, Object>>();
		static float fixedAccumulator;
		static Dictionary<long, KeyValuePair<Collider, Collider>> touching = new Dictionary<long, KeyValuePair<Collider, Collider>>();
		static Queue<Action> inputQueue = new Queue<Action>();
		static Queue<Action> messages = new Queue<Action>();

		// The fixed frame step in seconds: runs repeat frame for frame.
		public static float frameStep = 0.02f;
		// What the game did that a host prints: sounds played, device calls, logged errors.
		public static List<string> log = new List<string>();
		public static List<Exception> errors = new List<Exception>();

		public static void Log(string line) { log.Add(line); }

		// ---- scenes and resources ----
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null) MakeAsset(go);
			resources[path] = asset;
		}
		// Takes an object out of the scene: it stays as a prefab, never awake, never found.
		public static GameObject MakeAsset(GameObject go)
		{
			if (go.transform.parent != null) go.transform.SetParentKeepLocal(null);
			roots.Remove(go);
			go.isAsset = true;
			return go;
		}
		public static string loadedLevelName = "";

		// Clears everything and loads the first scene (a fresh start, as tests need).
		public static void Start(string scene)
		{
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			roots.Clear(); awake.Clear(); started.Clear(); toStart.Clear();
			invokes.Clear(); coroutines.Clear(); destroyAtEnd.Clear(); destroyLater.Clear();
			touching.Clear(); inputQueue.Clear(); messages.Clear(); log.Clear(); errors.Clear();
			Time.Reset(); Input.Reset(); GUI.Reset();
			fixedAccumulator = 0; pendingLevel = null;
			LoadScene(scene);
		}

		static void LoadScene(string name)
		{
			foreach (GameObject go in roots.ToArray()) if (!go.keepOnLoad) DestroyNow(go);
			Action build;
			if (!scenes.TryGetValue(name, out build)) throw new ArgumentException("no scene registered as " + name);
			loadedLevelName = name;
			Time.levelStart = Time.time;
			loading = true;
			loadedDuringBuild.Clear();
			try { build(); }
			finally { loading = false; }
			// No OnLevelWasLoaded message goes out after the build, unlike Unity 4, which sends it
			// to the scripts once a level has loaded.
			foreach (GameObject go in loadedDuringBuild.ToArray()) if (go != null) WakeTree(go);
			loadedDuringBuild.Clear();
		}

		internal static void LoadLevel(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name)) throw new ArgumentException("no scene registered as " + name);
			pendingLevel = name; pendingOp = op;
		}

		// ---- the scene ----
		internal static void AddToScene(GameObject go)
		{
			roots.Add(go);
			if (loading) loadedDuringBuild.Add(go);
		}
		internal static void AddRoot(GameObject go) { if (!go.isAsset && !roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

		// Every object of the scene, parents before children; only active ones unless asked.
		public static List<GameObject> SceneObjects(bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in roots.ToArray()) Collect(go, list, includeInactive);
			return list;
		}
		static void Collect(GameObject go, List<GameObject> list, bool all)
		{
			if (go.destroyed || (!all && !go.activeSelf)) return;
			list.Add(go);
			foreach (Transform c in go.transform.children) Collect(c.gameObject, list, all);
		}

		internal static bool IsLive(Component c) { return awake.Contains(c) && !c.destroyed; }

		internal static void ComponentAdded(Component c)
		{
			if (!loading && c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (awake.Contains(c) || c.destroyed) return;
			awake.Add(c);
			if (!(c is MonoBehaviour)) return;
			Call(c, "Awake", null);
			if (((Behaviour)c).enabled) Call(c, "OnEnable", null);
			toStart.Add(c);
		}
		static void WakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform t in go.transform.children.ToArray()) WakeTree(t.gameObject);
		}

		internal static void ActivityChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset || loading) return;
			if (nowActive)
			{
				foreach (Component c in go.components.ToArray())
				{
					if (!awake.Contains(c)) Wake(c);
					else if (c is MonoBehaviour && ((Behaviour)c).enabled) Call(c, "OnEnable", null);
				}
				foreach (Transform t in go.transform.children.ToArray())
					if (t.gameObject.activeSelf) ActivityChanged(t.gameObject, true);
			}
			else
			{
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && awake.Contains(c) && ((Behaviour)c).enabled) Call(c, "OnDisable", null);
				coroutines.RemoveAll(r => r.owner.gameObject == go);
				foreach (Transform t in go.transform.children.ToArray())
					if (t.gameObject.activeSelf) ActivityChanged(t.gameObject, false);
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (srcGo == null) return original.ShallowCopy();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy;
			try { copy = CopyTree(srcGo, map); }
			finally { loading = wasLoading; }
			foreach (Object o in map.Values) if (o is Component) Remap((Component)o, map);
			copy.name = srcGo.name + "(Clone)";
			copy.transform.localPosition = position ?? srcGo.transform.position;
			copy.transform.localRotation = rotation ?? srcGo.transform.rotation;
			copy.transform.localScale = srcGo.transform.lossyScale;
			if (loading) loadedDuringBuild.Add(copy);
			else WakeTree(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name);
			roots.Remove(dst);
			loadedDuringBuild.Remove(dst);
			dst.tag = src.tag; dst.layer = src.layer; dst.activeSelfValue = src.activeSelfValue;
			map[src] = dst;
			Transform st = src.transform, dt = dst.transform;
			dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
			map[st] = dt;
			for (int i = 1; i < src.components.Count; i++)
			{
				Component c = src.components[i];
				if (c.destroyed) continue;
				Component n;
				if (c is MonoBehaviour)
				{
					// Scripts keep their serialized (public) fields; the rest start as constructed.
					n = (Component)Activator.CreateInstance(c.GetType(), true);
					// Only public fields are copied, including ones marked NonSerialized, and
					// their values are shared except arrays and generic lists. Unity also copies
					// SerializeField private fields, skips NonSerialized ones and gives
					// serializable class values their own copy.
					for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
							f.SetValue(n, CopyValue(f.GetValue(c)));
					((Behaviour)n).enabled = ((Behaviour)c).enabled;
				}
				else
				{
					n = (Component)c.ShallowCopy();
					n.Copied();
				}
				dst.AddInternal(n);
				map[c] = n;
			}
			roots.Add(dst);
			foreach (Transform child in st.children)
			{
				GameObject cc = CopyTree(child.gameObject, map);
				cc.transform.SetParentKeepLocal(dt);
			}
			return dst;
		}

		static object CopyValue(object v)
		{
			Array a = v as Array;
			if (a != null) return a.Clone();
			if (v is IList && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
			return v;
		}

		// Points a copy's references into the original's hierarchy at the matching copies.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Object o = v as Object;
					Object m;
					if ((object)o != null && map.TryGetValue(o, out m)) f.SetValue(c, m);
					Array a = v as Array;
					if (a != null && a.Rank == 1 && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
						for (int i = 0; i < a.Length; i++)
						{
							o = a.GetValue(i) as Object;
							if ((object)o != null && map.TryGetValue(o, out m)) a.SetValue(m, i);
						}
				}
		}

		// ---- Destroy ----
		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj == null) return;
			if (t > 0) destroyLater.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			else destroyAtEnd.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
				roots.Remove(go);
				return;
			}
			Component comp = obj as Component;
			// Destroying a Transform does nothing here, while Unity refuses it with an error.
			if (comp is Transform) return;
			if (comp != null) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); return; }
			obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour && awake.Contains(c))
			{
				if (((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable", null);
				Call(c, "OnDestroy", null);
			}
			c.destroyed = true;
			awake.Remove(c); started.Remove(c); toStart.Remove(c);
			invokes.RemoveAll(i => i.owner == c);
			coroutines.RemoveAll(r => r.owner == c);
		}

		// ---- messages ----
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			(Type, string) key = (type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		// Calls a message method if the script has it; an exception is logged and play goes on.
		internal static object Call(Component c, string method, object arg)
		{
			MethodInfo m = FindMethod(c.GetType(), method);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Log("error: " + c.GetType().Name + "." + method + ": " + e.InnerException.Message);
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		// A message from the device side (UnitySendMessage): delivered at the next frame to every
		// active script that has the method.
		public static void SendToScripts(string method, string value)
		{
			// Unity's UnitySendMessage reaches only the GameObject named in the call, but this
			// goes to every matching script.
			messages.Enqueue(delegate
			{
				foreach (GameObject go in SceneObjects(false))
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && IsLive(c) && FindMethod(c.GetType(), method) != null) Call(c, method, value);
			});
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes()) if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("no component type " + name);
		}

		// ---- invokes and coroutines ----
		class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }
		static List<Invocation> invokes = new List<Invocation>();
		static List<Coroutine> coroutines = new List<Coroutine>();

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = mb, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.owner == mb && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			return invokes.Exists(i => i.owner == mb && i.method == method);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = mb };
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour mb, string method)
		{
			// The match is on the routine's type name containing '<method>', so this also stops
			// coroutines started from an IEnumerator. Unity's StopCoroutine(string) stops only
			// those started by name.
			coroutines.RemoveAll(r => r.owner == mb && (method == null || r.routine.GetType().Name.Contains("<" + method + ">")));
		}

		// Runs a coroutine to its next yield and notes what it waits for.
		static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e)
			{
				errors.Add(e);
				Log("error: coroutine of " + co.owner.GetType().Name + ": " + e.Message);
				Console.Error.WriteLine(e);
				more = false;
			}
			if (!more) { co.done = true; return; }
			object w = co.routine.Current;
			WaitForSeconds ws = w as WaitForSeconds;
			if (ws != null) w = Time.time + ws.seconds;
			else if (w is IEnumerator) w = StartCoroutine(co.owner, (IEnumerator)w);
			co.waiting = w;
		}

		static bool Ready(Coroutine co)
		{
			object w = co.waiting;
			if (w is float) return Time.time >= (float)w;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			// WaitForFixedUpdate, WaitForEndOfFrame and every other value resume at the next
			// coroutine pass after Update. Unity resumes the first after FixedUpdate and the
			// second at the end of the frame.
			return true;
		}

		// ---- input, fed by the host a step at a time ----
		// Each queued action is applied at the start of one frame.
		public static void QueueInput(Action a) { inputQueue.Enqueue(a); }
		public static int pendingInput { get { return inputQueue.Count; } }
		public static void MouseDown(Vector2 guiPos) { QueueInput(delegate { Input.SetMouse(guiPos, 0); }); }
		public static void MouseHold(Vector2 guiPos) { QueueInput(delegate { Input.SetMouse(guiPos, 1); }); }
		public static void MouseUp(Vector2 guiPos) { QueueInput(delegate { Input.SetMouse(guiPos, 2); }); }
		public static void KeyDown(KeyCode key, char character) { QueueInput(delegate { Input.SetKey(key, character); }); }

		// ---- the frame ----
		public static void Step()
		{
			Time.BeginFrame(frameStep);
			Input.BeginFrame();
			if (inputQueue.Count > 0) inputQueue.Dequeue()();
			while (messages.Count > 0) messages.Dequeue()();

			foreach (Component c in toStart.ToArray())
			{
				if (c.destroyed || !c.gameObject.activeInHierarchy || !((Behaviour)c).enabled) continue;
				toStart.Remove(c);
				started.Add(c);
				Call(c, "Start", null);
			}

			if (Time.timeScale > 0)
			{
				fixedAccumulator += Time.deltaTime;
				while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
				{
					fixedAccumulator -= Time.fixedDeltaTime;
					Broadcast("FixedUpdate");
					Physics.Step(touching);
				}
			}

			Broadcast("Update");

			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.due) continue;
				if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method, null);
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co) || !Ready(co)) continue;
				Advance(co);
				if (co.done) coroutines.Remove(co);
			}

			Broadcast("LateUpdate");

			GUI.BeginFrame();
			Broadcast("OnGUI");

			for (int i = destroyLater.Count - 1; i >= 0; i--)
				if (Time.time >= destroyLater[i].Key) { destroyAtEnd.Add(destroyLater[i].Value); destroyLater.RemoveAt(i); }
			foreach (Object o in destroyAtEnd.ToArray()) DestroyNow(o);
			destroyAtEnd.Clear();

			if (pendingLevel != null)
			{
				string level = pendingLevel; AsyncOperation op = pendingOp;
				pendingLevel = null; pendingOp = null;
				LoadScene(level);
				if (op != null) op.doneValue = true;
			}
		}

		// Runs frames until the given seconds of unscaled time have passed.
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / frameStep));
			for (int i = 0; i < frames; i++) Step();
		}

		static void Broadcast(string method)
		{
			foreach (Component c in awake.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour) || !started.Contains(c)) continue;
				if (!((Behaviour)c).enabled || !c.gameObject.activeInHierarchy) continue;
				if (FindMethod(c.GetType(), method) != null) Call(c, method, null);
			}
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in SceneObjects(false))
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					if (col != null && col.enabled && !col.destroyed) yield return col;
				}
		}
	}
}
