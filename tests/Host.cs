using System.Globalization;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host example does and runs its commands.</summary>
public static class Host
{
	public static void Start()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Debug.quiet = true;
		Random.seed = 0;
		Levels.Start();
	}

	public static string Run(params string[] commands)
	{
		string output = string.Empty;
		foreach (string command in commands) output += Program.Run(command);
		return output;
	}

	public static GameObject Find(string path) { return Program.Object(path); }

	public static T Get<T>(string path) where T : class { return Find(path).GetComponent<T>(); }

	public static string Text(string path) { return Get<UILabel>(path).text; }

	/// <summary>From the menu into the ship designer with the default galaxy.</summary>
	public static void ToDesigner()
	{
		Start();
		Run("click UI Root/Play", "click UI Root/Done", "frames 3");
	}

	/// <summary>On through the launch into the travel scene.</summary>
	public static void ToTravel()
	{
		ToDesigner();
		Run("click UI Root/Launch", "frames 3");
	}
}

public static class Mouse
{
	/// <summary>Where the main camera shows a point of the world.</summary>
	public static Vector3 Screen(Vector3 world)
	{
		return Camera.main.WorldToScreenPoint(world);
	}

	public static void At(Vector3 screen)
	{
		Host.Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", screen.x, screen.y));
	}

	/// <summary>Moves the mouse onto the object, as the main camera sees it.</summary>
	public static void On(GameObject go)
	{
		At(Screen(go.transform.position));
	}

	public static void Click(GameObject go)
	{
		On(go);
		Host.Run("mousedown", "mouseup");
	}
}

public static class Tree
{
	/// <summary>The components of that type on the object and everything under it, depth first.</summary>
	public static T[] Under<T>(GameObject go) where T : class
	{
		System.Collections.Generic.List<T> found = new System.Collections.Generic.List<T>(go.GetComponents<T>());
		foreach (Transform child in go.transform) found.AddRange(Under<T>(child.gameObject));
		return found.ToArray();
	}
}
