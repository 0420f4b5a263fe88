using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A 16 LY square. Star system seeds are made eagerly in the constructor, and systems are built
/// only when asked for.
/// </summary>
public class GalacticSector 
{
	public static float SectorDimensions 	= 16;							//in ly
	public static long UnitsPerSector 		= GalacticVector.UnitsPerLY*(long)SectorDimensions;

	private GalacticChunk chunk;			//reference to the chunk
	private int seed;						//seed that generated the sector
	private GalacticVector posInGalaxy;		//position of the lower bl corner
	private float starSystemDensity;		//density of star systems in the chunk (decided by galaxy)

	private SL_Random rand;					//the random generatorss
	private int starSystemCount;			//amount of star systems in this sector

	private Dictionary<GalacticVector, int> starSystemSeeds = new Dictionary<GalacticVector, int>();
	private Dictionary<GalacticVector, StarSystem> generatedStarSystems = new Dictionary<GalacticVector, StarSystem>();

	public GalacticSector(GalacticChunk chunk, int seed, GalacticVector posInGalaxy, float starSystemDensity)
	{
		this.chunk = chunk;
		this.seed = seed;
		this.posInGalaxy = posInGalaxy;
		this.starSystemDensity = starSystemDensity;

		rand = new SL_Random(seed);

		GenerateStarSystemSeeds();
	}

	private void GenerateStarSystemSeeds()
	{
		starSystemCount = Mathf.RoundToInt(chunk.ParentGalaxy.galaxyProperties.systemCount*starSystemDensity);
		Debug.Log("going to try to spawn stars: " + starSystemCount);

		int testedStars = 0;
		int spawnedStars = 0;

		//Generate seeds, make sure they're not too close to the other star systems
		for(int index = 0; index < starSystemCount; index++)
		{
			GalacticVector pos = new GalacticVector(rand.NextLong(UnitsPerSector), 0, rand.NextLong(UnitsPerSector));

			//Don't let stars generate in another system's area
			bool farEnough = true;
			foreach(GalacticVector starPos in new List<GalacticVector>(starSystemSeeds.Keys))
			{
				float dist = (starPos - (PosInGalaxy + pos)).magnitude/GalacticVector.UnitsPerLY;
				if(dist < chunk.ParentGalaxy.galaxyProperties.starRadius)
				{
					farEnough = false;
				}
			}

			// Rejected candidates still use up a loop pass, so the spawned count can be below
			// starSystemCount.
			testedStars++;
			if(farEnough)
			{
				spawnedStars++;
				// Keys are galaxy positions. A seed is drawn only for kept candidates, so the
				// random stream depends on which ones were accepted.
				starSystemSeeds.Add(PosInGalaxy  + pos, rand.Next());
			}
		}
		Debug.Log("System Count: " + starSystemCount + "Checked stars: " + testedStars + ", " + "Spawned stars: " + spawnedStars);
	}

	/// <summary>
	/// starPos must be a key of StarSystemSeeds, or the final lookup throws KeyNotFoundException.
	/// </summary>
	public StarSystem GetStarSystem(GalacticVector starPos)
	{
		if(!generatedStarSystems.ContainsKey(starPos) && StarSystemSeeds.ContainsKey(starPos))
		{
			StarSystem system = new StarSystem(this, StarSystemSeeds[starPos], starPos);
			generatedStarSystems.Add(starPos, system);
		}

		return generatedStarSystems[starPos]; 
	}

	//accessors
	public Dictionary<GalacticVector, int> StarSystemSeeds
	{
		get { return starSystemSeeds; }
	}
	public List<GalacticVector> StarSystemPositions
	{
		// This returns a copy, so editing it does not change the seeds.
		get { return new List<GalacticVector>(StarSystemSeeds.Keys); }
	}
	public GalacticVector PosInGalaxy
	{
		get { return posInGalaxy; }
	}
}
