using UnityEngine;
using System;

/// <summary>
/// Properties, chunk seeds and the occurrence map all come from one generator seeded with Seed.
/// Reordering the draws changes every galaxy for a given seed.
/// </summary>
[Serializable]
public class Galaxy 
{
	public string GalaxyName;				//the name of the galaxy
	public int Seed;						//the seed the galaxy generated from
	
	public GalaxyRange galaxyRange;			//the range the galaxy's properties generate from
	public GalaxyProperties galaxyProperties;	//the properties of the galaxy

	public int GalacticChunkHWL;			//The amount of Galactic Chunks along the X and Z axis from the center of the galaxy
	
	public float[,] StarSystemOccurance;	//starSystem occurance rates out of 1 at each chunk
	
	public int[,] ChunkSeeds;				//The seeds used to generate chunks
	public GalacticChunk[,] GeneratedChunks;//The chunks that are kinda of "ready to use"

	/// <summary>
	/// This is in LY. It also fixes GalacticVector.UnitsPerLY.
	/// </summary>
	public static long MaxTotalRadius 				= 65535;
	public   float SystemChunkSampling		= 64f;	//for each chunk generate x amount of points for system occurance at that spot
	private SL_Random rand;
	private Vector3 posInUniverse;							//the position of center of galaxy relative to a universal overview
	
	public Galaxy(int seed, GalaxyRange galaxyRange)
	{
		Seed = seed;
		rand = new SL_Random(seed);
		this.galaxyRange = galaxyRange;
		
		posInUniverse = Vector3.zero;

		GenerateGalaxy();
	}

	
	private void GenerateGalaxy()
	{
		galaxyProperties = galaxyRange.GenerateProperties(rand.Next());

		//determine size of the array
		float totalRadius = galaxyProperties.totalRadius * 2;
		// Diameter over chunk size, truncated. For example, totalRadius 64000 gives 128000/1024 =
		// 125 chunks per side.
		GalacticChunkHWL = (int)(totalRadius/GalacticChunk.ChunkDimensions);
		
		StarSystemOccurance = new float[GalacticChunkHWL, GalacticChunkHWL];
		ChunkSeeds = new int[GalacticChunkHWL, GalacticChunkHWL];
		GeneratedChunks = new GalacticChunk[GalacticChunkHWL, GalacticChunkHWL];
		
		for(int x = 0; x < GalacticChunkHWL; x ++)
		{
			for(int z = 0; z < GalacticChunkHWL; z ++)
			{
				StarSystemOccurance[x, z] = 0;
				ChunkSeeds[x, z] = rand.Next();
			}
		}
		
		//Generate raw points
		
		//Generate max for spiral
		float maxRadians = 2*Mathf.PI * galaxyProperties.windings;
		// The endpoint of the spiral r = e^(tightness*angle). Because tightness is 1/windings,
		// this is always e^(2π), about 535.5. Drift then widens it so drifted points still fit
		// within totalRadius.
		float maxLength = new Vector2(Mathf.Exp(galaxyProperties.tightness * maxRadians) * Mathf.Cos(maxRadians),
		                              Mathf.Exp(galaxyProperties.tightness * maxRadians) * Mathf.Sin(maxRadians)).magnitude;
		maxLength += maxLength * galaxyProperties.drift;
		float lengthScalar = galaxyProperties.totalRadius/maxLength;
		
		//Generate sample points
		int samplePoints = (int)(Mathf.Pow(GalacticChunkHWL, 2) * SystemChunkSampling);
		
		for(int arm = 1; arm <= galaxyProperties.armCount; arm ++)
		{
			// Each arm is turned by arm/armCount of a full turn. The last arm turns by 360
			// degrees, which is the same as no turn.
			float rotAmount = (float)arm/(float)galaxyProperties.armCount;
			for(int i = 0; i < samplePoints/galaxyProperties.armCount; i ++)
			{
				//Generate a random X on the (normalized) graph made of 2 exponental functions
				float initialRadians = maxRadians * rand.NextFloat();
				
				//Calculate the initial x and y
				float x = Mathf.Exp(galaxyProperties.tightness * initialRadians) * Mathf.Cos(initialRadians);
				// Each coordinate is scaled by the difference of two NextFloat draws times drift.
				x = x + galaxyProperties.drift * x * rand.NextFloat() - galaxyProperties.drift * x * rand.NextFloat();
				
				float y = Mathf.Exp(galaxyProperties.tightness * initialRadians) * Mathf.Sin(initialRadians);
				y = y + galaxyProperties.drift * y * rand.NextFloat() - galaxyProperties.drift * y * rand.NextFloat();
				
				Vector3 samplePoint = new Vector3(x, 0, y);
				Vector3 centerPoint = Vector3.zero;
				
				Vector3 vertexPos = samplePoint.normalized;
				vertexPos = vertexPos - centerPoint;
				
				Vector3 rotatedPoint = Quaternion.AngleAxis(rotAmount * 360, Vector3.up) * vertexPos;
				
				samplePoint = rotatedPoint.normalized * samplePoint.magnitude;
				samplePoint *= lengthScalar;
				
				//Vary Y depending on length from center
				float percRadiusCenter = samplePoint.magnitude/galaxyProperties.totalRadius;
				// The height spread is ±hubRadius, eased by 1 - percRadiusCenter so it depends on
				// distance from the center.
				float yRand = rand.NextFloat() * 2 * galaxyProperties.hubRadius - galaxyProperties.hubRadius;
				yRand *= ExposedTween.easeInOutQuint(0, 1.0f, 1 - percRadiusCenter);
				samplePoint = new Vector3(samplePoint.x, yRand, samplePoint.z);
				
				//Calculate Chunk positions
				Vector3 ChunkPos = samplePoint + new Vector3(galaxyProperties.totalRadius, galaxyProperties.totalRadius, galaxyProperties.totalRadius);
				ChunkPos /= GalacticChunk.ChunkDimensions;
				ChunkPos = new Vector3(Mathf.Floor(ChunkPos.x), Mathf.Floor(ChunkPos.y), Mathf.Floor(ChunkPos.z));
				
				if(ChunkPos.x >= 0 && ChunkPos.x < GalacticChunkHWL && ChunkPos.z >= 0 && ChunkPos.z < GalacticChunkHWL)
				{
					StarSystemOccurance[(int)ChunkPos.x, (int)ChunkPos.z] ++;
				}
			}
		}
		
		for(int i = 0; i < GalacticChunkHWL; i ++)
		{
			for(int j = 0; j < GalacticChunkHWL; j ++)
			{
				// Each cell becomes the fraction of all planned samples that landed in it, so the
				// cells sum to at most 1. Chunks use this as their share of systemCount.
				StarSystemOccurance[i, j] = StarSystemOccurance[i, j] / (SystemChunkSampling*Mathf.Pow(GalacticChunkHWL, 2));
			}
		}
	}

	/// <summary>
	/// Positions are centered on the galaxy, and indices are offset by GalacticChunkHWL/2. For
	/// example, x at 1.5 chunks of units maps to index 1 + HWL/2.
	/// </summary>
	public GalacticChunk GetChunk(GalacticVector galacticPos)
	{
		//round location down to closest chunk bottom left corner
		long signX = System.Math.Sign(galacticPos.x);
		long signZ = System.Math.Sign(galacticPos.z);
		if(signX == 0) signX = 1;
		if(signZ == 0) signZ = 1;

		long roundedX = signX * (System.Math.Abs(galacticPos.x) - (System.Math.Abs(galacticPos.x) % GalacticChunk.UnitsPerChunk));
		long roundedZ = signZ * (System.Math.Abs(galacticPos.z) - (System.Math.Abs(galacticPos.z) % GalacticChunk.UnitsPerChunk));
		if(galacticPos.x < roundedX) roundedX -= GalacticChunk.UnitsPerChunk;
		if(galacticPos.z < roundedZ) roundedZ -= GalacticChunk.UnitsPerChunk;

		int chunkX = (int)(roundedX / GalacticChunk.UnitsPerChunk) + GalacticChunkHWL/2;
		int chunkZ = (int)(roundedZ / GalacticChunk.UnitsPerChunk) + GalacticChunkHWL/2;

		//if it's null generate a new chunk
		if(GeneratedChunks[chunkX, chunkZ] == null)
		{
			GalacticVector posInGalaxy = new GalacticVector(GalacticChunk.UnitsPerChunk*(chunkX-GalacticChunkHWL/2), 
															0, 
															GalacticChunk.UnitsPerChunk*(chunkZ-GalacticChunkHWL/2));
			GeneratedChunks[chunkX, chunkZ] = new GalacticChunk(this, ChunkSeeds[chunkX, chunkZ], posInGalaxy, StarSystemOccurance[chunkX, chunkZ]);
		}

		return GeneratedChunks[chunkX, chunkZ];
	}

	public GalacticSector GetSector(GalacticVector galacticPos)
	{
		return GetChunk(galacticPos).GetSector(galacticPos);
	}

	//accessors
	public Vector3 PosInUniverse
	{
		get { return posInUniverse; }
	}
	public float ChunkSizeScalar
	{
		// For example, 125 chunks gives 80.
		get { return 10000f/GalacticChunkHWL; }
	}
}
