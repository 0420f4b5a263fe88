// Stand-in for the Unity engine (not the engine itself): Component, Behaviour and MonoBehaviour, with
// the engine's messages (Awake, OnEnable, OnDisable, Start, Update...) called by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() where T : class { return owner.GetComponents<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public AudioSource audio { get { return owner.audio; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		internal bool awoken;
		internal bool started;

		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (destroyed || owner == null || !owner.activeInHierarchy) return;
				AwakeOnce();
				Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal void AwakeOnce()
		{
			if (awoken) return;
			awoken = true;
			Call("Awake");
		}

		/// <summary>Calls the named message if this behaviour's class has it, with the value if it takes one.</summary>
		internal void Call(string message, object value = null)
		{
			MethodInfo m = Find(GetType(), message);
			if (m == null) return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				// An exception thrown inside a message reaches whoever called Call in this stub,
				// unlike Unity, which logs it and goes on with the other behaviours.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		private static MethodInfo Find(Type type, string message)
		{
			string key = type.FullName + ":" + message;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(Behaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == message && m.GetParameters().Length <= 1 && !m.IsAbstract)
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}
}
