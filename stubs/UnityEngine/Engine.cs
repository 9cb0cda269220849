// Stand-in for the Unity engine's player loop (not Unity's API, the host's side of it): the frame loop,
// coroutines, scene loading and the filling of inspector references. A plain stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyLater = new List<Object>();
		internal static HashSet<Component> awoken = new HashSet<Component>();
		static HashSet<Component> started = new HashSet<Component>();
		static List<Component> building;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
		static List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait;
			public float until;
			public int frame = -1;
			public Coroutine handle;
		}

		/// <summary>The name of the scene last loaded.</summary>
		public static string SceneName = "";
		/// <summary>Frames run since the start.</summary>
		public static int FrameCount;
		static float fixedTime;

		/// <summary>Registers the builder of a scene: it makes the scene's objects and scripts.</summary>
		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>The live objects, oldest first.</summary>
		public static List<GameObject> Objects() { return new List<GameObject>(objects); }

		/// <summary>Whether a script of the object has a method of that name.</summary>
		public static bool Handles(GameObject go, string method)
		{
			foreach (Component c in go.components) if (c is MonoBehaviour && (Method(c.GetType(), method, false) ?? Method(c.GetType(), method, true)) != null) return true;
			return false;
		}

		/// <summary>Forgets every object, routine and pending load, as a new start of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); destroyLater.Clear(); awoken.Clear(); started.Clear(); routines.Clear();
			pendingLoads.Clear(); pendingOps.Clear();
			Time.time = 0; Time.timeScale = 1; FrameCount = 0; SceneName = "";
			PlayerPrefs.DeleteAll();
		}

		/// <summary>Builds the named scene now, as the program's first scene. Requests the game makes
		/// without WWW go through GAME_SERVER too, as a proxy.</summary>
		public static void LoadFirst(string name)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (!string.IsNullOrEmpty(server)) System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(server);
			Load(name, false);
		}

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			FrameCount++;
			// A scene asked for in the last frame loads first, so its Start methods run before a command or click reaches it.
			while (pendingLoads.Count > 0)
			{
				KeyValuePair<string, bool> load = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				Load(load.Key, load.Value);
			}
			foreach (Component c in Live())
				if (!started.Contains(c)) { started.Add(c); Call(c, "Start", false, null); }
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
				foreach (Component c in Live()) if (!c.destroyed) Call(c, "FixedUpdate", false, null);
			foreach (Component c in Live()) if (!c.destroyed) Call(c, "Update", false, null);
			foreach (Routine r in routines.ToArray()) if (routines.Contains(r)) Advance(r);
			foreach (Component c in Live()) if (!c.destroyed) Call(c, "LateUpdate", false, null);
			foreach (Object o in destroyLater.ToArray()) DestroyNow(o);
			destroyLater.Clear();
			foreach (AsyncOperation op in pendingOps) op.isDone = true;
			pendingOps.Clear();
		}

		/// <summary>Runs frames of dt seconds until the condition holds, at most the given seconds of both game and real time.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds, float dt)
		{
			System.Diagnostics.Stopwatch real = System.Diagnostics.Stopwatch.StartNew();
			for (float t = 0; t < seconds || real.Elapsed.TotalSeconds < seconds; t += dt)
			{
				if (condition()) return true;
				Step(dt);
				System.Threading.Thread.Sleep(1);
			}
			return condition();
		}

		static List<Component> Live()
		{
			List<Component> live = new List<Component>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((Behaviour)c).enabled && awoken.Contains(c) && !c.destroyed) live.Add(c);
			return live;
		}

		internal static AsyncOperation QueueLoad(string name, bool additive)
		{
			pendingLoads.Add(new KeyValuePair<string, bool>(name, additive));
			AsyncOperation op = new AsyncOperation();
			pendingOps.Add(op);
			return op;
		}

		static void Load(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in objects.ToArray())
					if (!go.transform.Root.gameObject.keep) DestroyNow(go);
				routines.RemoveAll(r => r.owner.destroyed);
				SceneName = name;
			}
			Action builder;
			if (!scenes.TryGetValue(name, out builder)) { Debug.Log("No scene named " + name); return; }
			Build(builder);
		}

		/// <summary>Runs a builder: the scripts it makes get their inspector references, then Awake.</summary>
		public static void Build(Action builder)
		{
			building = new List<Component>();
			try
			{
				builder();
				for (int i = 0; i < building.Count; i++) Fill(building[i]);
			}
			finally
			{
				List<Component> made = building;
				building = null;
				foreach (Component c in made) Wake(c);
			}
		}

		/// <summary>Makes an object holding the given scripts, while a scene is being built or at run time.</summary>
		public static GameObject Make(string name, params Type[] scripts)
		{
			GameObject go = new GameObject(name);
			foreach (Type t in scripts) go.AddComponent(t);
			return go;
		}

		/// <summary>Makes a prefab holding the given scripts: an object outside the scene (never updated nor found) whose copies are live.</summary>
		public static GameObject MakePrefab(string name, params Type[] scripts)
		{
			GameObject go = Make(name, scripts);
			go.asset = true;
			return go;
		}

		internal static void Created(Component c)
		{
			if (building != null) building.Add(c);
			else Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.destroyed || awoken.Contains(c)) return;
			awoken.Add(c);
			if (c is MonoBehaviour && c.gameObject.activeInHierarchy)
			{
				Call(c, "Awake", false, null);
				if (((Behaviour)c).enabled) Call(c, "OnEnable", false, null);
			}
		}

		static bool IsScript(Type t) { return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Engine).Assembly; }

		static void Fill(Component c)
		{
			if (!IsScript(c.GetType())) return;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(HideInInspector), false) || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					Type ft = f.FieldType;
					if (!typeof(Object).IsAssignableFrom(ft) || f.GetValue(c) != null || ft.IsAbstract) continue;
					// An unset inspector reference is filled here with a found or newly made
					// object (a prefab for a script field named ...Prefab), unlike Unity, which
					// leaves it null.
					f.SetValue(c, f.Name.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase) && IsScript(ft) ? Prefab(ft) : Reference(ft, f.Name, c));
				}
		}

		/// <summary>A prefab: an object outside the scene (never updated nor found) whose copies are live.</summary>
		static Object Prefab(Type ft)
		{
			foreach (Component b in building) if (ft == b.GetType() && b.gameObject.asset) return b;
			GameObject go = Make(ft.Name + "Prefab", ft);
			go.asset = true;
			return go.GetComponent(ft);
		}

		static Object Reference(Type ft, string fieldName, Component owner)
		{
			if (IsScript(ft))
			{
				Object found = Object.FindObjectOfType(ft);
				if (found != null) return found;
				foreach (Component b in building) if (ft.IsInstanceOfType(b) && !b.gameObject.asset) return b;
				return Make(ft.Name, ft).GetComponent(ft);
			}
			if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
			{
				GameObject go = new GameObject(fieldName);
				go.transform.parent = owner.transform;
				if (ft == typeof(GameObject)) return go;
				if (ft == typeof(Transform)) return go.transform;
				return go.AddComponent(ft);
			}
			if (ft == typeof(Material)) return new Material((Shader)null);
			ConstructorInfo ctor = ft.GetConstructor(Type.EmptyTypes);
			return ctor == null ? null : (Object)ctor.Invoke(null);
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				go.destroyed = true;
				go.transform.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
				return;
			}
			Component comp = (Component)o;
			if (comp is Transform && !comp.gameObject.destroyed) { DestroyNow(comp.gameObject); return; }
			if (comp is MonoBehaviour && awoken.Contains(comp))
			{
				if (comp.gameObject.activeInHierarchy && ((Behaviour)comp).enabled) Call(comp, "OnDisable", false, null);
				Call(comp, "OnDestroy", false, null);
			}
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
			awoken.Remove(comp); started.Remove(comp);
			routines.RemoveAll(r => r.owner == comp);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (Component c in go.GetComponentsInChildren<Component>())
				if (c is MonoBehaviour && awoken.Contains(c))
				{
					if (!active) routines.RemoveAll(r => r.owner == c);
					if (((Behaviour)c).enabled) Call(c, active ? "OnEnable" : "OnDisable", false, null);
				}
				else if (c is MonoBehaviour && active && c.gameObject.activeInHierarchy)
				{
					awoken.Remove(c);
					Wake(c);
				}
		}

		/// <summary>Copies an object: its components (fields copied) and its children; references into the copied tree follow the copy.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			// The copy gets the source's parent, unlike Unity's Instantiate without a parent
			// argument, which puts the copy at the scene root.
			GameObject copy = CopyTree(source, source.transform.parent, map);
			List<Component> made = new List<Component>();
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component c = pair.Value as Component;
				if (c == null) continue;
				made.Add(c);
				for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!typeof(Object).IsAssignableFrom(f.FieldType) || f.Name == "gameObject" || f.Name == "parentT") continue;
						Object v = f.GetValue(c) as Object;
						Object to;
						if ((object)v != null && map.TryGetValue(v, out to)) f.SetValue(c, to);
					}
			}
			foreach (Component c in made) Created(c);
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = source.active;
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static MethodInfo Method(Type type, string name, bool withValue)
		{
			string key = type.FullName + "." + name + "/" + withValue;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && (mi.GetParameters().Length == 1) == withValue) { m = mi; break; }
			if (m == null && withValue) m = Method(type, name, false);
			methods[key] = m;
			return m;
		}

		/// <summary>Calls the named method of a component if it has one (with the value if it takes one); a routine it returns is started.</summary>
		internal static bool Call(Component c, string name, bool hasValue, object value)
		{
			MethodInfo m = Method(c.GetType(), name, hasValue);
			if (m == null) return false;
			object result;
			try { result = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { value } : null); }
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return true;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, routine);
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			routines.RemoveAll(r => r.owner == owner);
		}

		static bool Waiting(Routine r)
		{
			object w = r.wait;
			if (w is WaitForSeconds) return Time.time < r.until;
			if (w is WWW) return !((WWW)w).isDone;
			if (w is AsyncOperation) return !((AsyncOperation)w).isDone;
			if (w is Coroutine) return !((Coroutine)w).done;
			return false;
		}

		static void Advance(Routine r)
		{
			if (r.owner.destroyed) { routines.Remove(r); return; }
			if (r.frame == FrameCount || (r.wait != null && Waiting(r))) return;
			r.wait = null;
			while (r.stack.Count > 0)
			{
				IEnumerator e = r.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; r.stack.Clear(); break; }
				if (!routines.Contains(r)) return;
				if (!more) { r.stack.Pop(); continue; }
				object current = e.Current;
				if (current is IEnumerator) { r.stack.Push((IEnumerator)current); continue; }
				r.wait = current;
				r.frame = FrameCount;
				if (current is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)current).seconds;
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}
	}
}
