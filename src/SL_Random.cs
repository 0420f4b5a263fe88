/// <summary>
/// A seeded generator: the same seed gives the same numbers on every run.
/// </summary>
public class SL_Random : System.Random
{
	#region core

	public SL_Random(int seed) : base(seed)
	{
	}

	/// <summary>
	/// From 0 up to, but not including, max.
	/// </summary>
	public long NextLong(long max)
	{
		long value = (long)(NextDouble() * max);
		return value < max ? value : max - 1;
	}

	/// <summary>
	/// From 0 up to, but not including, 1.
	/// </summary>
	public float NextFloat()
	{
		float value = (float)NextDouble();
		// Rounding a double just below 1 to a float can give 1 itself.
		return value < 1f ? value : 0.99999994f;
	}

	public float NextFloat(float min, float max)
	{
		return min + (max - min) * NextFloat();
	}

	#endregion

	#region statics

	/// <summary>
	/// The generator of the iteration-th stream of a seed; the same seed and iteration give the same
	/// stream.
	/// </summary>
	public static SL_Random Iterated(int seed, int iteration)
	{
		unchecked
		{
			uint mixed = (uint)seed * 0x9E3779B1u ^ ((uint)iteration + 0x7F4A7C15u) * 0x85EBCA77u;
			mixed ^= mixed >> 16;
			mixed *= 0xC2B2AE3Du;
			mixed ^= mixed >> 13;
			return new SL_Random((int)mixed);
		}
	}

	public static SL_Random Iterated(int seed, PlanetSystem.PlanetIterations iteration)
	{
		return Iterated(seed, (int)iteration);
	}

	/// <summary>
	/// A number's text gives that number; any other text gives a hash that is the same on every run.
	/// </summary>
	public static int ParseSeed(string seed)
	{
		int number;
		if (int.TryParse(seed, out number))
		{
			return number;
		}
		unchecked
		{
			uint hash = 2166136261u;
			foreach (char c in seed)
			{
				hash = (hash ^ c) * 16777619u;
			}
			return (int)hash;
		}
	}

	#endregion
}
