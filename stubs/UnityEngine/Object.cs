// Stand-in for the Unity engine (not the engine itself): Object, with the engine's null rule (a
// destroyed object equals null), Instantiate as a deep copy of a hierarchy, Destroy at the end of the
// frame and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		private string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o == null); }
		/// <summary>
		/// Unity's Equals treats a destroyed object as equal to null, as its == does, but here
		/// Equals compares references only, so a destroyed object never equals null through Equals.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Unity's ToString adds the type in brackets after the name, but this stub returns the
		/// bare name.
		/// </summary>
		public override string ToString() { return name; }

		#region Instantiate

		public static Object Instantiate(Object original)
		{
			Transform t = original is Component ? ((Component)original).transform : ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original is Component ? ((Component)original).gameObject : (GameObject)original;
			return Clone(root, position, rotation)[original];
		}

		/// <summary>
		/// Copies the hierarchy under root: objects, transforms and components, with the public and
		/// [SerializeField] fields of each component; references into the copied hierarchy point at
		/// the copies. The copy is a root of the scene, named "name(Clone)", and gets its Awake.
		/// </summary>
		private static Dictionary<Object, Object> Clone(GameObject root, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyObjects(root, null, map);
			copy.name = root.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.transform.localScale = root.transform.localScale;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			Engine.AddRoot(copy);
			copy.Activate();
			return map;
		}

		private static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, parent, source.activeSelf);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = copy.AddComponentUnawake(c.GetType());
				if (c is Behaviour) ((Behaviour)cc).enabledField = ((Behaviour)c).enabledField;
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				CopyObjects(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		internal static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly) return false;
			return f.IsPublic ? !f.IsNotSerialized : f.GetCustomAttribute<SerializeField>() != null;
		}

		private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (Serialized(f) && SerializableType(f.FieldType))
					{
						f.SetValue(target, CopyValue(f.GetValue(source), map));
					}
				}
			}
		}

		private static bool SerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			return t.IsSerializable || (t.IsValueType && t.Namespace == "UnityEngine");
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			Type t = value.GetType();
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return value;
			if (t.IsArray)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList)
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)value) copy.Add(CopyValue(o, map));
				return copy;
			}
			object instance = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(value, instance, map);
			return instance;
		}

		#endregion

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			Engine.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			// Unity keeps only root objects, or components on root objects, across loads and warns
			// otherwise, but this stub sets the flag on any object, child or root.
			if (go != null) go.keptOnLoad = true;
		}
	}
}
