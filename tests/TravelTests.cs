/*
 * Plays the travel scene end to end through Host's text commands: each test starts a fresh game,
 * clicks through menu and designer into travel, then reads scene objects and UI labels. The checks
 * tie the system view to the ship's current system, the launch menu figures to SL_Math.TravelTime
 * and the ration stock, and a whole voyage, run frame by frame, to arrival. Because Host.Start
 * sets the invariant culture, "N0" strings compared with labels use comma grouping, such as
 * "1,500".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TravelTests
{

	[Fact]
	public void TheSystemViewShowsTheShipsSystemAndTracksAClickedPlanet()
	{
		Host.ToTravel();
		StarSystem system = Ship.instance.CurrSystem;
		Transform view = GameObject.Find("SystemView").transform;
		PlanetInfo[] planets = view.Cast<Transform>().Select(t => t.GetComponent<PlanetInfo>()).Where(p => p != null).ToArray();
		// The view must hold one PlanetInfo per planet of the current system, in the same order.
		Assert.Equal(system.Planets, planets.Select(p => p.RepresentedPlanet));
		// The star prefab index is StarScalar times the prefab count, truncated: a scalar of 0.62
		// with 5 prefabs gives index 3. The star must be the first child, and Unity names an
		// instantiated copy with "(Clone)".
		int starIndex = (int)(system.StarScalar() * ResourcePrefabLoader.instance.MainSequenceStars.Count);
		Transform star = view.GetChild(0);
		Assert.Equal(ResourcePrefabLoader.instance.MainSequenceStars[starIndex].name + "(Clone)", star.name);

		PlanetInfo planet = planets[0];
		PlanetSystem model = planet.RepresentedPlanet;
		// Surface scale runs from 1 at size 0 to 100 at size 1, and orbit radius from 300 at
		// temperature 0 to 4300 at temperature 1; temperature 0.5 puts a planet 2300 units from
		// the origin.
		Assert.Equal(1f + model.Size() * 99f, planet.Surface.transform.localScale.x, 3);
		Assert.Equal(300f + 4000f * model.Temperature(), planet.transform.position.magnitude, 0);
		Texture2D surface = (Texture2D)planet.Surface.GetComponent<Renderer>().material.GetTexture("_MainTex");
		Assert.Equal(model.GridWidth(), surface.width);
		Assert.NotNull(planet.Atmosphere.GetComponent<Renderer>().material.GetTexture("_MainTex"));

		Vector3 planetBefore = planet.transform.position;
		Vector3 shipBefore = Ship.instance.transform.position;
		Host.Run("frames 5");
		Assert.NotEqual(planetBefore, planet.transform.position);
		Assert.NotEqual(shipBefore, Ship.instance.transform.position);
		// Both have moved after five frames, yet the ship stays OrbitalDistance from the origin,
		// so it moves on a circle about it.
		Assert.Equal(ShipStarSystem.OrbitalDistance, Ship.instance.transform.position.magnitude, 0);

		// One frame after the click, the system view camera must be within 500 units of the planet
		// and aimed at it to within a degree.
		Mouse.Click(planet.gameObject);
		Host.Run("frames 1");
		Transform camera = SystemViewCamera.instance.transform;
		Assert.True(Vector3.Distance(camera.position, planet.transform.position) < 500f);
		Assert.True(Vector3.Angle(camera.forward, planet.transform.position - camera.position) < 1f);
	}

	[Fact]
	public void TheStarMapListsTheOtherSystemsAndOpensTheLaunchMenu()
	{
		Host.ToTravel();
		GalacticSector sector = Ship.instance.CurrSector;
		Transform map = Host.Find("UI Root/StarMap").transform;
		// The map has one entry per other system in the sector, leaving out the ship's own, and
		// the launch menu stays hidden until a star is clicked.
		Assert.Equal(sector.StarSystemPositions.Count - 1, map.childCount);
		Assert.False(Host.Find("UI Root/InterstellarLaunchMenu").activeSelf);

		Host.Run("click UI Root/StarMap/Star 1");
		StarTravelMenu menu = Host.Get<StarTravelMenu>("UI Root/InterstellarLaunchMenu");
		Assert.True(menu.gameObject.activeSelf);
		Assert.Contains(menu.TargetSystemPos, sector.StarSystemPositions);
		Assert.NotSame(Ship.instance.PosInGalaxy, menu.TargetSystemPos);

		// The menu opens with a 1500 fuel budget and the slider at 0.5; duration is TravelTime at
		// that fraction over the distance in light years, and the margin is ration stock minus
		// duration, each rounded by N0.
		Assert.Equal("1,500", Host.Text("UI Root/InterstellarLaunchMenu/FuelAmount"));
		float distance = GalacticVector.UnitsToLightYears((long)(Ship.instance.PosInGalaxy - menu.TargetSystemPos).magnitude);
		float duration = SL_Math.TravelTime(Ship.instance, 0.5f, distance);
		Assert.Equal(duration.ToString("N0"), Host.Text("UI Root/InterstellarLaunchMenu/VoyageDuration"));
		float stock = Population.instance.RationStock;
		Assert.Equal(stock.ToString("N0"), Host.Text("UI Root/InterstellarLaunchMenu/RationLimit"));
		Assert.Equal((stock - duration).ToString("N0"), Host.Text("UI Root/InterstellarLaunchMenu/MarginError"));
		Assert.Equal(1500f, Ship.instance.currTripBudget.GetAmount(Supply.SupplyTypes.Fuel));

		// Full fuel must shorten the trip, and cancelling hides the menu and clears the ship's
		// target.
		Host.Run("slide UI Root/InterstellarLaunchMenu/FuelSlider 1");
		Assert.True(SL_Math.TravelTime(Ship.instance, 1f, distance) < duration);
		Host.Run("click UI Root/InterstellarLaunchMenu/Cancel");
		Assert.False(menu.gameObject.activeSelf);
		Assert.Null(Ship.instance.CurrTarget);
	}

	[Fact]
	public void AVoyageReachesItsTargetInTheYearsTheMenuShowed()
	{
		Host.ToTravel();
		Host.Run("click UI Root/StarMap/Star 1", "slide UI Root/InterstellarLaunchMenu/FuelSlider 1");
		GalacticVector target = Host.Get<StarTravelMenu>("UI Root/InterstellarLaunchMenu").TargetSystemPos;
		// The rounded duration the player saw is read back from its label as a float.
		float shown = float.Parse(Host.Text("UI Root/InterstellarLaunchMenu/VoyageDuration"));
		StarSystem home = Ship.instance.CurrSystem;

		// After launch each frame is one year, the system view's orbit script is off, the ETA
		// matches the shown figure to the nearest year and a UI launch event is logged.
		Host.Run("click UI Root/InterstellarLaunchMenu/Launch", "frames 1");
		Ship ship = Ship.instance;
		Assert.Same(target, ship.CurrTarget);
		Assert.Equal(1f, ship.YearInterval);
		Assert.False(ShipStarSystem.instance.enabled);
		Assert.Equal(shown, ship.CurrTargetETA, 0);
		Assert.Contains("event UI: InterstellarLaunch", Host.Run("events"));

		float lastEta = ship.CurrTargetETA;
		Host.Run("frames 90");
		// In flight the ETA counts down by the mission time, its label follows, and the ship
		// belongs to no system.
		Assert.Equal(lastEta - ship.MissionTime, ship.CurrTargetETA, 2);
		Assert.Equal(ship.CurrTargetETA.ToString("N0"), Host.Text("UI Root/ETA"));
		Assert.Null(ship.CurrSystem);

		int frames = 0;
		// Frames run 30 at a time with a 40000-frame limit, so a voyage that never arrives fails
		// the asserts below instead of hanging.
		while (ship.CurrTarget != null && frames < 40000)
		{
			Host.Run("frames 30");
			frames += 30;
		}
		// On arrival the ship sits at the very target object, in the system its sector holds
		// there; mission time lands within a year of the shown duration, orbits resume with time
		// stopped and all fuel is spent.
		Assert.Null(ship.CurrTarget);
		Assert.InRange(ship.MissionTime, shown - 1f, shown + 1f);
		Assert.Same(target, ship.PosInGalaxy);
		Assert.Same(ship.CurrSector.GetStarSystem(target), ship.CurrSystem);
		Assert.NotSame(home, ship.CurrSystem);
		Assert.True(ShipStarSystem.instance.enabled);
		Assert.Equal(0f, ship.YearInterval);
		Assert.Equal(0f, ship.supplies.GetAmount(Supply.SupplyTypes.Fuel));
		Assert.Contains("event Gameplay: EnteredNewSystem", Host.Run("events"));

		// Two frames later the view and the star map are rebuilt for the new system.
		Host.Run("frames 2");
		Transform view = GameObject.Find("SystemView").transform;
		Assert.Equal(ship.CurrSystem.Planets, view.Cast<Transform>().Select(t => t.GetComponent<PlanetInfo>()).Where(p => p != null).Select(p => p.RepresentedPlanet));
		Assert.Equal(ship.CurrSector.StarSystemPositions.Count - 1, Host.Find("UI Root/StarMap").transform.childCount);
	}

	[Fact]
	public void AVoyageWhoseLastYearCrossesASectorEdgeArrivesInItsTarget()
	{
		Host.Start();
		// Seed 41 is typed before Done, then the clicks of ToTravel lead on to a full-fuel launch
		// toward the second star.
		Host.Run("click UI Root/Play", "input UI Root/Seed 41", "click UI Root/Done", "frames 3", "click UI Root/Launch", "frames 3",
			"click UI Root/StarMap/Star 2", "slide UI Root/InterstellarLaunchMenu/FuelSlider 1", "click UI Root/InterstellarLaunchMenu/Launch");
		Ship ship = Ship.instance;
		GalacticVector target = ship.CurrTarget;
		GalacticVector last = ship.PosInGalaxy;
		Vector3 step = Vector3.zero;
		// Step keeps the last nonzero move made while still under way, and last the position it
		// led to, so last + step is where one more year would have carried the ship.
		for (int frame = 0; ship.CurrTarget != null && frame < 10000; frame++)
		{
			Host.Run("frames 1");
			Vector3 moved = ship.PosInGalaxy - last;
			if (ship.CurrTarget != null && moved != Vector3.zero)
			{
				step = moved;
				last = ship.PosInGalaxy;
			}
		}
		// The year's step that flies past the target ends in a sector that does not hold it.
		Assert.DoesNotContain(target, ship.CurrGalaxy.GetSector(last + step).StarSystemPositions);
		// Arrival must still place the ship exactly at the target and in the system that target's
		// sector holds.
		Assert.Same(target, ship.PosInGalaxy);
		Assert.Same(ship.CurrSector.GetStarSystem(target), ship.CurrSystem);
		Assert.Contains("event Gameplay: EnteredNewSystem", Host.Run("events"));
	}

	[Fact]
	public void AVoyageWithoutFuelNeverLeaves()
	{
		Host.ToTravel();
		GalacticVector start = Ship.instance.PosInGalaxy;
		// With the slider at 0 the duration label reads Infinity.
		Host.Run("click UI Root/StarMap/Star 1", "slide UI Root/InterstellarLaunchMenu/FuelSlider 0");
		Assert.Equal("Infinity", Host.Text("UI Root/InterstellarLaunchMenu/VoyageDuration"));
		// Launching anyway leaves the ship in place for 100 frames with an infinite ETA and its
		// target still set.
		Host.Run("click UI Root/InterstellarLaunchMenu/Launch", "frames 100");
		Assert.Equal(start.ToString(), Ship.instance.PosInGalaxy.ToString());
		Assert.True(float.IsPositiveInfinity(Ship.instance.CurrTargetETA));
		Assert.NotNull(Ship.instance.CurrTarget);
	}
}
