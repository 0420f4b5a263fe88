/*
 * Plays construction mode in flight through host commands and checks what the player sees: the
 * Construct toggle, the sliding part browser, parts dragged from the browser or off the ship onto
 * snaps, the mouse-over rule, the construction camera and the mine alert timer. Construct brings
 * most tests to one start: it swaps the designer's last part, launches and enters the mode. Spawn
 * then opens the browser and clicks an entry, and Aim steers the dragged part with the mouse. Time
 * moves only through "frames N" commands, so each check depends on how many frames ran before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ConstructionTests
{
	/// <summary>In flight with a ship whose last part (a truss) has a free Front snap, in construction mode, the camera on the ship.</summary>
	private static Ship Construct()
	{
		Host.ToDesigner();
		// Same start as DesignerTests.Ready: the designer with its default Engine, Habitat, Bow
		// chain after 20 frames.
		Host.Run("frames 20");
		// Index 2 is the third slot in link order, which holds the bow; one Down click there gives
		// the truss that the other tests expect at ship.parts[2].
		PartGizmo last = GameObject.FindWithTag("PartGizmo").GetComponent<PartGizmo>().GetAllGizmos()[2];
		Mouse.Click(last.transform.Find("PartGizmoDown").gameObject);
		// Launch is a designer button and Construct a travel one, so the order matters: the launch
		// has to load the travel scene first.
		Host.Run("frames 1", "click UI Root/Launch", "frames 3", "click UI Root/Construct", "key Jump");
		return Ship.instance;
	}

	private static PartSnap Snap(Part part, string name)
	{
		// Single throws when no snap or more than one snap carries the name, so a part with a
		// missing or doubled snap name fails at this call.
		return part.PartSnapPoints.Single(s => s.SnapTransform.name == name);
	}

	/// <summary>Moves the dragged part until its snap lies over the target snap on screen, as a player aims it.</summary>
	private static void Aim(PartSnap dragged, PartSnap target)
	{
		// Each pass shifts the mouse by the on-screen gap between the two snaps. One shift need
		// not land exactly, so up to six passes run, and the loop stops as soon as
		// ConstructPartDragging is off, the sign that the part has snapped.
		for (int i = 0; i < 6 && dragged.SnapGameObject.GetComponent<ConstructPartDragging>().enabled; i++)
		{
			// Example: a target snap on screen at (400, 300) and a dragged snap at (380, 310) give
			// an offset of (20, -10).
			Vector3 offset = Mouse.Screen(target.SnapTransform.position) - Mouse.Screen(dragged.SnapTransform.position);
			Mouse.At(Input.mousePosition + new Vector3(offset.x, offset.y, 0f));
		}
	}

	private static Part Spawn(string category, int entry)
	{
		// The toggle both opens and closes the browser, so it is clicked only when closed. The
		// browser check sees the slide halfway after 10 frames and finished after 40.
		if (!PartBrowser.instance.BrowserOpen)
		{
			Host.Run("click UI Root/PartBrowserToggle", "frames 30");
		}
		// Headers are matched by their category's enum name, such as Structural.
		Transform header = Tree.Under<PartBrowseCategoryHeader>(Host.Find("UI Root/PartBrowser"))
			.Single(h => h.HeaderCategory.ToString() == category).transform;
		Program.Click(header.gameObject);
		Host.Run("frames 2");
		// Entries nest, each PartEntry(Clone) under the previous one, so entry n takes n + 1 Find
		// steps: entry 2 is header/PartEntry(Clone)/PartEntry(Clone)/PartEntry(Clone).
		Transform item = header.Find("PartEntry(Clone)");
		for (int i = 0; i < entry; i++) item = item.Find("PartEntry(Clone)");
		Program.Click(item.Find("Button").gameObject);
		Host.Run("frames 2");
		// Relies on the new part being appended to ship.parts.
		return Ship.instance.parts.Last();
	}

	[Fact]
	public void TheConstructButtonTogglesConstructionMode()
	{
		Host.ToTravel();
		Assert.False(ConstructShip.instance.enabled);
		Host.Run("click UI Root/Construct");
		Assert.True(ConstructShip.instance.enabled);
		Assert.Same(ConstructCamera.instance.GetComponent<Camera>(), Camera.main);
		Assert.True(Host.Find("ConstructShip/ConstructGrid").activeInHierarchy);
		// Each ship part turns ConstructPartIdle on with the mode and off when it ends.
		Assert.All(Ship.instance.parts, p => Assert.True(p.GetComponent<ConstructPartIdle>().enabled));
		Host.Run("click UI Root/Construct");
		Assert.False(ConstructShip.instance.enabled);
		Assert.Same(SystemViewCamera.instance.GetComponent<Camera>(), Camera.main);
		Assert.All(Ship.instance.parts, p => Assert.False(p.GetComponent<ConstructPartIdle>().enabled));
		Assert.Equal(2, GoogleAnalytics.instance.events.Count(e => e.Action == "Toggled Ship Builder"));
	}

	[Fact]
	public void ThePartBrowserSlidesOpenAndListsEachCategorysParts()
	{
		Host.ToTravel();
		GameObject browser = Host.Find("UI Root/PartBrowser");
		Vector3 closed = browser.transform.position;
		Host.Run("click UI Root/PartBrowserToggle", "frames 10");
		// After 10 frames the browser has left its closed place but not reached BrowserOpen: it
		// slides rather than jumps.
		Assert.NotEqual(closed, browser.transform.position);
		Assert.NotEqual(Host.Find("UI Root/BrowserOpen").transform.position, browser.transform.position);
		Host.Run("frames 30");
		Assert.Equal(Host.Find("UI Root/BrowserOpen").transform.position, browser.transform.position);
		Host.Run("click UI Root/PartBrowserToggle", "frames 40");
		Assert.Equal(closed, browser.transform.position);

		PartBrowseCategoryHeader[] headers = Tree.Under<PartBrowseCategoryHeader>(browser);
		// There is one header per PartCategories value, in the enum's order, each labelled with
		// the value's name.
		Assert.Equal(System.Enum.GetNames(typeof(Part.PartCategories)), headers.Select(h => h.HeaderLabel.GetComponent<UILabel>().text));
		PartBrowseCategoryHeader structural = headers.Single(h => h.HeaderCategory == Part.PartCategories.Structural);
		Program.Click(structural.gameObject);
		Host.Run("frames 2");
		PartBrowserPreview[] entries = Tree.Under<PartBrowserPreview>(structural.gameObject);
		Assert.Equal(new[] { "Truss", Prefabs.Bow }, entries.Select(e => e.EntryLabel.GetComponent<UILabel>().text));
		Assert.All(entries, e => Assert.Equal(LayerMask.NameToLayer("StarMapUI"), e.PartPreview.layer));
		Program.Click(structural.gameObject);
		Host.Run("frames 1");
		// A second click on the open header closes it and removes its entries.
		Assert.Empty(Tree.Under<PartBrowserPreview>(structural.gameObject));

		// With every Structural part moved to Engines, the Structural header has nothing to list.
		PartLoader.instance.GetParts(Part.PartCategories.Structural).ForEach(p => p.category = Part.PartCategories.Engines);
		Program.Click(structural.gameObject);
		Program.Click(structural.gameObject);
		Assert.Empty(Tree.Under<PartBrowserPreview>(structural.gameObject));
	}

	[Fact]
	public void ABrowserPartSnapsToAFreeOppositeSnapOrLiesDroppedAndGoesWhenTheModeEnds()
	{
		Ship ship = Construct();
		Part end = ship.parts[2];
		Part truss = Spawn("Structural", 0);
		Assert.Equal("Truss", truss.info.name);
		Assert.True(truss.GetComponent<ConstructPartDragging>().enabled);
		Host.Run("frames 1");
		// The truss's free snap is Back, so parts with a free Front light up. The engine's Front
		// already holds the habitat, so the engine stays dark.
		Assert.True(end.GetComponent<ConstructPartExposed>().enabled);
		Assert.Equal(ConstructPartExposed.HighlightShader, end.CurrentShader.name);
		Assert.False(ship.parts[0].GetComponent<ConstructPartExposed>().enabled);

		Host.Run("keydown ConstructDragPart");
		Aim(Snap(truss, "Back"), Snap(end, "Front"));
		Assert.True(truss.GetComponent<ConstructPartSnapping>().enabled);
		// Snapping places the part exactly, to 1e-3 units, though the mouse aim only comes near.
		Assert.True(Vector3.Distance(Snap(truss, "Back").SnapTransform.position, Snap(end, "Front").SnapTransform.position) < 1e-3f);
		Host.Run("keyup ConstructDragPart", "frames 1");
		// Releasing the key while snapped links the two snaps as partners and returns both parts
		// to idle, which also drops the end's highlight.
		Assert.Same(Snap(end, "Front"), Snap(truss, "Back").Partner);
		Assert.True(truss.GetComponent<ConstructPartIdle>().enabled);
		Assert.True(end.GetComponent<ConstructPartIdle>().enabled);
		Assert.NotEqual(ConstructPartExposed.HighlightShader, end.CurrentShader.name);

		Part loose = Spawn("Storage", 0);
		// Released at screen (100, 100), away from any free snap, the storage part is dropped yet
		// still counted: three ship parts, the truss and the storage part make 5.
		Host.Run("keydown ConstructDragPart", "mouse 100 100", "keyup ConstructDragPart");
		Assert.True(loose.GetComponent<ConstructPartDropped>().enabled);
		Assert.Equal(5, ship.parts.Count);

		Host.Run("click UI Root/Construct", "frames 1");
		// Checked with == rather than Assert.Null, which would test only the reference; the
		// dropped part goes when the mode ends.
		Assert.True(loose == null);
		Assert.Equal(new[] { Prefabs.Engine, Prefabs.Habitat, "Truss", "Truss" }, ship.parts.Select(p => p.info.name));
		// Mass and cost sum the four parts that remain; the dropped storage part adds nothing.
		Assert.Equal(50f + 100f + 10f + 10f, ship.Mods.Mass);
		Assert.Equal(500f + 800f + 100f + 100f, ship.parts.Sum(p => p.exchange.cost));
	}

	[Fact]
	public void AShipPartIsPickedUpAndSnappedBack()
	{
		Ship ship = Construct();
		Part end = ship.parts[2], habitat = ship.parts[1];
		Vector3 place = end.transform.localPosition;
		Mouse.On(end.transform.Find("hitbox").gameObject);
		Host.Run("keydown ConstructDragPart");
		Assert.False(end.GetComponent<ConstructPartIdle>().enabled);
		// Lifting the end frees the habitat's Front at once.
		Assert.True(Snap(habitat, "Front").Exposed);
		// Picked up, it still lies on its snap; moving the mouse away breaks it loose.
		Assert.True(end.GetComponent<ConstructPartSnapping>().enabled);
		Host.Run("mouse 300 300", "frames 20");
		Assert.True(end.GetComponent<ConstructPartDragging>().enabled);
		// Moving to (300, 300) for 20 frames breaks the end loose, more than a unit from its
		// place, and the habitat shows as exposed.
		Assert.True(Vector3.Distance(place, end.transform.localPosition) > 1f);
		Assert.True(habitat.GetComponent<ConstructPartExposed>().enabled);

		Aim(Snap(end, "Back"), Snap(habitat, "Front"));
		Host.Run("keyup ConstructDragPart");
		Assert.Same(Snap(habitat, "Front"), Snap(end, "Back").Partner);
		// Snapping back onto the same snap restores the place to within 1e-3 units.
		Assert.True(Vector3.Distance(place, end.transform.localPosition) < 1e-3f);
		Host.Run("click UI Root/Construct", "frames 1");
		Assert.Equal(3, ship.parts.Count);
	}

	[Fact]
	public void ASnapNeedsAFreeOppositeSnapOnAnotherPart()
	{
		Ship ship = Construct();
		Part engine = ship.parts[0], habitat = ship.parts[1];
		Part truss = Spawn("Structural", 0);
		Host.Run("keydown ConstructDragPart");
		// The habitat's Back is taken by the engine: aiming there does not snap.
		Aim(Snap(truss, "Front"), Snap(habitat, "Back"));
		Assert.False(truss.GetComponent<ConstructPartSnapping>().enabled);
		// The truss's own Front over the engine's Front faces the same way: no snap either.
		Aim(Snap(truss, "Front"), Snap(engine, "Front"));
		Assert.False(truss.GetComponent<ConstructPartSnapping>().enabled);
		// After both failed aims the truss is still being dragged.
		Assert.True(truss.GetComponent<ConstructPartDragging>().enabled);
	}

	[Fact]
	public void MousedOverCountsThePartsOwnChildrenButNotItsParent()
	{
		Ship ship = Construct();
		Part end = ship.parts[2];
		Mouse.On(end.transform.Find("hitbox").gameObject);
		Assert.True(end.MousedOver);
		Assert.False(ship.parts[0].MousedOver);
		// With a box 40 units wide on the ship, the part's parent, the end no longer counts as
		// moused over: a hit on the parent's collider does not count for the part.
		BoxCollider shipBox = ship.gameObject.AddComponent<BoxCollider>();
		shipBox.size = Vector3.one * 40f;
		Assert.False(end.MousedOver);
	}

	[Fact]
	public void ThePlayerCameraFollowsTurnsAndPans()
	{
		Ship ship = Construct();
		Transform camera = ConstructCamera.instance.transform;
		Assert.Same(ship.transform, camera.parent);
		Assert.True(Vector3.Distance(ship.transform.position + new Vector3(10f, 10f, 10f), camera.position) < 0.5f);
		Vector3 offset = camera.position - ship.transform.position;
		Host.Run("frames 30");
		// After 30 frames the offset to the ship is still within one unit, so the camera moves
		// with the ship.
		Assert.True(Vector3.Distance(offset, camera.position - ship.transform.position) < 1f);

		// However far the mouse goes, the camera stops at straight down or straight up.
		Host.Run("keydown Fire2", "mouse 0 20000");
		Assert.True(Vector3.Angle(camera.forward, Vector3.down) < 1f);
		Host.Run("mouse 0 0", "keyup Fire2");
		// Moving back to (0, 0) with Fire2 still held turns the camera the other way, to straight
		// up.
		Assert.True(Vector3.Angle(camera.forward, Vector3.up) < 1f);

		// A Fire3 drag pans, and panning takes the camera off the ship.
		Host.Run("keydown Fire3", "mouse 100 100", "keyup Fire3");
		Assert.Null(camera.parent);
	}

	[Fact]
	public void TheMineAlertHidesAfterThreeSecondsAndGetsTheFullTimeAgain()
	{
		Host.ToTravel();
		GameObject alert = Host.Find("UI Root/TempMineAlert");
		// The checks bracket three seconds at 30 frames a second: 85 frames is under 90 and 95 is
		// over.
		Host.Run("frames 85");
		Assert.True(alert.activeSelf);
		Host.Run("frames 10");
		Assert.False(alert.activeSelf);
		// Showing the alert again restarts its timer, so the same 85 and 95 frame checks pass a
		// second time.
		alert.SetActive(true);
		Host.Run("frames 85");
		Assert.True(alert.activeSelf);
		Host.Run("frames 10");
		Assert.False(alert.activeSelf);
	}
}
