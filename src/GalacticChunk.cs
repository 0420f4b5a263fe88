using System;
using UnityEngine;

/// <summary>
/// A square grid of sectorHWL by sectorHWL sectors. Sector seeds are fixed when the chunk is built;
/// sectors themselves are built on first lookup.
/// </summary>
public class GalacticChunk
{
	public static float ChunkDimensions		= 1024;								//dimensions in raw galactic space
	public static long UnitsPerChunk		= GalacticVector.UnitsPerLY*(long)ChunkDimensions;

	private Galaxy galaxy;					//reference to the galaxy
	private int seed;						//seed that generated the chunk
	private GalacticVector posInGalaxy;		//position of this chunkhs
	private float starSystemDensity;		//density of star systems in the chunk (decided by galaxy)

	private SL_Random rand;					//the random generatorss
	private int starSystemCount;			//amount of star systems in this chunk
	private int sectorHWL;					//the amount of sectors along the X Y and Z axiss
	private int[,] sectorSeeds;				//the seeds for each sector
	private GalacticSector[,] generatedSectors;

	public GalacticChunk(Galaxy galaxy, int seed, GalacticVector posInGalaxy, float starSystemDensity)
	{
		this.galaxy = galaxy;
		this.seed = seed;
		this.posInGalaxy = posInGalaxy;
		this.starSystemDensity = starSystemDensity;

		rand = new SL_Random(seed);

		GenerateSectorSeeds();
	}

	private void GenerateSectorSeeds()
	{
		starSystemCount = Mathf.RoundToInt(starSystemDensity*galaxy.galaxyProperties.systemCount);
		// With 1024 and 16 this is 64 sectors per side.
		sectorHWL = (int)(ChunkDimensions/GalacticSector.SectorDimensions);

		//Setup seeds and sectors
		sectorSeeds = new int[sectorHWL, sectorHWL];
		generatedSectors = new GalacticSector[sectorHWL, sectorHWL];

		// Seeds are drawn in X then Z order from the chunk seed, so changing the loop order or the
		// grid size changes every sector for an existing galaxy seed.
		for(int X = 0; X < sectorHWL; X++)
		{
			for(int Z = 0; Z < sectorHWL; Z++)
			{
				sectorSeeds[X, Z] = rand.Next();
			}
		}
	}

	public GalacticSector GetSector(GalacticVector galacticPos)
	{
		//Get distance from lowerBL corner
		GalacticVector distanceFromLowerBL = new GalacticVector(galacticPos.x - posInGalaxy.x, 
																galacticPos.y - posInGalaxy.y, 
																galacticPos.z - posInGalaxy.z);

		//round location down to closest chunk bottom left corner
		long signX = System.Math.Sign(distanceFromLowerBL.x);
		long signZ = System.Math.Sign(distanceFromLowerBL.z);
		if(signX == 0) signX = 1;
		if(signZ == 0) signZ = 1;

		// Keeps the sign and drops the remainder below a whole sector. For example, 40 LY of units
		// becomes 32 LY, which is sector 2. galacticPos must lie inside this chunk so the indices
		// fall in 0..sectorHWL-1.
		long roundedX = signX * (System.Math.Abs(distanceFromLowerBL.x) - (System.Math.Abs(distanceFromLowerBL.x) % GalacticSector.UnitsPerSector));
		long roundedZ = signZ * (System.Math.Abs(distanceFromLowerBL.z) - (System.Math.Abs(distanceFromLowerBL.z) % GalacticSector.UnitsPerSector));

		int sectorX = (int)(roundedX / GalacticSector.UnitsPerSector);
		int sectorZ = (int)(roundedZ / GalacticSector.UnitsPerSector);

		if(generatedSectors[sectorX, sectorZ] == null)
		{
			// The chunk's share is split evenly over all 64*64 = 4096 sectors.
			float starSystemDensity = this.starSystemDensity/Mathf.Pow(sectorHWL, 2);
			GalacticVector sectorOrigin = new GalacticVector(GalacticSector.UnitsPerSector*sectorX, 
															 0, 
															 GalacticSector.UnitsPerSector*sectorZ);
			// The sector origin is in galaxy coordinates, not relative to the chunk.
			sectorOrigin += posInGalaxy;

			generatedSectors[sectorX, sectorZ] = new GalacticSector(this, sectorSeeds[sectorX, sectorZ], 
																	sectorOrigin, starSystemDensity);
		}

		return generatedSectors[sectorX, sectorZ];
	}

	public Galaxy ParentGalaxy
	{
		get { return galaxy; }
	}
	public GalacticVector PosInGalaxy
	{
		get { return posInGalaxy; }
	}
}
