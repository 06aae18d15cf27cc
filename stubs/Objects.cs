// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): scene objects with names, tags, activity, components and children, Instantiate
// and Destroy as Unity 4 documents them. The frame loop that drives them is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;
		public virtual string name { get { return objName; } set { objName = value; } }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		static int nextId;
		int instanceId = ++nextId;
		public int GetInstanceID() { return instanceId; }
		internal Object ShallowCopy() { Object o = (Object)MemberwiseClone(); o.instanceId = ++nextId; return o; }

		public static Object Instantiate(Object original) { return Player.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Player.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Player.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Player.Destroy(obj, t); }
		public static void DestroyObject(Object obj) { Player.Destroy(obj, 0); }
		public static void DestroyObject(Object obj, float t) { Player.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Player.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static T FindObjectOfType<T>() where T : Component
		{
			// The search covers inactive objects too, because SceneObjects is asked for them.
			// Unity's FindObjectOfType returns nothing from inactive GameObjects.
			foreach (GameObject go in Player.SceneObjects(true)) { T c = go.GetComponent<T>(); if (c != null) return c; }
			return null;
		}
		public static Object FindObjectOfType(Type type)
		{
			// This also searches inactive objects, which Unity's FindObjectOfType does not.
			foreach (GameObject go in Player.SceneObjects(true)) { Component c = go.GetComponent(type); if (c != null) return c; }
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddInternal(new Transform());
			Player.AddToScene(this);
		}
		public GameObject(string name, params Type[] types) : this(name)
		{
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get
			{
				if (isAsset || destroyed || !activeSelfValue) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}
		// Unity 4's deprecated 'active': reads as activeInHierarchy, sets as SetActive.
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Player.ActivityChanged(this, !was);
		}
		/// <summary>
		/// A tag that is not defined just compares unequal here, while Unity reports an error for a
		/// tag missing from the project's tag list.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		internal Component AddInternal(Component c)
		{
			c.gameObjectRef = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = AddInternal((Component)Activator.CreateInstance(type, true));
			Player.ComponentAdded(c);
			return c;
		}
		public Component AddComponent(string className) { return AddComponent(Player.FindType(className)); }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) { T t = c as T; if (t != null && !c.destroyed) return t; }
			return null;
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in components) { T t = c as T; if (t != null && !c.destroyed) list.Add(t); }
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() where T : class
		{
			T t = GetComponent<T>();
			if (t != null) return t;
			foreach (Transform child in transform.children)
			{
				if (!child.gameObject.activeInHierarchy) continue;
				t = child.gameObject.GetComponentInChildren<T>();
				if (t != null) return t;
			}
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>(GetComponents<T>());
			// Children are walked whether active or not. Unity's GetComponentsInChildren without
			// includeInactive leaves out inactive GameObjects.
			foreach (Transform child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list.ToArray();
		}

		public void SendMessage(string method) { SendMessage(method, null); }
		public void SendMessage(string method, object value)
		{
			// A message that no script handles is dropped silently here. Under Unity's default
			// SendMessageOptions.RequireReceiver, the same message logs an error.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Player.Call(c, method, value);
		}
		public void BroadcastMessage(string method, object value)
		{
			SendMessage(method, value);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(method, value);
		}

		public static GameObject Find(string name)
		{
			// Only the whole name is compared, while Unity's GameObject.Find also accepts a
			// '/'-separated path through the hierarchy.
			foreach (GameObject go in Player.SceneObjects(false)) if (go.name == name) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Player.SceneObjects(false)) if (go.tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Player.SceneObjects(false)) if (go.tag == tag) list.Add(go);
			return list.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		internal GameObject gameObjectRef;
		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public override string name { get { return gameObjectRef.name; } set { gameObjectRef.name = value; } }
		public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }
		public bool CompareTag(string t) { return gameObjectRef.tag == t; }
		public T GetComponent<T>() where T : class { return gameObjectRef.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObjectRef.GetComponent(type); }
		public Component GetComponent(string type) { return gameObjectRef.GetComponent(type); }
		public T[] GetComponents<T>() where T : class { return gameObjectRef.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObjectRef.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObjectRef.GetComponentsInChildren<T>(); }
		public void SendMessage(string method) { gameObjectRef.SendMessage(method, null); }
		public void SendMessage(string method, object value) { gameObjectRef.SendMessage(method, value); }
		public void BroadcastMessage(string method, object value) { gameObjectRef.BroadcastMessage(method, value); }
		public Renderer renderer { get { return gameObjectRef.renderer; } }
		public Camera camera { get { return gameObjectRef.camera; } }
		public Animation animation { get { return gameObjectRef.animation; } }
		public ParticleEmitter particleEmitter { get { return gameObjectRef.particleEmitter; } }
		public Collider collider { get { return gameObjectRef.collider; } }
		public AudioSource audio { get { return gameObjectRef.audio; } }
		public Rigidbody rigidbody { get { return gameObjectRef.rigidbody; } }
		// Called on a component's copy when Instantiate copies its object.
		internal virtual void Copied() { }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour && gameObjectRef != null && gameObjectRef.activeInHierarchy && Player.IsLive(this))
					Player.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) { Player.AddInvoke(this, method, time, -1); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Player.AddInvoke(this, method, time, repeatRate); }
		public void CancelInvoke() { Player.CancelInvoke(this, null); }
		public void CancelInvoke(string method) { Player.CancelInvoke(this, method); }
		public bool IsInvoking(string method) { return Player.IsInvoking(this, method); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value)
		{
			MethodInfo m = Player.FindMethod(GetType(), method);
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return Player.StartCoroutine(this, (IEnumerator)m.Invoke(this, args));
		}
		public void StopCoroutine(string method) { Player.StopCoroutines(this, method); }
		public void StopAllCoroutines() { Player.StopCoroutines(this, null); }
		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentRef;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentRef; }
			set
			{
				// World position and rotation are kept, but localScale is left untouched, so the
				// world scale can change. Unity also adjusts localScale to keep the world scale.
				Vector3 pos = position; Quaternion rot = rotation;
				SetParentKeepLocal(value);
				position = pos; rotation = rot;
			}
		}
		internal void SetParentKeepLocal(Transform p)
		{
			if (parentRef != null) parentRef.children.Remove(this);
			else Player.RemoveRoot(gameObject);
			parentRef = p;
			if (p != null) p.children.Add(this);
			else Player.AddRoot(gameObject);
		}
		public Transform root { get { return parentRef == null ? this : parentRef.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		// Finds a child by name, or by a path of names separated by '/'.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		public void DetachChildren() { foreach (Transform c in children.ToArray()) c.parent = null; }
		public bool IsChildOf(Transform p) { return this == p || (parentRef != null && parentRef.IsChildOf(p)); }

		public Vector3 lossyScale { get { return parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentRef == null ? localPosition : parentRef.TransformPoint(localPosition); }
			set { localPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentRef == null ? localRotation : parentRef.rotation * localRotation; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 t) { Translate(t, Space.Self); }
		public void Translate(Vector3 t, Space space) { position += space == Space.World ? t : rotation * t; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space space) { Translate(new Vector3(x, y, z), space); }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			if (d.sqrMagnitude > 1e-9f) rotation = Quaternion.LookRotation(d);
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waiting;
		internal bool done;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForFixedUpdate : YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		internal bool doneValue;
		public bool isDone { get { return doneValue; } }
		/// <summary>
		/// Progress jumps from 0.9 straight to 1 when the load runs, and the loader never reads
		/// allowSceneActivation. Unity holds a load at 0.9 while allowSceneActivation is false.
		/// </summary>
		public float progress { get { return doneValue ? 1 : 0.9f; } }
		public bool allowSceneActivation = true;
	}
}
