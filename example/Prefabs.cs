// The host example (plays the engine's part; not part of the game): the prefabs that the engine's
// project would hold, registered into Resources where the scripts load them from there.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Register fills the prefab fields and the Parts dictionary and registers prefabs in Resources
/// under "Parts/", "Stars/", "Planets/" and "Construct/" paths.
/// </summary>
public static class Prefabs
{
	public static GameObject PartGizmoPrefab, HeaderPrefab, EntryPrefab, StarEntryPrefab;
	/// <summary>
	/// Parts is keyed by part name, and the designer's defaults read it through the constants
	/// below.
	/// </summary>
	public static Dictionary<string, GameObject> Parts = new Dictionary<string, GameObject>();

	/// <summary>
	/// Inside this class the simple name Engine means this string constant, because members of the
	/// enclosing type are found before the engine class.
	/// </summary>
	public const string Engine = "Ion Drive", Habitat = "Habitat Ring", Bow = "Command Bow";

	public static void Register()
	{
		// Clearing first means a repeated Register leaves only this run's parts in the dictionary.
		Parts.Clear();
		// name, category, length, front snap, back snap, mass, hit points, thrust, population, storage, metal cost, fuel use, actions
		AddPart(Engine, Part.PartCategories.Engines, 3f, true, false, 50f, 100f, 5e7f, 0f, 0f, 500f, 1f);
		// Each action string pairs an action group with an action name joined by '+', e.g.
		// "EatActions+DiningHall".
		AddPart(Habitat, Part.PartCategories.Habitats, 2f, true, true, 100f, 80f, 0f, 100f, 5000f, 800f, 0f,
			"EatActions+DiningHall", "SleepActions+TwinBeds", "ShowerActions+BathTubs", "UrinateActions+PrivateToilet", "WorkActions+ProcessWaste");
		AddPart("Cargo Hold", Part.PartCategories.Storage, 2f, true, true, 40f, 60f, 0f, 0f, 10000f, 300f, 0f, "WorkActions+CleanNozzles");
		AddPart("Shuttle Bay", Part.PartCategories.Logistics, 2f, true, true, 60f, 60f, 0f, 10f, 500f, 400f, 0f, "EatActions+Cafeteria");
		AddPart("Truss", Part.PartCategories.Structural, 1f, true, true, 10f, 200f, 0f, 0f, 0f, 100f, 0f);
		// The Command Bow has a back snap but no front snap.
		AddPart(Bow, Part.PartCategories.Structural, 2f, false, true, 30f, 150f, 0f, 20f, 1000f, 300f, 0f,
			"SleepActions+BunkBeds", "UrinateActions+PublicToilet", "ShowerActions+PublicShowers");

		// Three star prefabs differ only in their name and MinTemperature.
		AddStar("RedDwarf", 2400f);
		AddStar("YellowDwarf", 5300f);
		AddStar("BlueGiant", 10000f);

		// The reference planet has Surface and Atmosphere meshes and a sphere collider of radius
		// 50, and is registered at "Planets/ReferencePlanet".
		GameObject planet = Build.Prefab("ReferencePlanet");
		PlanetInfo info = planet.AddComponent<PlanetInfo>();
		info.Surface = Build.Mesh(planet, "Surface", Vector3.zero, Vector3.one);
		info.Atmosphere = Build.Mesh(planet, "Atmosphere", Vector3.zero, Vector3.one);
		planet.AddComponent<SphereCollider>().radius = 50f;
		Resources.Register("Planets/ReferencePlanet", planet);

		GameObject snapGizmo = Build.Prefab("PartSnapGizmo");
		// The snap model is a half-size mesh, and the gizmo's sphere collider has radius 0.5.
		snapGizmo.AddComponent<PartSnapGizmo>().SnapModel = Build.Mesh(snapGizmo, "Model", Vector3.zero, Vector3.one * 0.5f);
		snapGizmo.AddComponent<SphereCollider>().radius = 0.5f;
		Resources.Register("Construct/PartSnapGizmo", snapGizmo);

		// The part gizmo, the browser prefabs and the star entry are kept only in static fields,
		// without a Resources registration; the levels hand them to their scripts.
		PartGizmoPrefab = MakePartGizmo();
		MakeBrowserPrefabs();

		StarEntryPrefab = Build.Prefab("StarEntry");
		StarEntryPrefab.AddComponent<UILabel>();
		StarEntryPrefab.AddComponent<StarMapEntry>();
	}

	/// <summary>A part along its z axis: "model" with the mesh and its snaps, and a "hitbox".</summary>
	private static void AddPart(string name, Part.PartCategories category, float length, bool front, bool back,
		float mass, float hitPoints, float thrust, float population, float storage, float metal, float fuel, params string[] actions)
	{
		GameObject go = Build.Prefab(name);
		Part part = go.AddComponent<Part>();
		// The description is built from the lower-cased category, so Engines gives "A engines
		// part.".
		part.info = new PartInfo { name = name, description = "A " + category.ToString().ToLower() + " part." };
		part.category = category;
		part.mods = new PartModifiers { Mass = mass, HitPoints = hitPoints, Thrust = thrust, PopulationCap = population, Storage = storage };
		part.exchange = new SupplyExchange();
		// Each part's metal cost goes into its construction exchange, and its fuel use into its
		// consumption exchange.
		part.exchange.construction.SetAmount(Supply.SupplyTypes.Metal, metal);
		part.exchange.consumption.SetAmount(Supply.SupplyTypes.Fuel, fuel);
		// The params array is copied into a new list, which is empty when a part lists no actions.
		part.actionNames = new EditorActions { actionNames = new List<string>(actions) };
		go.AddComponent<Rigidbody>();
		// All five construct state components start disabled on the prefab.
		Build.Disabled<ConstructPartIdle>(go);
		Build.Disabled<ConstructPartExposed>(go);
		Build.Disabled<ConstructPartDragging>(go);
		Build.Disabled<ConstructPartDropped>(go);
		Build.Disabled<ConstructPartSnapping>(go);

		GameObject model = Build.Child(go, "model");
		// The mesh is stretched along z to the part's length, and the snap points sit at its two
		// ends. For length 3, Front sits at z = 1.5 and Back at z = -1.5, and Back is turned 180°
		// about y so that it faces -z.
		Build.Mesh(model, "Mesh", Vector3.zero, new Vector3(1f, 1f, length));
		if (front) Build.Child(model, "Front", new Vector3(0f, 0f, length * 0.5f));
		if (back) Build.Child(model, "Back", new Vector3(0f, 0f, -length * 0.5f)).transform.localRotation = Quaternion.AngleAxis(180f, Vector3.up);
		// The hitbox is a separate child with a 1 × 1 × length box collider.
		Build.Box(Build.Child(go, "hitbox"), new Vector3(1f, 1f, length));

		Parts[name] = go;
		Resources.Register("Parts/" + name, go);
	}

	private static void AddStar(string name, float minTemperature)
	{
		GameObject star = Build.Prefab(name);
		star.AddComponent<StellarInfo>().MinTemperature = minTemperature;
		star.AddComponent<MeshRenderer>();
		star.transform.localScale = Vector3.one * 100f;
		Resources.Register("Stars/" + name, star);
	}

	/// <summary>One slot of the designer: cycle arrows, the plus, the X and the context options.</summary>
	private static GameObject MakePartGizmo()
	{
		GameObject main = Build.Prefab("PartGizmoMain");
		// The root is tagged "PartGizmo" and has a Main-type PartGizmo, a 2-unit box collider and
		// an audio source.
		main.tag = "PartGizmo";
		main.AddComponent<PartGizmo>().partGizmo = PartGizmo.PartGizmoTypes.Main;
		Build.Box(main, Vector3.one * 2f);
		Build.Audio(main);
		// Up and Down sit 1.6 above and below the root, and Plus sits 2.25 along +x.
		AddButton(main, "PartGizmoUp", new Vector3(0f, 1.6f, 0f), PartGizmo.PartGizmoTypes.Up);
		AddButton(main, "PartGizmoDown", new Vector3(0f, -1.6f, 0f), PartGizmo.PartGizmoTypes.Down);
		AddButton(main, "PartGizmoPlus", new Vector3(2.25f, 0f, 0f), PartGizmo.PartGizmoTypes.Plus);
		// The X is a plain mesh with no PartGizmo or collider.
		Build.Mesh(main, "PartGizmoX", new Vector3(0f, 0f, 1.2f), Vector3.one * 0.5f);
		GameObject options = Build.Child(main, "ContextOptions", new Vector3(0f, -2.8f, 1.5f));
		// Each option stands on the side of the neighbour it swaps with: ShipDesigner keeps the left one along +x.
		AddOption(options, "Left", new Vector3(0.8f, 0f, 0f), ContextOptions.ContextButton.Left);
		AddOption(options, "Right", new Vector3(-0.8f, 0f, 0f), ContextOptions.ContextButton.Right);
		// Trash sits below the Left and Right options.
		AddOption(options, "Trash", new Vector3(0f, -0.8f, 0f), ContextOptions.ContextButton.Trash);
		return main;
	}

	private static void AddButton(GameObject main, string name, Vector3 position, PartGizmo.PartGizmoTypes type)
	{
		// Each button is a half-scale mesh, so its unit box collider covers half a unit in the
		// world. Build.Audio gives it a fresh clip.
		GameObject button = Build.Mesh(main, name, position, Vector3.one * 0.5f);
		button.AddComponent<PartGizmo>().partGizmo = type;
		Build.Box(button, Vector3.one);
		Build.Audio(button);
	}

	private static void AddOption(GameObject options, string name, Vector3 position, ContextOptions.ContextButton type)
	{
		// Options are 0.6-scale meshes with a unit box collider and their own audio source.
		GameObject option = Build.Mesh(options, name, position, Vector3.one * 0.6f);
		option.AddComponent<ContextOptions>().buttonType = type;
		Build.Box(option, Vector3.one);
		Build.Audio(option);
	}

	/// <summary>The part browser's category header and part entry.</summary>
	private static void MakeBrowserPrefabs()
	{
		HeaderPrefab = Build.Prefab("CategoryHeader");
		PartBrowseCategoryHeader header = HeaderPrefab.AddComponent<PartBrowseCategoryHeader>();
		header.HeaderLabel = Build.Label(HeaderPrefab, "Label", string.Empty);
		header.HeaderExpandArrow = Build.Child(HeaderPrefab, "Arrow");
		// The header's background and its box collider share the 200 × 20 × 1 size.
		Build.Child(HeaderPrefab, "BG").transform.localScale = new Vector3(200f, 20f, 1f);
		Build.Box(HeaderPrefab, new Vector3(200f, 20f, 1f));

		EntryPrefab = Build.Prefab("PartEntry");
		PartBrowserPreview preview = EntryPrefab.AddComponent<PartBrowserPreview>();
		preview.EntryBG = Build.Child(EntryPrefab, "BG");
		preview.EntryBG.transform.localScale = new Vector3(180f, 16f, 1f);
		preview.EntryLabel = Build.Label(EntryPrefab, "Label", string.Empty);
		preview.PreviewPivot = Build.Child(EntryPrefab, "Pivot");
		// The entry's preview shader is looked up by name.
		preview.PreviewShader = Shader.Find("Unlit/Texture");
		// The entry's Button child points back at the entry prefab root.
		Build.Child(EntryPrefab, "Button").AddComponent<PartBrowserPreviewButton>().PartEntry = EntryPrefab;
	}
}
