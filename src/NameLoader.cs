using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On "SL_DataLoader": the first names and surnames of the crew, one a line in the text assets
/// under Resources/Names.
/// </summary>
public class NameLoader : MonoBehaviour
{
	public static NameLoader instance;
	private List<string> maleNames;
	private List<string> femaleNames;
	private List<string> surnames;

	private void Awake()
	{
		instance = this;
		maleNames = LoadNames("Names/MaleNames");
		femaleNames = LoadNames("Names/FemaleNames");
		surnames = LoadNames("Names/Surnames");
	}

	private List<string> LoadNames(string path)
	{
		List<string> names = new List<string>();
		foreach (string line in ((TextAsset)Resources.Load(path, typeof(TextAsset))).text.Split('\n'))
		{
			if (line.Trim().Length > 0)
			{
				names.Add(line.Trim());
			}
		}
		return names;
	}

	public string GetRandomName(Person.Genders gender)
	{
		List<string> names = gender == Person.Genders.Male ? maleNames : femaleNames;
		return names[Random.Range(0, names.Count)];
	}

	public string GetRandomSurname()
	{
		return surnames[Random.Range(0, surnames.Count)];
	}
}
