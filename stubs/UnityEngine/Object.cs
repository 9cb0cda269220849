// Stand-in for the Unity engine (UnityEngine): objects, components and the scene graph.
// A plain stand-in that lets the game's scripts run outside Unity; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		/// <summary>
		/// The delay is ignored, so the object goes at the end of the current frame, unlike Unity,
		/// which waits t seconds.
		/// </summary>
		public static void Destroy(Object o, float t) { if (!Dead(o)) Engine.destroyLater.Add(o); }
		public static void DestroyImmediate(Object o) { Engine.DestroyNow(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			// This keeps the whole tree from the root, unlike Unity, which keeps only root
			// objects.
			if (go != null) go.transform.Root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep, asset;
		public Transform transform;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.ActiveChanged(this, value);
		}
		public void SetActiveRecursively(bool value) { SetActive(value); foreach (Transform t in transform.children) t.gameObject.SetActiveRecursively(value); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Created(c);
			return c;
		}
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : class
		{
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform t in transform.children) { c = t.gameObject.GetComponentInChildren<T>(); if (c != null) return c; }
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> all = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) all.Add(c as T);
			foreach (Transform t in transform.children) all.AddRange(t.gameObject.GetComponentsInChildren<T>());
			return all.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, options, true); }
		void SendMessage(string methodName, object value, SendMessageOptions options, bool hasValue)
		{
			// Options are ignored, so a message no component handles is dropped silently, unlike
			// Unity, which logs an error under RequireReceiver.
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (!c.destroyed) Engine.Call(c, methodName, hasValue, value);
		}
		public void BroadcastMessage(string methodName, object value)
		{
			SendMessage(methodName, value);
			foreach (Transform t in transform.children.ToArray()) t.gameObject.BroadcastMessage(methodName, value);
		}

		public static GameObject Find(string name)
		{
			for (int i = Engine.objects.Count - 1; i >= 0; i--)
			{
				GameObject go = Engine.objects[i];
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
			}
		}
		internal Transform Root { get { return parentT == null ? this : parentT.Root; } }
		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (gameObject != null && gameObject.activeInHierarchy && Engine.awoken.Contains(this))
					Engine.Call(this, value ? "OnEnable" : "OnDisable", false, null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
		public float orthographicSize = 1f;
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>
		/// This returns the point unchanged, unlike Unity, which projects it through the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Texture : Object
	{
		public int width = 1, height = 1;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
