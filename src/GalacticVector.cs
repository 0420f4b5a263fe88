/*
 * Holds a galactic position as three 64-bit fixed-point integers, where UnitsPerLY integer units
 * make one light year. It converts between units, meters and light years. Equals and GetHashCode
 * compare by value, so equal positions match as dictionary keys. The operators offset a position
 * by a Vector3 or subtract two positions into a float Vector3.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GalacticVector
{
	public long x;
	public long y;
	public long z;

	/// <summary>
	/// long.MaxValue / 65535 is about 1.407e14 units per light year, so a coordinate of up to
	/// MaxTotalRadius light years still fits in a long.
	/// </summary>
	public static long UnitsPerLY					= long.MaxValue / Galaxy.MaxTotalRadius;
	public static long MetersPerLY 					= 9460730472580800;
	/// <summary>
	/// Computed in float, giving roughly 67.2 meters per unit.
	/// </summary>
	public static float MetersPerUnit 				= (float)MetersPerLY / (float)UnitsPerLY;
	public static GalacticVector zero 				= new GalacticVector(0, 0, 0);

	public GalacticVector(GalacticVector toCopy) : this(toCopy.x, toCopy.y, toCopy.z)
	{
	}

	public GalacticVector(long x, long y, long z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	//returns units
	public static long MetersToUnits(float meters)
	{
		// The cast truncates toward zero, so 100 meters gives 1 unit, not 1.49.
		return (long)(meters/MetersPerUnit);
	}

	//returns whole lys plus the leftover fraction of a ly
	public static float UnitsToLightYears(long units)
	{
		// The remainder keeps the sign of units, so a negative input yields a negative whole part
		// and a negative fraction.
		long leftoverU = units % UnitsPerLY;
		// The integer division gives the whole light years, and 1/(UnitsPerLY/leftover) equals
		// leftover/UnitsPerLY. For example, 1.5*UnitsPerLY units gives 1 + 0.5. A zero leftover
		// gives 1/infinity, which is 0.
		return (units - leftoverU) / UnitsPerLY + (1f / (((float)UnitsPerLY) / ((float)leftoverU)));
	}

	public override string ToString () {
		return "(" + x.ToString() + ", " + y.ToString() + ", " + z.ToString() + ")";
	}

	public override bool Equals(object other) {
		GalacticVector galVect = other as GalacticVector;
		return galVect != null && x == galVect.x && y == galVect.y && z == galVect.z;
	}

	/// <summary>
	/// Built from the same three fields Equals compares, so equal vectors always hash alike.
	/// </summary>
	public override int GetHashCode() {
		return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
	}

	//Operator overloads
	public static GalacticVector operator +(GalacticVector galVect1, GalacticVector galVect2)
	{
		return new GalacticVector(galVect1.x + galVect2.x, galVect1.y + galVect2.y, galVect1.z + galVect2.z);
	}
	public static GalacticVector operator +(Vector3 vect, GalacticVector galVect)
	{
		return galVect + vect;
	}
	public static GalacticVector operator +(GalacticVector galVect, Vector3 vect)
	{
		// Each float component is truncated toward zero before it is added, so fractions of a unit
		// are lost.
		return new GalacticVector(galVect.x + (long)vect.x, galVect.y + (long)vect.y, galVect.z + (long)vect.z);
	}
	public static GalacticVector operator -(GalacticVector galVect, Vector3 vect)
	{
		return new GalacticVector(galVect.x - (long)vect.x, galVect.y - (long)vect.y, galVect.z - (long)vect.z);
	}
	
	/// <summary>
	/// The difference comes back as floats with about 7 significant digits, so large separations
	/// are not exact to the unit.
	/// </summary>
	public static Vector3 operator -(GalacticVector galVect1, GalacticVector galVect2)
	{
		return new Vector3(galVect1.x - galVect2.x, galVect1.y - galVect2.y, galVect1.z - galVect2.z);
	}
}
