using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On "SL_DataLoader": every part prefab under Resources/Parts, looked up by Part.info.name.
/// </summary>
public class PartLoader : MonoBehaviour
{
	public static PartLoader instance;
	private List<Part> parts = new List<Part>();

	private void Awake()
	{
		instance = this;

		foreach (Object partObj in Resources.LoadAll("Parts", typeof(GameObject)))
		{
			parts.Add(((GameObject)partObj).GetComponent<Part>());
		}
	}

	public List<Part> GetParts(Part.PartCategories category)
	{
		List<Part> found = new List<Part>();
		foreach (Part part in parts)
		{
			if (part.category == category)
			{
				found.Add(part);
			}
		}
		return found;
	}

	public Part GetPart(string name)
	{
		return parts[IndexOf(name)];
	}

	/// <summary>
	/// The part after the named one; the last wraps round to the first.
	/// </summary>
	public Part GetNextPart(string name)
	{
		return parts[(IndexOf(name) + 1) % parts.Count];
	}

	public Part GetPreviousPart(string name)
	{
		return parts[(IndexOf(name) + parts.Count - 1) % parts.Count];
	}

	private int IndexOf(string name)
	{
		return parts.FindIndex(part => part.info.name == name);
	}
}
