// Stand-in for the Unity engine (not the engine itself): GameObject, its components, activation and
// messages, and lookup by name and tag over the live scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		internal bool prefab;
		private bool active = true;
		private Transform ownTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, null, true)
		{
			Engine.AddRoot(this);
		}

		internal GameObject(string name, Transform parent, bool active)
		{
			this.name = name;
			this.active = active;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			if (parent != null) ownTransform.SetParentRaw(parent);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !active) return false;
				Transform p = ownTransform.parent;
				return p == null ? !prefab && Engine.IsRoot(this) : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			ActiveChanged(was);
		}

		/// <summary>Sends Awake and OnEnable, or OnDisable, when activeInHierarchy is no longer what it was.</summary>
		internal void ActiveChanged(bool was)
		{
			if (!was && activeInHierarchy) Activate();
			else if (was && !activeInHierarchy) Deactivate();
		}

		/// <summary>Awake (once) and OnEnable for every enabled behaviour of an object newly active in the scene.</summary>
		internal void Activate()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null) b.AwakeOnce();
			}
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.enabledField && !b.destroyed && activeInHierarchy) b.Call("OnEnable");
			}
			foreach (Transform child in ownTransform.children.ToArray())
			{
				if (child.gameObject.activeSelf) child.gameObject.Activate();
			}
		}

		internal void Deactivate()
		{
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.enabledField && b.awoken) b.Call("OnDisable");
			}
			foreach (Transform child in ownTransform.children.ToArray())
			{
				if (child.gameObject.activeSelf) child.gameObject.Deactivate();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = AddComponentUnawake(type);
			Behaviour b = c as Behaviour;
			if (b != null && activeInHierarchy)
			{
				b.AwakeOnce();
				if (b.enabledField) b.Call("OnEnable");
			}
			return c;
		}

		internal Component AddComponentUnawake(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed) found.Add(c as T);
			}
			return found.ToArray();
		}

		/// <summary>Calls the named method on every behaviour of this object that has it.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				// Unlike Unity, which sends no messages to an inactive object, this stub calls the
				// method on each live behaviour even when the object is inactive in the hierarchy.
				if (b != null && !b.destroyed) b.Call(methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				// The name is compared whole, whereas Unity reads a name containing '/' as a path
				// through the hierarchy.
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				// A tag that is not defined gives null in this stub, unlike Unity, which throws.
				if (go.tag == tag && go.activeInHierarchy) return go;
			}
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}
}
