// Stand-in for the Unity engine (not the engine itself): Resources (a registry the host program fills,
// and the text files shipped under Resources/), Application, Debug, Random, audio and layers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		private static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The host registers prefabs under a path such as "Parts/Truss".</summary>
		public static void Register(string path, Object asset) { assets[path] = asset; }

		internal static void Clear() { assets.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>A registered asset, else the text file Resources/path.txt beside the program.</summary>
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (assets.TryGetValue(path, out asset)) return type.IsInstanceOfType(asset) ? asset : null;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file))
			{
				return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
			}
			return null;
		}

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

		public static Object[] LoadAll(string path, Type type)
		{
			List<Object> found = new List<Object>();
			foreach (KeyValuePair<string, Object> pair in assets)
			{
				if (pair.Key.StartsWith(path + "/") && type.IsInstanceOfType(pair.Value)) found.Add(pair.Value);
			}
			return found.ToArray();
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static List<string> openedURLs = new List<string>();

		/// <summary>Takes effect at the end of the frame, as in the engine.</summary>
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void OpenURL(string url) { openedURLs.Add(url); }
	}

	public static class Debug
	{
		public static bool quiet;
		public static void Log(object message)
		{
			if (!quiet) Console.WriteLine(message);
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }
		public static float value { get { return (float)generator.NextDouble(); } }

		/// <summary>The upper bound is left out, as the engine does for whole numbers.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}

	public static class LayerMask
	{
		/// <summary>The project's layers, by name; -1 for a name that is not one of them.</summary>
		public static List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water" };

		public static int NameToLayer(string layerName) { return layers.IndexOf(layerName); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public int timesPlayed;

		public void Play() { timesPlayed++; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}
}
