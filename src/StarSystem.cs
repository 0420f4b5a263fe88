using System.Collections.Generic;

/// <summary>
/// A star and its planets, all drawn from the system's seed: the same seed gives the same system.
/// </summary>
public class StarSystem
{
	#region statics

	public static int MinPlanets = 1;
	public static int MaxPlanets = 8;

	#endregion

	#region members

	private GalacticSector sector;
	private int seed;
	private GalacticVector posInGalaxy;
	private float starScalar;
	private List<PlanetSystem> planets = new List<PlanetSystem>();

	#endregion

	public StarSystem(GalacticSector sector, int seed, GalacticVector posInGalaxy)
	{
		this.sector = sector;
		this.seed = seed;
		this.posInGalaxy = posInGalaxy;

		SL_Random rand = new SL_Random(seed);
		starScalar = rand.NextFloat();

		int planetCount = rand.Next(MinPlanets, MaxPlanets + 1);
		for (int i = 0; i < planetCount; i++)
		{
			planets.Add(new PlanetSystem(rand.Next(), this));
		}
	}

	/// <summary>
	/// Where the star lies among the kinds of star, from 0 (coolest) up to 1.
	/// </summary>
	public float StarScalar()
	{
		return starScalar;
	}

	#region accessors

	public List<PlanetSystem> Planets
	{
		get { return planets; }
	}
	public GalacticSector Sector
	{
		get { return sector; }
	}
	public int Seed
	{
		get { return seed; }
	}
	public GalacticVector PosInGalaxy
	{
		get { return posInGalaxy; }
	}

	#endregion
}
