// Stand-in for Unity's player loop: the live objects, Instantiate's copy, Destroy, the frame
// (Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, OnGUI, end of frame) and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float FrameTime = 0.02f;
		// The host's scene builders by name, and the build order that gives the scenes' indices.
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static List<string> SceneOrder = new List<string>();
		public static string LoadedScene = "";
		/// <summary>
		/// Prints just the exception's type and message; Unity's log of an uncaught exception also
		/// carries its stack trace.
		/// </summary>
		public static Action<Exception> OnException = e => Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message);

		static List<GameObject> all = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Invocation> invokes = new List<Invocation>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static List<Action> nextFrame = new List<Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int building;
		static string pendingScene;

		class Invocation { public MonoBehaviour owner; public string method; public float at; }

		public static void NextFrame(Action action) { nextFrame.Add(action); }

		internal static void Register(GameObject go) { all.Add(go); }
		// Every object of the loaded scene and those kept across loads, parents before their children.
		public static IEnumerable<GameObject> Objects()
		{
			foreach (GameObject go in Live())
				if (go.transform.parent == null)
					foreach (GameObject g in Tree(go)) yield return g;
		}
		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in all.ToArray()) if (!go.destroyed && !go.prefab) yield return go;
		}
		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour) yield return (MonoBehaviour)c;
		}
		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		// A prefab made by the host: kept out of the scene, with no lifecycle until it is instantiated.
		public static void MakePrefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) g.prefab = true;
		}

		public static MethodInfo FindMethod(Type type, string name, object value)
		{
			string key = type.FullName + "." + name + (value != null);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length > 0 == (value != null))) found = m;
			methods[key] = found;
			return found;
		}

		// Calls a method by name as Unity does, printing a script's exception and going on.
		public static bool Call(Component c, string name, object value)
		{
			MethodInfo m = FindMethod(c.GetType(), name, value);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { Convert(value, m.GetParameters()[0].ParameterType) });
				if (result is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)result, name);
			}
			catch (TargetInvocationException e) { OnException(e.InnerException); }
			return true;
		}
		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is string && type.IsEnum) return Enum.Parse(type, (string)value);
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static void Added(Component c)
		{
			if (building == 0 && !c.gameObject.prefab && c.gameObject.activeInHierarchy) Awaken(c.gameObject, false);
		}
		internal static void ActiveChanged(GameObject go, bool now)
		{
			if (building > 0 || go.prefab) return;
			if (now) Awaken(go, true);
			else Disable(go);
		}
		static void Disable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c.awoken && c is MonoBehaviour && ((Behaviour)c).enabled)
				{
					Call(c, "OnDisable", null);
					StopCoroutines((MonoBehaviour)c, r => true);
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Disable(child.gameObject);
		}
		static void Awaken(GameObject root, bool enable)
		{
			foreach (GameObject g in Tree(root))
			{
				if (!g.activeInHierarchy || g.destroyed) continue;
				foreach (Component c in g.components.ToArray())
				{
					bool fresh = !c.awoken;
					c.awoken = true;
					if (!(c is MonoBehaviour)) continue;
					if (fresh) Call(c, "Awake", null);
					if ((fresh || enable) && ((Behaviour)c).enabled && !c.destroyed) Call(c, "OnEnable", null);
				}
			}
		}

		// Instantiate: the object and its children copied, their serialized fields copied, and references
		// into the original pointed at the copy's own objects.
		internal static Object Clone(Object original)
		{
			// Only a GameObject or a Component can be copied here; any other Object fails the
			// cast, unlike Unity's Instantiate, which also copies assets such as materials.
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			building--;
			if (building == 0 && !copy.prefab && copy.activeInHierarchy) Awaken(copy, false);
			return map[original];
		}
		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.prefab = false;
			if (!source.activeSelf) copy.SetActive(false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.owner = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
				if (!child.destroyed) CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized) continue;
					bool ours = t.Assembly == typeof(Object).Assembly;
					if (!ours && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					// Readonly fields are copied too, which Unity's serializer leaves out.
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}
		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			Object mapped;
			if (value is Object) return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			if (value is Array)
			{
				Array a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in (IList)value) list.Add(CopyValue(o, map));
				return list;
			}
			if (value is Events.UnityEventBase) return ((Events.UnityEventBase)value).CopyFor(map);
			if (value.GetType().IsSerializable && !(value is Delegate))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsNotSerialized) f.SetValue(copy, CopyValue(f.GetValue(value), map));
				return copy;
			}
			return value;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!ReferenceEquals(obj, null)) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject)
			{
				GameObject go = (GameObject)obj;
				if (go.activeInHierarchy) ActiveChanged(go, false);
				foreach (GameObject g in Tree(go))
				{
					foreach (Component c in g.components.ToArray()) if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy", null);
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
					all.Remove(g);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (obj is Component)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && c.awoken && c.gameObject.activeInHierarchy && ((Behaviour)c).enabled) Call(c, "OnDisable", null);
				if (c is MonoBehaviour && c.awoken) Call(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { c.done = true; OnException(e); return; }
			object y = c.routine.Current;
			c.waitingOn = y;
			c.endOfFrame = y is WaitForEndOfFrame;
			c.resumeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : y is WaitForSecondsRealtime ? -(Time.unscaledTime + ((WaitForSecondsRealtime)y).seconds) : 0f;
			c.frame = Time.frameCount;
			if (y is IEnumerator) c.waitingOn = StartCoroutine(c.owner, (IEnumerator)y, null);
		}
		static bool Ready(Coroutine c)
		{
			if (c.frame >= Time.frameCount && !c.endOfFrame) return false;
			if (c.waitingOn is Coroutine) return ((Coroutine)c.waitingOn).done;
			if (c.resumeAt > 0) return Time.time >= c.resumeAt - 0.0001f;
			if (c.resumeAt < 0) return Time.unscaledTime >= -c.resumeAt - 0.0001f;
			return true;
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.endOfFrame == endOfFrame && Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}
		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)owner && which(c)) c.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && i.method == method);
		}

		internal static void RequestLoad(string name) { pendingScene = name; }

		// Unloads what DontDestroyOnLoad did not keep, builds the named scene and wakes it.
		public static void LoadNow(string name)
		{
			pendingScene = null;
			foreach (GameObject go in Live())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			LoadedScene = name;
			Time.timeSinceLevelLoad = 0f;
			// A name with no builder still unloads the scene and loads an empty one, where Unity
			// refuses a scene that is not in the build and keeps the current one.
			Build(Scenes.ContainsKey(name) ? Scenes[name] : null);
			Console.WriteLine("scene " + name);
			int index = SceneOrder.IndexOf(name);
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy && b.awoken) Call(b, "OnLevelWasLoaded", index);
			SceneManagement.SceneManager.Loaded(name, index);
		}
		// Runs a builder with the lifecycle held, then wakes every object it made.
		public static void Build(Action builder)
		{
			building++;
			try { if (builder != null) builder(); }
			finally { building--; }
			foreach (GameObject go in Live())
				if (go.transform.parent == null) Awaken(go, false);
		}

		public static void Frame()
		{
			Time.Advance();
			List<Action> actions = nextFrame;
			nextFrame = new List<Action>();
			foreach (Action a in actions) { try { a(); } catch (Exception e) { OnException(e); } }
			Starts();
			// Each frame runs FixedUpdate exactly once, where Unity runs it zero or more times a
			// frame to keep its fixed time step.
			Each("FixedUpdate");
			Each("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.at - 0.0001f) continue;
				invokes.Remove(i);
				Call(i.owner, i.method, null);
			}
			RunCoroutines(false);
			Each("LateUpdate");
			GUI.Drawn.Clear();
			// OnGUI is called once a frame here; Unity calls it once for every GUI event, with at
			// least a layout and a repaint each frame.
			Each("OnGUI");
			RunCoroutines(true);
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (Time.time >= d.Value - 0.0001f) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingScene != null) LoadNow(pendingScene);
		}
		// Start for each script that is awake and enabled and has not started: before its first Update, and before the
		// host hands it any input.
		public static void Starts()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Call(b, "Start", null); }
		}
		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, method, null);
		}

		// Everything back to a new start: no objects, no pending work, time at zero.
		public static void Reset()
		{
			foreach (GameObject go in all.ToArray()) go.destroyed = true;
			all.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); nextFrame.Clear();
			pendingScene = null; LoadedScene = "";
			Time.Restart();
		}
	}
}
