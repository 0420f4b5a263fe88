using System;
using System.Collections.Generic;

/// <summary>
/// A container whose children are the classes nested in it. Every call makes new instances, since
/// the goal managers change their goals and nothing may be shared between them.
/// </summary>
public class ChildContainer<T>
{
	#region members

	private static Dictionary<Type, List<Type>> childTypes = new Dictionary<Type, List<Type>>();
	private Type baseType;

	#endregion

	#region core

	public ChildContainer(Type baseType)
	{
		this.baseType = baseType;
	}

	/// <summary>
	/// One new instance of every non-abstract class nested in this container's own class that
	/// derives from the base type, in the order they are declared.
	/// </summary>
	public List<T> GetChildren()
	{
		List<T> children = new List<T>();
		foreach (Type type in ChildTypes())
		{
			children.Add((T)Activator.CreateInstance(type));
		}
		return children;
	}

	private List<Type> ChildTypes()
	{
		List<Type> types;
		if (!childTypes.TryGetValue(GetType(), out types))
		{
			types = new List<Type>();
			foreach (Type nested in GetType().GetNestedTypes())
			{
				if (!nested.IsAbstract && baseType.IsAssignableFrom(nested))
				{
					types.Add(nested);
				}
			}
			childTypes.Add(GetType(), types);
		}
		return types;
	}

	#endregion
}
