// Stand-in for the LibNoise library (no registry here serves it; written from its callers): coherent
// gradient noise summed over octaves, and a sphere model that samples a module by latitude and
// longitude.
using System;

namespace LibNoise
{
	public interface IModule
	{
		double GetValue(double x, double y, double z);
	}

	public class Perlin : IModule
	{
		public int OctaveCount = 6;
		public double Frequency = 1.0;
		public double Lacunarity = 2.0;
		public double Persistence = 0.5;
		public int Seed;

		/// <summary>The same seed and point give the same value; nearby points give nearby values.</summary>
		public double GetValue(double x, double y, double z)
		{
			double value = 0.0, amplitude = 1.0;
			x *= Frequency;
			y *= Frequency;
			z *= Frequency;
			for (int octave = 0; octave < OctaveCount; octave++)
			{
				value += CoherentNoise(x, y, z, Seed + octave) * amplitude;
				x *= Lacunarity;
				y *= Lacunarity;
				z *= Lacunarity;
				amplitude *= Persistence;
			}
			return value;
		}

		private static double CoherentNoise(double x, double y, double z, int seed)
		{
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y), z0 = (int)Math.Floor(z);
			double sx = SCurve(x - x0), sy = SCurve(y - y0), sz = SCurve(z - z0);
			double n00 = Lerp(Gradient(x, y, z, x0, y0, z0, seed), Gradient(x, y, z, x0 + 1, y0, z0, seed), sx);
			double n10 = Lerp(Gradient(x, y, z, x0, y0 + 1, z0, seed), Gradient(x, y, z, x0 + 1, y0 + 1, z0, seed), sx);
			double n01 = Lerp(Gradient(x, y, z, x0, y0, z0 + 1, seed), Gradient(x, y, z, x0 + 1, y0, z0 + 1, seed), sx);
			double n11 = Lerp(Gradient(x, y, z, x0, y0 + 1, z0 + 1, seed), Gradient(x, y, z, x0 + 1, y0 + 1, z0 + 1, seed), sx);
			return Lerp(Lerp(n00, n10, sy), Lerp(n01, n11, sy), sz);
		}

		/// <summary>The dot product of the lattice point's pseudo-random unit gradient with the offset to the point.</summary>
		private static double Gradient(double x, double y, double z, int ix, int iy, int iz, int seed)
		{
			uint h = Hash(ix, iy, iz, seed);
			double gx = (h & 0x3ff) / 511.5 - 1.0;
			double gy = ((h >> 10) & 0x3ff) / 511.5 - 1.0;
			double gz = ((h >> 20) & 0x3ff) / 511.5 - 1.0;
			double length = Math.Sqrt(gx * gx + gy * gy + gz * gz);
			if (length < 1e-9) return 0.0;
			return 2.0 * (gx * (x - ix) + gy * (y - iy) + gz * (z - iz)) / length;
		}

		private static uint Hash(int x, int y, int z, int seed)
		{
			unchecked
			{
				uint h = (uint)seed * 0x9E3779B1u;
				h ^= (uint)x * 0x85EBCA77u;
				h = (h << 13 | h >> 19) * 0xC2B2AE3Du;
				h ^= (uint)y * 0x27D4EB2Fu;
				h = (h << 13 | h >> 19) * 0x165667B1u;
				h ^= (uint)z * 0x9E3779B1u;
				h ^= h >> 15;
				h *= 0x85EBCA77u;
				h ^= h >> 13;
				return h;
			}
		}

		private static double SCurve(double t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		private static double Lerp(double a, double b, double t) { return a + (b - a) * t; }
	}
}

namespace LibNoise.Models
{
	public class Sphere
	{
		private IModule module;

		public Sphere(IModule module) { this.module = module; }

		/// <summary>Samples the module at the point of the unit sphere at that latitude and longitude, in degrees.</summary>
		public double GetValue(double lat, double lon)
		{
			double la = lat * Math.PI / 180.0, lo = lon * Math.PI / 180.0;
			double r = Math.Cos(la);
			return module.GetValue(r * Math.Cos(lo), Math.Sin(la), r * Math.Sin(lo));
		}
	}
}
