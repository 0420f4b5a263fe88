/*
 * Checks the scenes before flight: MenuAndGalaxyTests covers the main menu, galaxy generation and
 * the fail scene, and DesignerTests covers the ship designer. The designer checks start from Ready
 * and walk the chain of slots in link order. They click slot buttons found by child name
 * (PartGizmoUp, PartGizmoDown, PartGizmoPlus, PartGizmoX and ContextOptions) and read part names,
 * UI text and slider values back. Frames run after clicks let the loaded part follow the chosen
 * one, as the cycling check shows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuAndGalaxyTests
{
	[Fact]
	public void TheMainMenuPlaysBuysAndShowsResearchOnHover()
	{
		Host.Start();
		// The menu's settings object is kept so that, after Play, the check can see it was
		// replaced rather than duplicated.
		GameObject oldSettings = GameObject.Find("SL_Settings");
		Assert.False(Host.Find("UI Root/ComingSoon").activeSelf);
		Host.Run("click UI Root/Research");
		Assert.True(Host.Find("UI Root/ComingSoon").activeSelf);
		Host.Run("click UI Root/Buy");
		Assert.False(Host.Find("UI Root/ComingSoon").activeSelf);
		Assert.Contains("opened http://www.desura.com/games/sublight", Host.Run("events"));

		// Host.Run returns what the commands printed; a click that loads a level prints one Level
		// line.
		Assert.Equal("Level: GalaxyGeneration\n", Host.Run("click UI Root/Play"));
		Assert.True(oldSettings == null);
		Assert.Single(Engine.Roots(), go => go.name == "SL_Settings");
	}

	[Fact]
	public void GalaxyGenerationPreviewsSeedsAndTypesAndStoresTheGalaxy()
	{
		Host.Start();
		Host.Run("click UI Root/Play");
		GalaxyEditor editor = Host.Get<GalaxyEditor>("GalaxyPreview");
		Renderer quad = Host.Get<Renderer>("GalaxyPreview/GalaxyQuad");
		// Galaxy generation starts with seed 1234 and a spiral galaxy.
		Assert.Equal(1234, editor.currGalaxy.Seed);
		Assert.IsType<SpiralGalaxy>(editor.currGalaxy.galaxyRange);
		Texture2D first = (Texture2D)quad.material.mainTexture;
		// The preview texture is as wide as GalacticChunkHWL, and only its diagonal pixels (i, i)
		// are scanned for a visible one.
		Assert.Equal(editor.currGalaxy.GalacticChunkHWL, first.width);
		Assert.True(Enumerable.Range(0, first.width).Any(i => first.GetPixel(i, i).a > 0f), "the preview shows stars");

		Host.Run("input UI Root/Seed Andromeda");
		// A typed seed is parsed by SL_Random.ParseSeed, and the preview gets a new texture object
		// rather than a redrawn old one.
		Assert.Equal(SL_Random.ParseSeed("Andromeda"), editor.currGalaxy.Seed);
		Assert.NotSame(first, quad.material.mainTexture);
		Host.Run("input UI Root/Type Elliptical");
		Assert.IsType<EllipticalGalaxy>(editor.currGalaxy.galaxyRange);
		Host.Run("input UI Root/Type Irregular");
		Assert.IsType<IrregularGalaxy>(editor.currGalaxy.galaxyRange);

		Host.Run("click UI Root/Randomize");
		// Randomize writes the new seed into the Seed input as integer text.
		Assert.Equal(int.Parse(Host.Get<UIInput>("UI Root/Seed").text), editor.currGalaxy.Seed);
		Quaternion before = quad.transform.localRotation;
		Host.Run("frames 10");
		// The preview quad turns about its z axis over 10 frames.
		Assert.NotEqual(before.z, quad.transform.localRotation.z);

		Galaxy chosen = editor.currGalaxy;
		Assert.Equal("Level: InitialShipBuilder\n", Host.Run("click UI Root/Done"));
		SL_PersistentGameData settings = Host.Get<SL_PersistentGameData>("SL_Settings");
		// Done stores the chosen galaxy first in the settings and starts the ship halfway across a
		// sector on x; the event names the last galaxy type chosen.
		Assert.Same(chosen, settings.Galaxies[0]);
		Assert.Equal(GalacticSector.UnitsPerSector / 2, settings.StartingPos.x);
		Assert.Contains("event GalaxyGeneration: IrregularGalaxy", Host.Run("events"));
	}

	[Fact]
	public void TheFailSceneShows()
	{
		Host.Start();
		Engine.LoadLevel("FailScene");
		Assert.Contains("failed", Host.Text("UI Root/Fail"));
	}
}

public class DesignerTests
{
	/// <summary>The slots in the order of their links, first to last.</summary>
	private static List<PartGizmo> Slots()
	{
		return GameObject.FindWithTag("PartGizmo").GetComponent<PartGizmo>().GetAllGizmos();
	}

	private static string[] PartNames()
	{
		// currPart is the chosen part; currLoadedPart follows it after a frame.
		return Slots().Select(g => g.currPart.info.name).ToArray();
	}

	private static GameObject Button(PartGizmo slot, string name)
	{
		return slot.transform.Find(name).gameObject;
	}

	private static void Ready()
	{
		Host.ToDesigner();
		Host.Run("frames 20");
	}

	[Fact]
	public void TheDefaultShipCyclesItsPartsAndShowsThemOnHover()
	{
		Ready();
		// The default chain is Engine, Habitat, Bow, and it forms a valid ship.
		Assert.Equal(new[] { Prefabs.Engine, Prefabs.Habitat, Prefabs.Bow }, PartNames());
		Assert.True(GameObject.Find("ShipDesigner").GetComponent<ShipDesigner>().ValidShip());

		PartGizmo middle = Slots()[1];
		// Up on the habitat slot gives the Cargo Hold in currPart at once, while the loaded part
		// changes only after the frame.
		Mouse.Click(Button(middle, "PartGizmoUp"));
		Assert.Equal("Cargo Hold", middle.currPart.info.name);
		Host.Run("frames 1");
		Assert.Equal("Cargo Hold", middle.currLoadedPart.info.name);
		Mouse.Click(Button(middle, "PartGizmoDown"));
		// Two Downs from the Cargo Hold land on the engine.
		Mouse.Click(Button(middle, "PartGizmoDown"));
		Assert.Equal(Prefabs.Engine, middle.currPart.info.name);

		// Hovering over the bow slot fills the PartInfo panel with storage 1000 and cost 300.
		Mouse.On(Slots()[2].gameObject);
		Assert.Equal(Prefabs.Bow, Host.Text("UI Root/PartInfo/PartName"));
		Assert.Equal("1000", Host.Text("UI Root/PartInfo/Storage"));
		Assert.Equal("300", Host.Text("UI Root/PartInfo/Cost"));
	}

	[Fact]
	public void APartThatCannotSnapToItsNeighbourIsMarkedAndTheShipInvalid()
	{
		Ready();
		PartGizmo first = Slots()[0];
		// The bow has no Front snap, and the first slot needs one for its right neighbour.
		Mouse.Click(Button(first, "PartGizmoDown"));
		Host.Run("frames 1");
		Assert.Equal(Prefabs.Bow, first.currLoadedPart.info.name);
		// The slot's X sign shows while its part cannot snap to its neighbour.
		Assert.True(Button(first, "PartGizmoX").GetComponent<Renderer>().enabled);
		Assert.False(GameObject.Find("ShipDesigner").GetComponent<ShipDesigner>().ValidShip());
		// Up takes the first slot back off the bow, so the X hides and the ship is valid again.
		Mouse.Click(Button(first, "PartGizmoUp"));
		Host.Run("frames 1");
		Assert.False(Button(first, "PartGizmoX").GetComponent<Renderer>().enabled);
		Assert.True(GameObject.Find("ShipDesigner").GetComponent<ShipDesigner>().ValidShip());
	}

	[Fact]
	public void ThePlusAddsSlotsUpToEight()
	{
		Ready();
		// Seven presses on three slots would make ten, but the count stops at eight; the habitat
		// stays second.
		for (int i = 0; i < 7; i++)
		{
			Mouse.Click(Button(Slots()[1], "PartGizmoPlus"));
			Host.Run("frames 20");
		}
		Assert.Equal(8, Slots().Count);
		Assert.Equal(8, Slots()[0].GetTotalGizmos());
		Assert.Equal(Prefabs.Habitat, PartNames()[1]);
		List<float> xs = Slots().Select(g => g.transform.localPosition.x).ToList();
		// Slot x falls along the chain, each next slot 4.5 further in −x, checked to two decimals.
		Assert.Equal(xs.OrderByDescending(x => x), xs);
		Assert.All(xs.Zip(xs.Skip(1), (a, b) => a - b), gap => Assert.Equal(4.5f, gap, 2));
	}

	/// <summary>Holds the mouse on the slot, moves it onto a context option and lets go there.</summary>
	private static void Option(PartGizmo slot, string option)
	{
		Mouse.On(slot.gameObject);
		// One frame passes between pressing on the slot and moving onto the option, and 20 frames
		// follow the release.
		Host.Run("mousedown", "frames 1");
		Mouse.On(slot.transform.Find("ContextOptions/" + option).gameObject);
		Host.Run("mouseup", "frames 20");
	}

	[Fact]
	public void TheScrollWheelZoomsOrWithControlPansAndADoubleTapPansBack()
	{
		Ready();
		Transform designer = GameObject.Find("ShipDesigner").transform;
		Vector3 start = designer.position;
		// A scroll of 0.1 moves the designer one unit back along its forward.
		Host.Run("scroll 0.1", "frames 1");
		Assert.True(start - designer.forward == designer.position);
		// With Control held the scrolls pan instead: +0.1, −0.1 and −0.1 sum to −0.1, one unit
		// against right, with no zoom.
		Host.Run("keydown LeftControl", "scroll 0.1", "scroll -0.1", "scroll -0.1", "keyup LeftControl");
		Assert.True(start - designer.forward - designer.right == designer.position);
		// A second release soon after the first snaps the view back sideways only.
		Host.Run("keydown LeftControl", "keyup LeftControl");
		Assert.True(start - designer.forward == designer.position);
	}

	[Fact]
	public void ContextOptionsSwapAndTrashButKeepTwoSlots()
	{
		Ready();
		// The chain's left end shows on the screen's left, and each option on its neighbour's side.
		float second = Mouse.Screen(Slots()[1].transform.position).x;
		Assert.True(Mouse.Screen(Slots()[0].transform.position).x < second);
		Assert.True(Mouse.Screen(Button(Slots()[1], "ContextOptions/Left").transform.position).x < second);
		Assert.True(Mouse.Screen(Button(Slots()[1], "ContextOptions/Right").transform.position).x > second);
		// The first slot has nothing on its left to swap with.
		Option(Slots()[0], "Left");
		Assert.Equal(new[] { Prefabs.Engine, Prefabs.Habitat, Prefabs.Bow }, PartNames());
		Option(Slots()[1], "Left");
		Assert.Equal(new[] { Prefabs.Habitat, Prefabs.Engine, Prefabs.Bow }, PartNames());
		// A swap exchanges parts, not slots: the list keeps its layout order, with x falling.
		Assert.True(Slots()[0].transform.localPosition.x > Slots()[1].transform.localPosition.x);
		// Right on the second slot, now the engine, swaps it with the bow.
		Option(Slots()[1], "Right");
		Assert.Equal(new[] { Prefabs.Habitat, Prefabs.Bow, Prefabs.Engine }, PartNames());

		// Trash removes the second slot, the bow.
		Option(Slots()[1], "Trash");
		Assert.Equal(new[] { Prefabs.Habitat, Prefabs.Engine }, PartNames());
		// With two slots the trash is refused.
		Option(Slots()[1], "Trash");
		Assert.Equal(2, Slots().Count);
		// Calling RemoveGizmo directly is refused too.
		Slots()[1].RemoveGizmo();
		Host.Run("frames 1");
		Assert.Equal(2, Slots().Count);
	}

	[Fact]
	public void TheSupplySlidersShareTheStorageAndPriceTheShip()
	{
		Ready();
		Assert.Equal("60", Host.Text("UI Root/PopulationCount"));
		Assert.Equal("3000", Host.Text("UI Root/FuelCount"));
		// Fuel and rations share 6000: a fuel slider of 0.8 gives fuel 4800, and the ration slider
		// becomes 0.2 with 1200 rations. Setting rations to 0.5 moves fuel to 0.5.
		Host.Run("slide UI Root/FuelSlider 0.8");
		Assert.Equal(0.2f, Host.Get<UISlider>("UI Root/RationSlider").sliderValue, 4);
		Assert.Equal("4800", Host.Text("UI Root/FuelCount"));
		Assert.Equal("1200", Host.Text("UI Root/RationCount"));
		Host.Run("slide UI Root/RationSlider 0.5");
		Assert.Equal(0.5f, Host.Get<UISlider>("UI Root/FuelSlider").sliderValue, 4);

		// Parts 1600, crew 60, fuel and rations 6000.
		Assert.Equal(1f - 7660f / 10000f, Host.Get<UISlider>("UI Root/BudgetBar").sliderValue, 4);
		// ln(3180 / 180) ≈ 2.872, times 5e7, gives about 1.436e8, shown in whole units with group
		// separators; 5e7 is the thrust the launch check reads from Mods.
		float expected = 5e7f / 1f * Mathf.Log((180f + 3000f) / 180f);
		Assert.Equal(expected.ToString("N0") + " (m/s)", Host.Text("UI Root/MaxVelocity"));
		Assert.Equal(Color.green.ToString(), Host.Get<UISprite>("UI Root/BudgetBar/Background").color.ToString());
		Assert.Equal("Depricated", Host.Text("UI Root/TotalStats/HealthTotal"));
		Assert.Equal(string.Empty, Host.Text("UI Root/OverBudget"));

		// One more habitat brings 5000 more storage to fill: over the budget, and no launch.
		Mouse.Click(Button(Slots()[1], "PartGizmoPlus"));
		Host.Run("frames 20");
		Assert.Equal("OVERBUDGET!", Host.Text("UI Root/OverBudget"));
		// With the budget exceeded, the Launch button is hidden.
		Assert.False(Host.Find("UI Root/Launch").activeSelf);
	}

	[Fact]
	public void LaunchBuildsTheShipAndCarriesItIntoTravel()
	{
		Ready();
		Assert.Equal("Level: TravelScene\n", Host.Run("click UI Root/Launch"));
		Ship ship = Ship.instance;
		Assert.Equal(new[] { Prefabs.Engine, Prefabs.Habitat, Prefabs.Bow }, ship.parts.Select(p => p.info.name));
		Assert.All(ship.parts, p => Assert.True(p.transform.parent == ship.transform));
		// The default sliders at 0.5 give 3000 fuel and 3000 rations, and the crew is 60, each
		// with a first and last name.
		Assert.Equal(3000f, ship.supplies.GetAmount(Supply.SupplyTypes.Fuel));
		Assert.Equal(3000f, ship.supplies.GetAmount(Supply.SupplyTypes.Rations));
		Assert.Equal(5e7f, ship.Mods.Thrust);
		Assert.Equal(60, Population.instance.Size);
		Assert.All(Population.instance.people, p => Assert.False(string.IsNullOrEmpty(p.name) || string.IsNullOrEmpty(p.surname)));

		GalacticSector sector = ship.CurrSector;
		// Two reads of StarSystemPositions[0] give the same object, and the ship starts in the
		// system at that position.
		Assert.Same(sector.StarSystemPositions[0], sector.StarSystemPositions[0]);
		Assert.Same(sector.GetStarSystem(sector.StarSystemPositions[0]), ship.CurrSystem);
		Assert.True(ShipStarSystem.instance.enabled);

		// Each neighbour pair is linked Front to Back, and the two snaps meet within 1e-3 units.
		for (int i = 0; i < 2; i++)
		{
			PartSnap front = ship.parts[i].PartSnapPoints.Single(s => s.SnapTransform.name == "Front");
			PartSnap back = ship.parts[i + 1].PartSnapPoints.Single(s => s.SnapTransform.name == "Back");
			Assert.Same(back, front.Partner);
			Assert.True(Vector3.Distance(front.SnapTransform.position, back.SnapTransform.position) < 1e-3f);
		}
		// Three frames later the parts survive the designer's removal, and no year has passed.
		Host.Run("frames 3");
		Assert.True(ship.parts.All(p => p != null));
		Assert.Null(GameObject.Find("ShipDesigner"));
		Assert.Equal(0, ship.YearDelta);
	}
}
