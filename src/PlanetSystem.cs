/*
 * Generates a planet deterministically from an integer seed. Each property's static method draws
 * from SL_Random.Iterated with the seed and its own PlanetIterations index, so one seed always
 * yields the same values and properties share no random stream; the instance getters pass the
 * stored seed. Height and cloud maps sample LibNoise Perlin noise over a sphere on a
 * latitude/longitude grid sized by Size, and the textures are painted from those maps. Nothing is
 * cached: each call recomputes, and maps and textures rebuild their whole grid.
 */
using UnityEngine;
using LibNoise;

public class PlanetSystem 
{
	#region Variables

	private int seed;
	/// <summary>
	/// Filled once by the constructor and read by CurrSupply and ToString.
	/// </summary>
	private SupplyList supplies;

	public StarSystem Star;

	#endregion

	#region Constructors

	public PlanetSystem(int seed, StarSystem starSystem)
	{
		this.seed = seed;

		Star = starSystem;

		this.supplies = new SupplyList();

		// Every supply type gets SupplyAbundance × AbundanceScalar, so an abundance of 0.6 with a
		// scalar of 0.25 stores 0.15.
		foreach(Supply.SupplyTypes type in System.Enum.GetValues(typeof(Supply.SupplyTypes)))
		{
			this.supplies.SetAmount(type, this.SupplyAbundance(type) * this.AbundanceScalar());
		}

		this.ToString();
	}

	#endregion

	#region Class Statics

	/// <summary>
	/// Spread of noise values taken as typical, from −√2 to √2, about 2.83; HeightMap uses it to
	/// shift and scale noise toward 0..1.
	/// </summary>
	public static float TypicalPerlinRange = Mathf.Sqrt(2) - (-Mathf.Sqrt(2));

	/// <summary>
	/// Bounds of the map height in cells; GridHeight places a planet between them by its Size.
	/// </summary>
	public static float MinTexture = 16;
	public static float MaxTexture = 128;

	//min must be greater than 0
	public static float MinCloudOctaves = 4;
	//min must be greater than 0
	public static float MinCloudFrequency = 0.05f;
	//min must be greater than 0
	public static float MinCloudLacunarity = 1;
	//min must be greater than 0
	public static float MinCloudPersistance = 0.05f;
	
	//no limit on max, it'd probably break
	public static float MaxCloudOctaves = 8;
	//no limit on max, it'd probably break
	public static float MaxCloudFrequency = 0.75f;
	//no limit on max, it'd probably break
	public static float MaxCloudLacunarity = 4;
	//no limit on max, it'd probably break
	public static float MaxCloudPersistance = 1;

	//min must be greater than 0
	public static float MinElevationOctaves = 4;
	//min must be greater than 0
	public static float MinElevationFrequency = 0.05f;
	//min must be greater than 0
	public static float MinElevationLacunarity = 3;
	//min must be greater than 0
	public static float MinElevationPersistance = 0.01f;
	
	//no limit on max, it'd probably break
	public static float MaxElevationOctaves = 8;
	//no limit on max, it'd probably break
	public static float MaxElevationFrequency = 0.75f;
	//no limit on max, it'd probably break
	public static float MaxElevationLacunarity = 6;
	//no limit on max, it'd probably break
	public static float MaxElevationPersistance = 1;

	public static float MinHueDifference = 0.05f;
	public static float MaxHueDifference = 0.25f;

	#endregion

	#region Generating Statics

	/// <summary>
	/// Each name's position is the iteration index of its draw. SupplyAbundance indexes past the
	/// end of this list, so adding a name changes the draws that supply types get.
	/// </summary>
	public enum PlanetIterations{Temperature, Pressure, Gravity, Size, OrbitalEccentricity, Rotation, Tilt, SurfaceElevation, Atmosphere, SatelliteOccurance, Ecosystem, Civilization, Designation, SupplyAbundance, AbundanceScalar, Hydrosphere, HeightMap, SurfaceTexture, CloudMap, CloudTexture};

	public static float Temperature(int targetSeed)
	{
		// Every scalar property follows this pattern: one fresh generator per call, seeded from
		// the target seed and the property's index, with a single float drawn.
		return SL_Random.Iterated(targetSeed, PlanetIterations.Temperature).NextFloat();
	}

	public static float Pressure(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Pressure).NextFloat();
	}

	public static float Gravity(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Gravity).NextFloat();
	}

	public static float Size(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Size).NextFloat();
	}

	public static float OrbitalEccentricity(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.OrbitalEccentricity).NextFloat();
	}

	public static float Rotation(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Rotation).NextFloat();
	}

	public static float Tilt(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Tilt).NextFloat();
	}

	public static float SurfaceElevation(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.SurfaceElevation).NextFloat();
	}

	public static float Atmosphere(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Atmosphere).NextFloat();
	}

	public static float SatelliteOccurance(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.SatelliteOccurance).NextFloat();
	}

	public static float Ecosystem(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Ecosystem).NextFloat();
	}

	public static float Civilization(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Civilization).NextFloat();
	}

	public static string Designation(int targetSeed)
	{
		// Uses an integer draw as text rather than a float.
		return SL_Random.Iterated(targetSeed, PlanetIterations.Designation).Next().ToString();
	}

	public static float SupplyAbundance(int targetSeed, Supply.SupplyTypes supplyType)
	{
		// Supply draws use the PlanetIterations count (20) plus the supply type's value, keeping
		// them clear of the named draws. Rations are further scaled by Ecosystem.
		float abundance = SL_Random.Iterated(targetSeed, System.Enum.GetValues(typeof(PlanetIterations)).Length + (int)supplyType).NextFloat();

		if(supplyType == Supply.SupplyTypes.Rations)
		{
			abundance *= Ecosystem(targetSeed);
		}

		return abundance;
	}

	public static float AbundanceScalar(int targetSeed)
	{
		// Scaled by Size, so a draw of 0.5 on a planet of size 0.5 gives 0.25.
		return SL_Random.Iterated(targetSeed, PlanetIterations.AbundanceScalar).NextFloat() * Size(targetSeed);
	}

	public static float Hydrosphere(int targetSeed)
	{
		return SL_Random.Iterated(targetSeed, PlanetIterations.Hydrosphere).NextFloat();
	}

	public static float[,] HeightMap(int targetSeed)
	{
		// A secondary generator, seeded from this planet's HeightMap draw, supplies the octave
		// count and the noise seed.
		SL_Random iterater = new SL_Random(SL_Random.Iterated(targetSeed, PlanetIterations.HeightMap).Next());

		Perlin patternGenerator = new Perlin();
		LibNoise.Models.Sphere sphereGenerator = new LibNoise.Models.Sphere(patternGenerator);

		patternGenerator.OctaveCount = iterater.Next((int)MinElevationOctaves, (int)MaxElevationOctaves);
		// Frequency, lacunarity and persistence all interpolate with the same SurfaceElevation
		// value, so they rise together; at 0.5 they are 0.4, 4.5 and 0.505.
		patternGenerator.Frequency = Mathf.Lerp(MinElevationFrequency, MaxElevationFrequency, SurfaceElevation(targetSeed));
		patternGenerator.Lacunarity = Mathf.Lerp(MinElevationLacunarity, MaxElevationLacunarity, SurfaceElevation(targetSeed));
		patternGenerator.Persistence = Mathf.Lerp(MinElevationPersistance, MaxElevationPersistance, SurfaceElevation(targetSeed));
		patternGenerator.Seed = iterater.Next();

		// Size 0.5 gives a 144 × 72 grid, indexed [longitude, latitude].
		int height = GridHeight(targetSeed);
		int width = GridWidth(targetSeed);

		float[,] grid = new float[width, height];

		for(int i = 0; i < width; i++)
		{
			for(int j = 0; j < height; j++)
			{
				//[-90, 90]
				double lat = ((float)j / (float)height) * 180 - 90;
				//[-180, 180]
				double lon = ((float)i / (float)width) * 360 - 180;
				
				// The noise value is shifted by √2 and divided by the range, so 0 becomes 0.5
				// while −√2 and √2 become 0 and 1.
				grid[i, j] = ((float)sphereGenerator.GetValue(lat, lon) + TypicalPerlinRange * 0.5f)/ TypicalPerlinRange;
			}
		}
		
		return grid;
	}

	public static Texture2D SurfaceTexture(int targetSeed)
	{
		SL_Random iterater = new SL_Random(SL_Random.Iterated(targetSeed, PlanetIterations.SurfaceTexture).Next());

		Texture2D newTexture = new Texture2D(GridWidth(targetSeed), GridHeight(targetSeed));
	
		float[,] waterDepth = HeightMap(targetSeed);
		float waterLevel = Hydrosphere(targetSeed);

		for(int i = 0; i < GridWidth(targetSeed); i++)
		{
			for(int j = 0; j < GridHeight(targetSeed); j++)
			{
				float noiseValue = waterDepth[i, j];
				Color color = new Color(noiseValue, noiseValue, noiseValue, 1);

				// Cells below the Hydrosphere value are water and drawn blue, the rest green, each
				// darkened by its height; a height of 0.3 under a level of 0.5 gives blue at 0.3
				// brightness.
				if(noiseValue < waterLevel)
				{
					color = Color.blue * noiseValue;
				}
				else
				{
					color = Color.green * noiseValue;
				}
				
				// Color times a float also scales alpha; the surface stays opaque.
				color.a = 1;
				newTexture.SetPixel(i, j, color);
			}
		}

		// Point filtering draws each grid cell as a hard-edged texel.
		newTexture.filterMode = FilterMode.Point;
		newTexture.wrapMode = TextureWrapMode.Repeat;

		newTexture.Apply();
		return newTexture;
	}

	public static float[,] CloudMap(int targetSeed)
	{
		SL_Random iterater = new SL_Random(SL_Random.Iterated(targetSeed, PlanetIterations.CloudMap).Next());
		
		Perlin patternGenerator = new Perlin();
		LibNoise.Models.Sphere sphereGenerator = new LibNoise.Models.Sphere(patternGenerator);
		
		// Unlike the height map, the cloud parameters are drawn from the secondary generator
		// between their bounds and are not tied to a planet property.
		patternGenerator.OctaveCount = iterater.Next((int)MinCloudOctaves, (int)MaxCloudOctaves);
		patternGenerator.Frequency = iterater.NextFloat(MinCloudFrequency, MaxCloudFrequency);
		patternGenerator.Lacunarity = iterater.NextFloat(MinCloudLacunarity, MaxCloudLacunarity);
		patternGenerator.Persistence = iterater.NextFloat(MinCloudPersistance, MaxCloudPersistance);
		patternGenerator.Seed = iterater.Next();
		
		int height = GridHeight(targetSeed);
		int width = GridWidth(targetSeed);
		
		float[,] grid = new float[width, height];
		
		for(int i = 0; i < width; i++)
		{
			for(int j = 0; j < height; j++)
			{
				//[-90, 90]
				double lat = ((float)j / (float)height) * 180 - 90;
				//[-180, 180]
				double lon = ((float)i / (float)width) * 360 - 180;
				
				// Raw noise is scaled by Pressure and not shifted into 0..1, so higher pressure
				// gives denser clouds and negative noise stays negative.
				grid[i, j] = ((float)sphereGenerator.GetValue(lat, lon)) * Pressure(targetSeed);
			}
		}
		
		return grid;
	}

	public static Texture2D CloudTexture(int targetSeed)
	{
		Texture2D newTexture = new Texture2D(GridWidth(targetSeed), GridHeight(targetSeed));

		float[,] cloudDepth = CloudMap(targetSeed);
		
		for(int i = 0; i < GridWidth(targetSeed); i++)
		{
			for(int j = 0; j < GridHeight(targetSeed); j++)
			{
				// Clouds are white everywhere; only alpha varies, and it comes from the cloud map.
				Color color = new Color(1, 1, 1, cloudDepth[i, j]);

				newTexture.SetPixel(i, j, color);
			}
		}
		
		newTexture.filterMode = FilterMode.Point;
		newTexture.wrapMode = TextureWrapMode.Repeat;
		
		newTexture.Apply();
		return newTexture;
	}

	public static int GridHeight(int targetSeed)
	{
		// Size 0.5 gives floor(16 + 0.5 × 112) = 72 rows.
		return Mathf.FloorToInt(MinTexture + (Size(targetSeed) * (MaxTexture - MinTexture)));
	}

	public static int GridWidth(int targetSeed)
	{
		// Twice the height so that each cell spans the same angle both ways: 360 / 144 = 180 / 72
		// = 2.5 degrees.
		return GridHeight(targetSeed) * 2;
	}

	/// <summary>
	/// Mean of all height map cells; the map is rebuilt on each call here, as in MinElevation and
	/// MaxElevation.
	/// </summary>
	public static float AverageElevation(int targetSeed)
	{
		float totalAmount = 0;
		float[,] heightMap = HeightMap(targetSeed);

		for(int i = 0; i < GridWidth(targetSeed); i++)
		{
			for(int j = 0; j < GridHeight(targetSeed); j++)
			{
				totalAmount += heightMap[i, j];
			}
		}

		return totalAmount/((float)GridHeight(targetSeed) * (float)GridWidth(targetSeed));
	}

	public static float MinElevation(int targetSeed)
	{
		// Starting at 1 means a map whose cells are all above 1 reports 1.
		float minimum = 1;
		float[,] heightMap = HeightMap(targetSeed);
		
		for(int i = 0; i < GridWidth(targetSeed); i++)
		{
			for(int j = 0; j < GridHeight(targetSeed); j++)
			{
				if(heightMap[i, j] < minimum)
				{
					minimum = heightMap[i, j];
				}
			}
		}
		
		return minimum;
	}

	public static float MaxElevation(int targetSeed)
	{
		// Starting at 0 means a map whose cells are all below 0 reports 0.
		float maximum = 0;
		float[,] heightMap = HeightMap(targetSeed);
		
		for(int i = 0; i < GridWidth(targetSeed); i++)
		{
			for(int j = 0; j < GridHeight(targetSeed); j++)
			{
				if(maximum < heightMap[i, j])
				{
					maximum = heightMap[i, j];
				}
			}
		}
		
		return maximum;
	}

	#endregion

	#region Getters

	//"Natural Variables"
	public float Temperature() 
	{
		// Each instance getter forwards the stored seed to the static method of the same name, so
		// it matches the static call for that seed.
		return Temperature(this.seed); 
	}
	
	public float Pressure() 
	{
		return Pressure(this.seed); 
	}
	
	public float Gravity() 
	{
		return Gravity(this.seed); 
	}
	
	public float Size() 
	{
		return Size(this.seed); 
	}
	
	public float OrbitalEccentricity() 
	{
		return OrbitalEccentricity(this.seed); 
	}
	
	public float Rotation() 
	{
		return Rotation(this.seed); 
	}
	
	public float Tilt() 
	{
		return Tilt(this.seed); 
	}
	
	public float SurfaceElevation() 
	{
		return SurfaceElevation(this.seed); 
	}
	
	public float Atmosphere() 
	{
		return Atmosphere(this.seed); 
	}
	
	public float SatelliteOccurance() 
	{
		return SatelliteOccurance(this.seed); 
	}
	
	public float Ecosystem() 
	{
		return Ecosystem(this.seed); 
	}
	
	public float Civilization() 
	{
		return Civilization(this.seed); 
	}

	//"Generated Variables"
	
	public string Designation() 
	{
		return PlanetSystem.Designation(this.seed); 
	}
	
	public float SupplyAbundance(Supply.SupplyTypes supplyType) 
	{
		return SupplyAbundance(this.seed, supplyType); 
	}
	
	public float AbundanceScalar() 
	{
		return AbundanceScalar(this.seed); 
	}
	
	public float Hydrosphere() 
	{
		return Hydrosphere(this.seed); 
	}
	
	public float[,] HeightMap() 
	{
		return HeightMap(this.seed); 
	}
	
	public Texture2D SurfaceTexture() 
	{
		return SurfaceTexture(this.seed); 
	}
	
	public float[,] CloudMap() 
	{
		return CloudMap(this.seed); 
	}
	
	public Texture2D CloudTexture() 
	{
		return CloudTexture(this.seed); 
	}
	
	public int GridHeight() 
	{
		return GridHeight(this.seed); 
	}
	
	public int GridWidth() 
	{
		return GridWidth(this.seed); 
	}

	//other variable getters
	
	public int Seed
	{
		get { return this.seed; }
	}

	#endregion

	#region Instance

	public float CurrSupply(Supply.SupplyTypes supplyType)
	{
		// Returns the amount stored at construction; nothing in this class changes it afterwards.
		return this.supplies.GetAmount(supplyType);
	}

	public override string ToString()
	{
		// Lists designation, size, pressure, elevation and hydrosphere, then one indented line for
		// each stored supply; PlanetInfo's Debug.Log of the planet prints this text.
		string str = string.Empty;

		str += "Designation: " + Designation();
		str += "\nSize: " + Size();
		str += "\nPressure: " + this.Pressure();
		str += "\nElevation: " + this.SurfaceElevation();
		str += "\nHydrosphere: " + this.Hydrosphere();

		str += "\nSupply Abundance";
		foreach(Supply supply in supplies.supplies)
		{
			str += "\n    - " + supply.supplyType.ToString() + ": " + supply.amount;
		}

		return str;
	}

	#endregion
}
