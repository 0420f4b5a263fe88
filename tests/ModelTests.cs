/*
 * Tests the game's model classes directly, without scenes or UI: galaxy, sector and star system
 * generation, planet data and textures, HSL colour conversion, action and goal containers, and
 * seed parsing. Most tests build the same object twice from one seed and compare the results, so
 * any generator that draws from an unseeded or shared random source fails them. Only the
 * TestUnityScript test calls Host.Start, because it adds a component to a new GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ModelTests
{
	[Fact]
	public void TheSameSeedGivesTheSameGalaxyAndAnotherSeedAnotherOne()
	{
		// Both seed 42 galaxies must agree on every check below, and seed 43 is the contrast; the
		// NotEqual checks rely on 42 and 43 giving different counts and layouts.
		Galaxy first = new Galaxy(42, new SpiralGalaxy());
		Galaxy again = new Galaxy(42, new SpiralGalaxy());
		Galaxy other = new Galaxy(43, new SpiralGalaxy());
		Assert.Equal(first.galaxyProperties.systemCount, again.galaxyProperties.systemCount);
		Assert.NotEqual(first.galaxyProperties.systemCount, other.galaxyProperties.systemCount);

		GalacticVector start = new GalacticVector(GalacticSector.UnitsPerSector / 2, 0, GalacticSector.UnitsPerSector / 2);
		GalacticSector sector = first.GetSector(start);
		GalacticSector sectorAgain = again.GetSector(start);
		// GetSector must hand back the same cached sector object on a second call, not a fresh
		// copy.
		Assert.Same(sector, first.GetSector(start));
		// Positions are compared by their printed coordinates because each galaxy holds its own
		// vector objects.
		Assert.Equal(sector.StarSystemPositions.ConvertAll(p => p.ToString()), sectorAgain.StarSystemPositions.ConvertAll(p => p.ToString()));
		Assert.NotEmpty(sector.StarSystemPositions);

		StarSystem system = sector.GetStarSystem(sector.StarSystemPositions[0]);
		StarSystem systemAgain = sectorAgain.GetStarSystem(sectorAgain.StarSystemPositions[0]);
		Assert.Equal(system.StarScalar(), systemAgain.StarScalar());
		Assert.Equal(system.Planets.ConvertAll(p => p.Seed), systemAgain.Planets.ConvertAll(p => p.Seed));
		Assert.InRange(system.Planets.Count, StarSystem.MinPlanets, StarSystem.MaxPlanets);
		// A new vector built from the stored position must find the same cached system, so lookup
		// goes by coordinates, not by vector identity.
		Assert.Same(system, sector.GetStarSystem(new GalacticVector(sector.StarSystemPositions[0])));
		// West mirrors start to negative x and z, and its chunk must begin at or below the point
		// by less than one chunk width. With a 100-unit chunk, x = -50 must give a chunk at -100
		// (offset 50); rounding toward zero would give 0 and an offset of -50.
		GalacticVector west = new GalacticVector(-start.x, 0, -start.z);
		Assert.InRange(west.x - first.GetChunk(west).PosInGalaxy.x, 0, GalacticChunk.UnitsPerChunk - 1);
		Assert.InRange(west.z - first.GetChunk(west).PosInGalaxy.z, 0, GalacticChunk.UnitsPerChunk - 1);
		Assert.NotEqual(sector.StarSystemPositions.ConvertAll(p => p.ToString()), other.GetSector(start).StarSystemPositions.ConvertAll(p => p.ToString()));
	}

	[Fact]
	public void APlanetIsMadeFromItsSeed()
	{
		// With null as the second argument, size, temperature, designation and textures can only
		// come from the seed.
		PlanetSystem planet = new PlanetSystem(7, null);
		PlanetSystem same = new PlanetSystem(7, null);
		PlanetSystem other = new PlanetSystem(8, null);
		Assert.Equal(planet.Size(), same.Size());
		Assert.Equal(planet.Temperature(), same.Temperature());
		Assert.Equal(planet.Designation(), same.Designation());
		Assert.NotEqual(planet.Designation(), other.Designation());
		Assert.InRange(planet.Size(), 0f, 1f);

		Texture2D surface = planet.SurfaceTexture();
		Assert.Equal(planet.GridWidth(), surface.width);
		// The surface is as wide as the grid and twice as wide as the grid is high; every seventh
		// pixel of row 3 is compared between the twins and gathered as a colour.
		Assert.Equal(planet.GridHeight() * 2, surface.width);
		Texture2D surfaceAgain = same.SurfaceTexture();
		HashSet<string> colours = new HashSet<string>();
		for (int x = 0; x < surface.width; x += 7)
		{
			Assert.Equal(surface.GetPixel(x, 3).ToString(), surfaceAgain.GetPixel(x, 3).ToString());
			colours.Add(surface.GetPixel(x, 3).ToString());
		}
		// More than three distinct colours in one sampled row rules out a flat fill.
		Assert.True(colours.Count > 3, "the surface has a pattern, not one colour");
		Texture2D clouds = planet.CloudTexture();
		Assert.Equal(surface.height, clouds.height);
		Assert.InRange(PlanetSystem.AverageElevation(7), 0.2f, 0.8f);
	}

	[Fact]
	public void AColourSurvivesHslAndGreyHasNoSaturation()
	{
		// Red is the largest channel, so hue is 60 × (g − b) / (max − min) = 60 × 0.4 / 0.8 = 30
		// degrees; alpha must also survive the round trip to four decimals.
		Color orange = new Color(0.9f, 0.5f, 0.1f, 0.7f);
		HSLColor hsl = orange;
		Color back = hsl;
		Assert.Equal(orange.r, back.r, 4);
		Assert.Equal(orange.g, back.g, 4);
		Assert.Equal(orange.b, back.b, 4);
		Assert.Equal(orange.a, back.a, 4);
		Assert.Equal(30f, hsl.h, 3);
		// Equal channels leave no gap between max and min, so saturation is zero; magenta shows
		// hue is given in degrees on the full circle.
		Assert.Equal(0f, ((HSLColor)new Color(0.4f, 0.4f, 0.4f)).s);
		Assert.Equal(300f, ((HSLColor)new Color(1f, 0f, 1f)).h, 3);
	}

	[Fact]
	public void TestUnityScriptAwakeLeavesAHundredZeroPositions()
	{
		Host.Start();
		GameObject go = new GameObject("Test");
		TestUnityScript script = go.AddComponent<TestUnityScript>();
		script.positions = new[] { Vector3.one };
		// Awake must discard the one-element array and leave 100 zero vectors.
		script.Awake();
		Assert.Equal(100, script.positions.Length);
		Assert.All(script.positions, p => Assert.Equal(Vector3.zero, p));
	}

	[Fact]
	public void ChildrenAreNewInstancesOnEveryCall()
	{
		EatActions container = new EatActions();
		List<PersonAction> first = container.GetActions();
		List<PersonAction> second = container.GetActions();
		// Each action's name is its nested type's name in the runtime's Outer+Inner form, and
		// GetActions builds new objects on every call.
		Assert.Equal(new[] { "EatActions+DiningHall", "EatActions+Cafeteria" }, first.ConvertAll(a => a.ActionName));
		Assert.NotSame(first[0], second[0]);

		GoalManager a = new GoalManager(), b = new GoalManager();
		// Raising the eat urgency on one manager leaves another at zero, so managers must not
		// share goal instances.
		a.GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(50f);
		Assert.Equal(0f, b.GetGoal<PersonGoal.Goals.EatGoal>().GetUrgency());
		Assert.Equal(9, PersonGoal.DefaultGoals.GetGoals().Count);
	}

	[Fact]
	public void SeedsParseAsNumbersOrAsAStableHash()
	{
		// Integer text parses to its value, sign included; other text is hashed, case-sensitively.
		Assert.Equal(1234, SL_Random.ParseSeed("1234"));
		Assert.Equal(-77, SL_Random.ParseSeed("-77"));
		Assert.Equal(SL_Random.ParseSeed("Andromeda"), SL_Random.ParseSeed("Andromeda"));
		Assert.NotEqual(SL_Random.ParseSeed("Andromeda"), SL_Random.ParseSeed("andromeda"));
		// The hash is fixed, not the runtime's per-process string hash.
		Assert.Equal(unchecked((int)2166136261u), SL_Random.ParseSeed(""));

		// Iterated with equal arguments gives equal first draws, and changing the second argument
		// changes the draw.
		Assert.Equal(SL_Random.Iterated(5, 3).Next(), SL_Random.Iterated(5, 3).Next());
		Assert.NotEqual(SL_Random.Iterated(5, 3).Next(), SL_Random.Iterated(5, 4).Next());
		SL_Random rand = new SL_Random(9);
		for (int i = 0; i < 1000; i++)
		{
			// Over a thousand draws, NextFloat stays below 1 (0.99999994 is the largest float
			// under 1) and NextLong(10) stays within 0 to 9.
			Assert.InRange(rand.NextFloat(), 0f, 0.99999994f);
			Assert.InRange(rand.NextLong(10), 0L, 9L);
		}
	}
}
