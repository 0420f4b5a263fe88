// Stand-in for the Unity engine (not the engine itself): the scene and the frame loop that the host
// program drives. Messages come in the engine's order: mouse messages, then Start for behaviours
// that have not had it, FixedUpdate, Update, then the destroys of the frame and a pending level load.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		private static List<GameObject> roots = new List<GameObject>();
		private static List<Object> toDestroy = new List<Object>();
		private static string pendingLevel;

		/// <summary>The builders of the levels, by name; the host program fills it.</summary>
		public static Dictionary<string, Action> Levels = new Dictionary<string, Action>();

		internal static void AddRoot(GameObject go)
		{
			if (!roots.Contains(go)) roots.Add(go);
		}

		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		internal static bool IsRoot(GameObject go) { return roots.Contains(go); }

		public static List<GameObject> Roots()
		{
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject go in roots)
			{
				if (!go.destroyed && !go.prefab) live.Add(go);
			}
			return live;
		}

		/// <summary>Every object of the scene, each root followed by its children in order.</summary>
		public static List<GameObject> LiveObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in Roots()) Collect(root.transform, all);
			return all;
		}

		private static void Collect(Transform t, List<GameObject> all)
		{
			all.Add(t.gameObject);
			foreach (Transform child in t.children) Collect(child, all);
		}

		/// <summary>Takes an object out of the scene as a prefab: Find does not see it and it gets no messages.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.prefab = true;
			roots.Remove(go);
			return go;
		}

		/// <summary>Empties the scene and the engine's state, as a fresh start of the program.</summary>
		public static void Reset()
		{
			// A new start of the program: the old objects go without messages.
			foreach (GameObject root in roots) MarkDestroyed(root);
			roots.Clear();
			toDestroy.Clear();
			pendingLevel = null;
			Application.loadedLevelName = null;
			Application.openedURLs.Clear();
			Time.time = 0f;
			Input.Reset();
			Resources.Clear();
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		internal static void RequestLevel(string name)
		{
			if (!Levels.ContainsKey(name)) throw new ArgumentException("Unknown level: " + name);
			pendingLevel = name;
		}

		/// <summary>Loads a level now: every object not kept by DontDestroyOnLoad goes, then the level's builder runs.</summary>
		public static void LoadLevel(string name)
		{
			if (!Levels.ContainsKey(name)) throw new ArgumentException("Unknown level: " + name);
			pendingLevel = null;
			foreach (GameObject root in Roots())
			{
				if (!root.keptOnLoad) DestroyNow(root);
			}
			Application.loadedLevelName = name;
			Levels[name]();
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Behaviour b = obj as Behaviour;
				if (b != null && b.enabledField && b.awoken && b.gameObject.activeInHierarchy) b.Call("OnDisable");
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			if (go.activeInHierarchy) go.Deactivate();
			MarkDestroyed(go);
			if (go.transform.parent != null) go.transform.SetParentRaw(null);
			roots.Remove(go);
		}

		private static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>Runs one frame of deltaTime seconds.</summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.BeginFrame();
			Input.SendMouseEvents();

			List<Behaviour> frame = new List<Behaviour>();
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.enabledField) frame.Add(b);
				}
			}
			foreach (string message in new[] { "Start", "FixedUpdate", "Update" })
			{
				foreach (Behaviour b in frame)
				{
					if (b.destroyed || !b.enabledField || !b.gameObject.activeInHierarchy) continue;
					if (message == "Start")
					{
						if (b.started) continue;
						b.started = true;
					}
					b.Call(message);
				}
			}

			while (toDestroy.Count > 0)
			{
				Object obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
			Input.EndFrame();
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}
	}
}
