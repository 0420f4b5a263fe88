// The host example (plays the engine's part; not part of the game): small helpers that make objects
// the way the engine's editor would, inactive until the level is complete.
using System.Collections.Generic;
using UnityEngine;

public static class Build
{
	private static List<GameObject> made = new List<GameObject>();
	private static List<GameObject> hidden = new List<GameObject>();

	/// <summary>A scene object, inactive until Activate ends the level's build.</summary>
	public static GameObject Root(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = position;
		made.Add(go);
		return go;
	}

	public static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		return Child(parent, name, Vector3.zero);
	}

	/// <summary>An object that starts hidden, as one saved inactive in a scene.</summary>
	public static GameObject Hidden(GameObject go)
	{
		hidden.Add(go);
		return go;
	}

	/// <summary>Takes the object out of the scene as a prefab.</summary>
	public static GameObject Prefab(string name)
	{
		return Engine.MakePrefab(new GameObject(name));
	}

	public static T Disabled<T>(GameObject go) where T : Behaviour
	{
		T component = go.AddComponent<T>();
		component.enabled = false;
		return component;
	}

	public static GameObject Label(GameObject parent, string name, string text)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	public static GameObject Slider(GameObject parent, string name, float value)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<UISlider>().sliderValue = value;
		return go;
	}

	public static GameObject Sprite(GameObject parent, string name, Color color)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<UISprite>().color = color;
		return go;
	}

	public static GameObject Mesh(GameObject parent, string name, Vector3 localPosition, Vector3 scale)
	{
		GameObject go = Child(parent, name, localPosition);
		go.transform.localScale = scale;
		go.AddComponent<MeshRenderer>();
		return go;
	}

	public static BoxCollider Box(GameObject go, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		return box;
	}

	public static AudioSource Audio(GameObject go)
	{
		AudioSource audio = go.AddComponent<AudioSource>();
		audio.clip = new AudioClip();
		return audio;
	}

	/// <summary>Ends the level's build: the objects become active (but for the hidden ones) and get their Awake.</summary>
	public static void Activate()
	{
		foreach (GameObject go in hidden) go.SetActive(false);
		foreach (GameObject go in made) go.SetActive(true);
		made.Clear();
		hidden.Clear();
	}
}
