// The host example (plays the engine's part; not part of the game): reads commands from standard
// input, one a line, runs the game's frames and prints what the commands show. See README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame advances 1/30 s, so "frames 30" steps one simulated second.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	public static void Main()
	{
		// The invariant culture makes float.Parse read "0.5" and makes printed numbers use '.',
		// whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Levels.Start();
		Console.WriteLine("Level: " + Application.loadedLevelName);
		string line;
		// Reading stops at end of input or at "quit", and blank lines and lines starting with '#'
		// are skipped.
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "quit") break;
			// Any exception from a command becomes an "error: " line and the loop goes on. The
			// full exception is printed only when HOST_TRACE is set.
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
				if (Environment.GetEnvironmentVariable("HOST_TRACE") != null) Console.WriteLine(e);
			}
		}
	}

	/// <summary>Runs one command and returns what it shows.</summary>
	public static string Run(string line)
	{
		// The line splits at its first space into a command and the rest, so "frames 10" gives
		// "frames" and "10".
		string[] words = line.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		// The level name is taken before the command, so the last line can report whether the
		// command changed it.
		string level = Application.loadedLevelName;
		switch (words[0])
		{
			case "frames":
				// A missing or non-numeric count makes int.Parse throw, and Main turns that into
				// an error line.
				Frames(int.Parse(rest));
				break;
			case "click":
				// Each input command runs at least one frame afterward, so its effects are
				// processed before the next command.
				Click(Object(rest));
				Frames(1);
				break;
			case "input":
				string text;
				// For "input UI Root/Seed 42", the object is "UI Root/Seed" and the text is "42";
				// the text is set before Submit sends it.
				UIInput input = ObjectAndRest(rest, out text).GetComponent<UIInput>();
				input.text = text;
				input.Submit();
				Frames(1);
				break;
			case "slide":
				string value;
				ObjectAndRest(rest, out value).GetComponent<UISlider>().sliderValue = float.Parse(value);
				Frames(1);
				break;
			case "key":
				// "key" presses, steps a frame, releases and steps again, taking two frames.
				// "keydown" and "keyup" take one each, so a key can stay held across other
				// commands.
				Input.Press(rest);
				Frames(1);
				Input.Release(rest);
				Frames(1);
				break;
			case "keydown":
				Input.Press(rest);
				Frames(1);
				break;
			case "keyup":
				Input.Release(rest);
				Frames(1);
				break;
			case "mouse":
				string[] xy = rest.Split(' ');
				// Both coordinates are required; z is always 0.
				Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0f);
				Frames(1);
				break;
			case "scroll":
				// The scroll value is set and left as it is; this command does not reset it.
				Input.scrollWheel = float.Parse(rest);
				Frames(1);
				break;
			case "mousedown":
				// The mouse button is pressed and released as the key name "mouse0".
				Input.Press("mouse0");
				Frames(1);
				break;
			case "mouseup":
				Input.Release("mouse0");
				Frames(1);
				break;
			case "show":
				// "show" with no path prints the whole tree; with a path, it prints one object.
				return rest.Length == 0 ? Tree() : Show(Object(rest));
			case "ship":
				return ShipReport();
			case "events":
				// Each recorded analytics event and opened URL becomes its own line.
				return string.Join("", GoogleAnalytics.instance.events.Select(e => "event " + e + "\n"))
					+ string.Join("", Application.openedURLs.Select(u => "opened " + u + "\n"));
			default:
				// An unknown command throws, and Main prints it as an error.
				throw new ArgumentException("unknown command: " + words[0]);
		}
		// A level change is reported only for commands that reach this line; "show", "ship" and
		// "events" return earlier.
		return level != Application.loadedLevelName ? "Level: " + Application.loadedLevelName + "\n" : string.Empty;
	}

	public static void Frames(int count)
	{
		// A count of zero or less runs no frames.
		for (int i = 0; i < count; i++) Engine.Step(FrameTime);
	}

	public static GameObject Object(string path)
	{
		GameObject go = null;
		foreach (GameObject root in Engine.Roots())
		{
			// The text before the first '/' must equal a root's name, and the remainder is found
			// under that root with Transform.Find.
			string[] parts = path.Split(new[] { '/' }, 2);
			if (root.name != parts[0]) continue;
			Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
			// If Find fails under one root of that name, the search goes on to the next root with
			// the same name.
			if (t != null) go = t.gameObject;
			if (go != null) break;
		}
		// The ArgumentException thrown here is what ObjectAndRest catches when it tries shorter
		// prefixes.
		if (go == null) throw new ArgumentException("no object at " + path);
		return go;
	}

	/// <summary>The object at the start of the words (paths may hold spaces, as "UI Root/Seed"), and the words after it, or none.</summary>
	public static GameObject ObjectAndRest(string words, out string rest)
	{
		// Prefixes are tried at each space, from left to right, and the first one that names an
		// object wins. For "UI Root/Seed 42", "UI" fails and "UI Root/Seed" matches, with rest
		// "42".
		for (int i = words.IndexOf(' '); i > 0; i = words.IndexOf(' ', i + 1))
		{
			try
			{
				GameObject go = Object(words.Substring(0, i));
				rest = words.Substring(i + 1);
				return go;
			}
			catch (ArgumentException)
			{
			}
		}
		// When no prefix before a space names an object, the whole string is the path and rest is
		// empty.
		rest = string.Empty;
		return Object(words);
	}

	/// <summary>The NGUI click: the hover moves to the object, then it is pressed, released and clicked.</summary>
	private static GameObject hovered;

	public static void Click(GameObject go)
	{
		// Clicking an inactive object throws instead of sending messages.
		if (!go.activeInHierarchy) throw new ArgumentException(go.name + " is not active");
		// Hover moves only when the target changes; the previous object gets OnHover(false) before
		// the new one gets OnHover(true).
		if (hovered != go)
		{
			if (hovered != null) hovered.SendMessage("OnHover", false);
			go.SendMessage("OnHover", true);
			hovered = go;
		}
		// OnPress(true), OnPress(false) and OnClick are always sent in that order.
		go.SendMessage("OnPress", true);
		go.SendMessage("OnPress", false);
		go.SendMessage("OnClick");
	}

	public static string Show(GameObject go)
	{
		StringBuilder s = new StringBuilder();
		s.Append(go.name).Append(go.activeInHierarchy ? " active" : " inactive");
		s.Append(" position=").Append(go.transform.position);
		Camera cam = Camera.main;
		if (cam != null)
		{
			Vector3 screen = cam.WorldToScreenPoint(go.transform.position);
			// Screen coordinates are printed only when the point lies in front of the main camera
			// and inside the screen.
			if (screen.z > 0f && screen.x >= 0f && screen.y >= 0f && screen.x <= Screen.width && screen.y <= Screen.height) s.AppendFormat(" screen=({0:F0}, {1:F0})", screen.x, screen.y);
		}
		// Transforms and disabled Behaviours are left out, so disabled parts such as the construct
		// state components do not appear.
		s.Append(" components=[").Append(string.Join(", ", go.GetComponents<Component>()
			.Where(c => !(c is Transform) && (!(c is Behaviour) || ((Behaviour)c).enabled)).Select(c => c.GetType().Name))).Append("]");
		if (go.GetComponent<UILabel>() != null) s.Append(" text=\"").Append(go.GetComponent<UILabel>().text).Append("\"");
		if (go.GetComponent<UISlider>() != null) s.Append(" slider=").Append(go.GetComponent<UISlider>().sliderValue.ToString("0.###"));
		if (go.GetComponent<UISprite>() != null) s.Append(" color=").Append(go.GetComponent<UISprite>().color);
		if (go.GetComponent<UIInput>() != null) s.Append(" input=\"").Append(go.GetComponent<UIInput>().text).Append("\"");
		if (go.GetComponent<Renderer>() != null) s.Append(" renderer=").Append(go.GetComponent<Renderer>().enabled ? "on" : "off");
		return s.Append("\n").ToString();
	}

	public static string Tree()
	{
		StringBuilder s = new StringBuilder("Level: " + Application.loadedLevelName + "\n");
		foreach (GameObject root in Engine.Roots()) Tree(root.transform, 0, s);
		return s.ToString();
	}

	private static void Tree(Transform t, int depth, StringBuilder s)
	{
		// Depth adds two spaces per level. The marker uses activeSelf, so a child under an
		// inactive parent shows none unless it is inactive itself.
		s.Append(new string(' ', depth * 2)).Append(t.name).Append(t.gameObject.activeSelf ? "" : " (inactive)").Append("\n");
		foreach (Transform child in t) Tree(child, depth + 1, s);
	}

	public static string ShipReport()
	{
		Ship ship = Ship.instance;
		// Without a ship instance the report is just "no ship".
		if (ship == null) return "no ship\n";
		StringBuilder s = new StringBuilder();
		s.Append("parts:");
		foreach (Part p in ship.parts)
		{
			s.Append(" ").Append(p.info.name).Append(p.transform.localPosition);
			// Each exposed snap is printed by its transform name, e.g. "[Front free]".
			foreach (PartSnap snap in p.PartSnapPoints) s.Append(snap.Exposed ? " [" + snap.SnapTransform.name + " free]" : "");
		}
		s.Append("\nsupplies:");
		// Supply amounts are printed with at most two decimals.
		foreach (Supply supply in ship.supplies.supplies) s.Append(" ").Append(supply.supplyType).Append("=").Append(supply.amount.ToString("0.##"));
		PartModifiers m = ship.Mods;
		s.AppendFormat("\nmods: mass={0} thrust={1} population cap={2} storage={3} fuel use={4}",
			m.Mass, m.Thrust, m.PopulationCap, m.Storage, ship.Exchange.consumption.GetAmount(Supply.SupplyTypes.Fuel));
		s.Append("\nplace: ").Append(ship.PosInGalaxy).Append(ship.CurrSystem != null ? " in system " + ship.CurrSystem.Seed + " (" + ship.CurrSystem.Planets.Count + " planets)" : " between systems");
		s.Append("\ntarget: ").Append(ship.CurrTarget == null ? "none" : ship.CurrTarget.ToString()).Append(" ETA=").Append(ship.CurrTargetETA.ToString("0.#"));
		s.Append("\nyear: ").Append(ship.MissionTime).Append(" (year interval ").Append(ship.YearInterval).Append(")");
		Population pop = Population.instance;
		// The crew section appears only when a Population instance exists.
		if (pop != null)
		{
			s.AppendFormat("\ncrew: {0} (adults {1}, children {2}, average age {3:0.#}, male {4:0.##}) allotted crew={5} food={6} water={7} work={8} discontent={9:0.##}",
				pop.Size, pop.AdultPopulation, pop.ChildPopulation, pop.AverageAge, pop.MaleRatio,
				pop.AllottedCrewCount, pop.AllottedFoodRation, pop.AllottedWaterRation, pop.AllottedWorkTime, pop.AverageDiscontent.TotalDiscontentment);
			// For every warning level, the latest log entry is printed when one exists.
			foreach (PersonAction.WarningLevel level in Enum.GetValues(typeof(PersonAction.WarningLevel)))
			{
				ActionLogEntry latest = pop.PopulationActionsLog.Latest(level);
				if (latest != null) s.Append("\nlatest ").Append(level).Append(": ").Append(latest);
			}
		}
		return s.Append("\n").ToString();
	}
}
