// The host example (plays the engine's part; not part of the game): the game's levels, built in code
// with the objects the scripts look up, by the names they use, and the inspector fields they read.
using UnityEngine;

/// <summary>
/// Each level method creates its objects through Build and makes Build.Activate its last step, so
/// every reference field below is set before any object turns active. A level's Hidden objects stay
/// inactive even though their parents become active.
/// </summary>
public static class Levels
{
	/// <summary>The UI lies far from the world, where no mouse ray into the world reaches it.</summary>
	public static readonly Vector3 UIPosition = new Vector3(0f, 100000f, 0f);

	/// <summary>A fresh start of the program: the prefabs, the levels, and the main menu.</summary>
	public static void Start()
	{
		Engine.Reset();
		// The analytics event list is emptied on every fresh start, so the "events" command
		// reports only what happened since this Start.
		GoogleAnalytics.instance.events.Clear();
		// The layer is added only when it is absent, so a second Start adds no duplicate
		// "StarMapUI" entry.
		if (!LayerMask.layers.Contains("StarMapUI")) LayerMask.layers.Add("StarMapUI");
		// Prefabs are registered before any level loads, because InitialShipBuilder and
		// TravelScene read Prefabs.Parts and the prefab fields while building.
		Prefabs.Register();
		// Each entry maps a level name to the method that builds it, so loading a level by name
		// runs that method.
		Engine.Levels["MainMenu"] = MainMenu;
		Engine.Levels["GalaxyGeneration"] = GalaxyGeneration;
		Engine.Levels["InitialShipBuilder"] = InitialShipBuilder;
		Engine.Levels["TravelScene"] = TravelScene;
		Engine.Levels["FailScene"] = FailScene;
		// MainMenu is the first level; Program prints its name right after Start returns.
		Engine.LoadLevel("MainMenu");
	}

	private static void MainMenu()
	{
		GameObject ui = Build.Root("UI Root", UIPosition);
		Build.Label(ui, "Play", "Play").AddComponent<PlayButton>();
		Build.Label(ui, "Buy", "Buy").AddComponent<BuyButton>();
		// The "Coming soon" label is registered as hidden, so Activate leaves it inactive while
		// the UI Root above it turns active; ResearchButton keeps a reference to it.
		Build.Label(ui, "Research", "Research").AddComponent<ResearchButton>().ComingSoonText =
			Build.Hidden(Build.Label(ui, "ComingSoon", "Coming soon"));
		// SL_Settings is made here only when no object of that name is found. This keeps the menu
		// from adding a second one when an earlier one still exists.
		if (GameObject.Find("SL_Settings") == null) Build.Root("SL_Settings", Vector3.zero).AddComponent<SL_PersistentGameData>();
		Build.Activate();
	}

	private static void GalaxyGeneration()
	{
		// Unlike MainMenu, this level always makes its own SL_Settings, with no check for an
		// existing one.
		GameObject settings = Build.Root("SL_Settings", Vector3.zero);
		settings.AddComponent<SL_PersistentGameData>();
		GameObject preview = Build.Root("GalaxyPreview", Vector3.zero);
		GalaxyEditor editor = preview.AddComponent<GalaxyEditor>();
		// Only this GalaxyEditor is marked as the previewer. The editors that Input adds to the
		// text fields leave IsPreviewer unset.
		editor.IsPreviewer = true;
		editor.previewScalar = 0.05f;
		// The quad is a mesh child at the preview's origin with unit scale.
		Build.Mesh(preview, "GalaxyQuad", Vector3.zero, Vector3.one);

		GameObject ui = Build.Root("UI Root", UIPosition);
		GameObject seed = Build.Child(ui, "Seed");
		// The seed and type fields each get a UIInput and a GalaxyEditor of their own. Their
		// submits call SetSeed and SetType on those editors, starting from "1234" and "Spiral".
		Input(seed, "SetSeed", "1234");
		GameObject type = Build.Child(ui, "Type");
		Input(type, "SetType", "Spiral");
		// The randomizer gets the seed object itself, not its UIInput.
		Build.Label(ui, "Randomize", "Randomize").AddComponent<GalaxyRandomizer>().SeedInputField = seed;
		GalaxyPreviewerDone done = Build.Label(ui, "Done", "Done").AddComponent<GalaxyPreviewerDone>();
		// The Done button holds both the settings object and the preview object, so it can reach
		// the persistent data and the previewing GalaxyEditor.
		done.CurrSettings = settings;
		done.CurrGalaxyEditor = preview;
		Build.Activate();
		// The type list's default item is sent at start, as its popup does.
		type.GetComponent<UIInput>().Submit();
	}

	/// <summary>A text field whose submit goes to a GalaxyEditor on the same object, which passes it on to the preview.</summary>
	private static void Input(GameObject go, string functionName, string text)
	{
		UIInput input = go.AddComponent<UIInput>();
		input.text = text;
		input.functionName = functionName;
		input.eventReceiver = go;
		// This GalaxyEditor sits on the text field's own object, next to the UIInput whose
		// eventReceiver points at it.
		go.AddComponent<GalaxyEditor>();
	}

	private static void InitialShipBuilder()
	{
		// The loader is built only when none is found. DontDestroyOnLoad marks it to outlast level
		// loads, so later visits to this level find it and skip this block.
		if (GameObject.Find("SL_DataLoader") == null)
		{
			GameObject loader = Build.Root("SL_DataLoader", Vector3.zero);
			loader.AddComponent<PartLoader>();
			loader.AddComponent<NameLoader>();
			loader.AddComponent<ResourcePrefabLoader>();
			Object.DontDestroyOnLoad(loader);
		}
		// The ship is likewise made only when no "Ship" object exists.
		if (GameObject.Find("Ship") == null)
		{
			GameObject ship = Build.Root("Ship", Vector3.zero);
			ship.AddComponent<Ship>();
			ship.AddComponent<Population>();
			// ShipStarSystem is added disabled, so its Behaviour callbacks do not run in the
			// designer.
			Build.Disabled<ShipStarSystem>(ship);
			ship.AddComponent<Propulsion>();
		}
		// The camera faces the row from +z, so the chain's left end, which ShipDesigner puts along +x, shows on the left.
		GameObject designerCamera = Build.Root("Main Camera", new Vector3(0f, 0f, 25f));
		// Placed at z = 25 and turned toward the origin, the camera looks along -z at the
		// designer's row.
		designerCamera.transform.LookAt(Vector3.zero);
		// The helper tags this camera "MainCamera" and enables it, so Camera.main finds it for
		// Program.Show.
		Camera(designerCamera, true);

		GameObject designerObj = Build.Root("ShipDesigner", Vector3.zero);
		ShipDesigner designer = designerObj.AddComponent<ShipDesigner>();
		// The designer's default front, middle and back come from the Parts dictionary, keyed by
		// the Command Bow, Habitat Ring and Ion Drive names.
		designer.partGizmoObj = Prefabs.PartGizmoPrefab;
		designer.defaultFront = Prefabs.Parts[Prefabs.Bow];
		designer.defaultMiddle = Prefabs.Parts[Prefabs.Habitat];
		designer.defaultBack = Prefabs.Parts[Prefabs.Engine];

		GameObject ui = Build.Root("UI Root", UIPosition);
		// The controls sit on the same object as ShipDesigner; that object also receives the fuel
		// and ration slider notifications set up by Notify below.
		ShipDesignerControls controls = designerObj.AddComponent<ShipDesignerControls>();
		controls.scrollReset = 0.5f;
		controls.BudgetAmount = Build.Label(ui, "Budget", string.Empty);
		// The budget bar starts full at 1. Its Thumb, Foreground and Background are sprites under
		// it, and the Foreground's ProgressThumbColor holds the Thumb object.
		GameObject bar = Build.Slider(ui, "BudgetBar", 1f);
		controls.BudgetProgressBar = bar;
		GameObject thumb = Build.Sprite(bar, "Thumb", Color.green);
		Build.Sprite(bar, "Foreground", Color.white).AddComponent<ProgressThumbColor>().Thumb = thumb;
		Build.Sprite(bar, "Background", Color.white).AddComponent<BudgetBarCopier>();
		controls.OverBudget = Build.Label(ui, "OverBudget", string.Empty);
		controls.MaxVelocity = Build.Label(ui, "MaxVelocity", string.Empty);
		controls.PopulationSlider = Build.Slider(ui, "PopulationSlider", 0.5f);
		controls.PopulationCount = Build.Label(ui, "PopulationCount", string.Empty);
		controls.FuelSlider = Build.Slider(ui, "FuelSlider", 0.5f);
		controls.FuelCount = Build.Label(ui, "FuelCount", string.Empty);
		controls.RationSlider = Build.Slider(ui, "RationSlider", 0.5f);
		controls.RationCount = Build.Label(ui, "RationCount", string.Empty);
		controls.LaunchButton = Build.Label(ui, "Launch", "Launch");
		// The launch controller is given the ShipDesigner object, not the ShipDesigner component.
		controls.LaunchButton.AddComponent<LaunchButtonController>().ShipDesigner = designerObj;
		// The fuel and ration sliders report changes to designerObj through the named functions
		// "OnFuelChange" and "OnRationChange".
		Notify(controls.FuelSlider, designerObj, "OnFuelChange");
		Notify(controls.RationSlider, designerObj, "OnRationChange");
		// SupplyBalancer gets the same two slider objects that the controls hold, so both
		// components read the same sliders.
		SupplyBalancer balancer = designerObj.AddComponent<SupplyBalancer>();
		balancer.FuelSlider = controls.FuelSlider;
		balancer.RationSlider = controls.RationSlider;

		// The part info panel is both the controls' context object and the host of
		// PartInfoController. All of its labels start with empty text.
		controls.PartInfoContext = Build.Child(ui, "PartInfo");
		PartInfoController info = controls.PartInfoContext.AddComponent<PartInfoController>();
		GameObject panel = controls.PartInfoContext;
		info.PartName = Build.Label(panel, "PartName", string.Empty);
		info.Description = Build.Label(panel, "Description", string.Empty);
		info.Mass = Build.Label(panel, "Mass", string.Empty);
		info.HitPoints = Build.Label(panel, "HitPoints", string.Empty);
		info.DeltaV = Build.Label(panel, "DeltaV", string.Empty);
		info.PopulationCap = Build.Label(panel, "PopulationCap", string.Empty);
		info.Storage = Build.Label(panel, "Storage", string.Empty);
		info.Crew = Build.Label(panel, "Crew", string.Empty);
		info.Health = Build.Label(panel, "Health", string.Empty);
		info.Happiness = Build.Label(panel, "Happiness", string.Empty);
		info.Productivity = Build.Label(panel, "Productivity", string.Empty);
		info.RecycleEfficiency = Build.Label(panel, "RecycleEfficiency", string.Empty);
		info.CrewHazard = Build.Label(panel, "CrewHazard", string.Empty);
		info.Cost = Build.Label(panel, "Cost", string.Empty);

		GameObject totals = Build.Child(ui, "TotalStats");
		// The totals panel gets three empty labels, one each for health, happiness and
		// productivity.
		TotalStatsController stats = totals.AddComponent<TotalStatsController>();
		stats.HealthTotal = Build.Label(totals, "HealthTotal", string.Empty);
		stats.HappinessTotal = Build.Label(totals, "HappinessTotal", string.Empty);
		stats.ProductivityTotal = Build.Label(totals, "ProductivityTotal", string.Empty);
		Build.Activate();
	}

	/// <summary>
	/// This assumes the slider object already has a UISlider (Build.Slider adds one). Without one,
	/// GetComponent returns null and the assignment throws a NullReferenceException.
	/// </summary>
	private static void Notify(GameObject slider, GameObject receiver, string functionName)
	{
		slider.GetComponent<UISlider>().eventReceiver = receiver;
		slider.GetComponent<UISlider>().functionName = functionName;
	}

	private static Camera Camera(GameObject go, bool enabled)
	{
		// Every camera made here is tagged "MainCamera", including a disabled one. The enabled
		// flag decides which camera is live when the level starts.
		go.tag = "MainCamera";
		Camera camera = go.AddComponent<Camera>();
		camera.enabled = enabled;
		return camera;
	}

	private static void TravelScene()
	{
		SystemView view = Build.Root("SystemView", Vector3.zero).AddComponent<SystemView>();
		// The system view gets a minimum orbit of 300 and an orbital radius of 4000, both in world
		// units.
		view.MinOrbit = 300f;
		view.OrbitalRadius = 4000f;
		// The overview camera sits above and behind the origin at (0, 6000, -9000), turns toward
		// it, and is the camera that is enabled when the level starts.
		GameObject viewCamera = Build.Root("SystemViewCamera", new Vector3(0f, 6000f, -9000f));
		viewCamera.transform.LookAt(Vector3.zero);
		Camera(viewCamera, true);
		viewCamera.AddComponent<SystemViewCamera>();

		// The construct camera starts with its Camera and ConstructCamera disabled. Its
		// PlayerCamera stays enabled, with look and pan scalars of 0.2 and 0.05.
		GameObject constructCamera = Build.Root("ConstructCamera", new Vector3(0f, 20f, -20f));
		Camera(constructCamera, false);
		Build.Disabled<ConstructCamera>(constructCamera);
		PlayerCamera player = constructCamera.AddComponent<PlayerCamera>();
		player.lookScalar = 0.2f;
		player.panScalar = 0.05f;
		GameObject construct = Build.Root("ConstructShip", Vector3.zero);
		// ConstructShip starts disabled, and its grid is a flat 100 × 0.01 × 100 mesh that stays
		// hidden after Activate.
		Build.Disabled<ConstructShip>(construct).ConstructGrid = Build.Hidden(Build.Mesh(construct, "ConstructGrid", Vector3.zero, new Vector3(100f, 0.01f, 100f)));

		GameObject ui = Build.Root("UI Root", UIPosition);
		// The launch menu is hidden at start. Its Cancel and Launch buttons and the StarMap all
		// hold this menu object.
		GameObject menu = Build.Hidden(Build.Child(ui, "InterstellarLaunchMenu"));
		StarTravelMenu travel = menu.AddComponent<StarTravelMenu>();
		travel.FuelSlider = Build.Slider(menu, "FuelSlider", 0.5f);
		travel.FuelAmount = Build.Label(menu, "FuelAmount", string.Empty);
		travel.RationLimit = Build.Label(menu, "RationLimit", string.Empty);
		travel.VoyageDuration = Build.Label(menu, "VoyageDuration", string.Empty);
		travel.MarginError = Build.Label(menu, "MarginError", string.Empty);
		TravelButton(menu, "Cancel", StarTravelButtons.ButtonTypes.Cancel);
		TravelButton(menu, "Launch", StarTravelButtons.ButtonTypes.Launch);
		// The star map creates its entries from the StarEntry prefab that Prefabs.Register made.
		StarMap map = Build.Child(ui, "StarMap").AddComponent<StarMap>();
		map.EntryPrefab = Prefabs.StarEntryPrefab;
		map.InterstellarLaunchMenu = menu;

		// The crew menu starts hidden, and the "Crew" button below holds it.
		GameObject popManage = Build.Hidden(Build.Child(ui, "PopManage"));
		PopManageController pop = popManage.AddComponent<PopManageController>();
		pop.FoodSlider = Build.Child(popManage, "Food");
		pop.WaterSlider = Build.Child(popManage, "Water");
		pop.WorkSlider = Build.Child(popManage, "Work");
		pop.CrewCountSlider = Build.Child(popManage, "CrewCount");
		// Each slot is a plain object with a child named "Slider" that holds the UISlider, set to
		// 0.5. A path to it looks like "UI Root/PopManage/Food/Slider".
		foreach (GameObject slider in new[] { pop.FoodSlider, pop.WaterSlider, pop.WorkSlider, pop.CrewCountSlider })
		{
			Build.Slider(slider, "Slider", 0.5f);
		}
		pop.RationStockAmount = Build.Label(popManage, "RationStock", string.Empty);
		Build.Label(ui, "PopManageButton", "Crew").AddComponent<PopManageButton>().PopManageMenu = popManage;

		GameObject graph = Build.Child(ui, "MoraleGraph");
		MoraleGraphController entries = graph.AddComponent<MoraleGraphController>();
		// Nine activity entries plus an Average entry are built, each with its own bar colour; the
		// Average bar is white.
		entries.EatEntry = MoraleEntry(graph, "Eat", new Color(0.9f, 0.6f, 0.2f));
		entries.HealEntry = MoraleEntry(graph, "Heal", new Color(0.9f, 0.2f, 0.2f));
		entries.SleepEntry = MoraleEntry(graph, "Sleep", new Color(0.3f, 0.3f, 0.9f));
		entries.UrinateEntry = MoraleEntry(graph, "Urinate", new Color(0.9f, 0.9f, 0.2f));
		entries.RelaxEntry = MoraleEntry(graph, "Relax", new Color(0.2f, 0.8f, 0.8f));
		entries.ShowerEntry = MoraleEntry(graph, "Shower", new Color(0.5f, 0.7f, 1f));
		entries.EntertainEntry = MoraleEntry(graph, "Entertain", new Color(0.8f, 0.3f, 0.8f));
		entries.SocializeEntry = MoraleEntry(graph, "Socialize", new Color(1f, 0.5f, 0.7f));
		entries.WorkEntry = MoraleEntry(graph, "Work", new Color(0.6f, 0.4f, 0.2f));
		entries.AverageEntry = MoraleEntry(graph, "Average", Color.white);
		graph.AddComponent<MoraleBarGraph>();

		GameObject population = Build.Label(ui, "Population", string.Empty);
		// Each of these labels holds a controller that points back at the label's own object.
		population.AddComponent<PopulationLabelController>().TotalPopulation = population;
		GameObject eta = Build.Label(ui, "ETA", string.Empty);
		eta.AddComponent<ETALabelController>().TravelETA = eta;
		// The ration bar slider starts empty at 0.
		Build.Slider(ui, "RationBar", 0f).AddComponent<RationBarController>();
		Build.Label(ui, "Construct", "Construct").AddComponent<ConstructButtons>().CurrentButtonType = ConstructButtons.ButtonType.Open;
		Build.Label(ui, "TempMineAlert", "Mining...").AddComponent<TempMineAlert>();

		// The browser starts at (-600, 300), the same point as ClosedMenuTarget, while
		// OpenMenuTarget lies 200 units to the right at (-400, 300).
		GameObject browserObj = Build.Child(ui, "PartBrowser", new Vector3(-600f, 300f, 0f));
		PartBrowser browser = browserObj.AddComponent<PartBrowser>();
		browser.ExpandArrow = Build.Child(browserObj, "ExpandArrow");
		browser.BackgroundSprites = new[] { Build.Sprite(browserObj, "Background", Color.white) };
		browser.OpenMenuTarget = Build.Child(ui, "BrowserOpen", new Vector3(-400f, 300f, 0f));
		browser.ClosedMenuTarget = Build.Child(ui, "BrowserClosed", new Vector3(-600f, 300f, 0f));
		browser.PartHeaderPrefab = Prefabs.HeaderPrefab;
		browser.PartEntryPrefab = Prefabs.EntryPrefab;
		// The toggler starts disabled. The browser object also gets a 200 × 1 × 1 box collider.
		Build.Disabled<PartBrowserToggler>(browserObj);
		Build.Box(browserObj, new Vector3(200f, 1f, 1f));
		Build.Label(ui, "PartBrowserToggle", "Parts").AddComponent<PartBrowserToggleButton>().PartBrowserMenu = browserObj;
		Build.Activate();
	}

	private static void TravelButton(GameObject menu, string name, StarTravelButtons.ButtonTypes type)
	{
		// The button label shows its own name, e.g. "Cancel". Each button holds the menu it sits
		// in.
		StarTravelButtons button = Build.Label(menu, name, name).AddComponent<StarTravelButtons>();
		button.ButtonType = type;
		button.InterstellarLaunchMenu = menu;
	}

	private static GameObject MoraleEntry(GameObject graph, string name, Color color)
	{
		// Each entry gets a label with its name, a label background, and a "Progress Bar" slider
		// at 0 with Background and Foreground sprites; the controller holds all of them.
		GameObject entry = Build.Child(graph, name);
		MoraleEntryController controller = entry.AddComponent<MoraleEntryController>();
		controller.BarColor = color;
		controller.MoraleLabel = Build.Label(entry, "Label", name);
		controller.LabelBG = Build.Sprite(entry, "LabelBG", Color.white);
		GameObject bar = Build.Slider(entry, "Progress Bar", 0f);
		controller.BarBG = Build.Sprite(bar, "Background", Color.white);
		controller.BarFG = Build.Sprite(bar, "Foreground", Color.white);
		return entry;
	}

	private static void FailScene()
	{
		// The fail level holds only a UI Root with a single message label.
		GameObject ui = Build.Root("UI Root", UIPosition);
		Build.Label(ui, "Fail", "All of the crew are dead. The voyage has failed.");
		Build.Activate();
	}
}
