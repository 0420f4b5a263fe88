using UnityEngine;

public static class SL_Math
{
	#region statics

	/// <summary>
	/// Seconds in a Julian year, as Propulsion counts them.
	/// </summary>
	public const float SecondsPerYear = 31557600f;

	/// <summary>
	/// A ship OrbitalDistance away from a middling star goes round it in a few minutes of play.
	/// </summary>
	public const float OrbitalScalar = 5e8f;

	#endregion

	/// <summary>
	/// The rocket equation in m/s: exhaust speed, thrust over consumption, times ln(wetMass / dryMass).
	/// Nothing burnt gives nothing.
	/// </summary>
	public static float MaxVelocity(float thrust, float consumption, float dryMass, float wetMass)
	{
		if (consumption <= 0f || wetMass <= dryMass)
		{
			return 0f;
		}
		return thrust / consumption * Mathf.Log(wetMass / dryMass);
	}

	/// <summary>
	/// Years to fly distanceLY with that share of the fuel on board, by the same sums as Propulsion.
	/// </summary>
	public static float TravelTime(Ship ship, float fuelFraction, float distanceLY)
	{
		float fuel = ship.supplies.GetAmount(Supply.SupplyTypes.Fuel) * fuelFraction;
		float staticMass = ship.GrossMass - fuel;
		float acceleration = (fuel / ship.Exchange.consumption.GetAmount(Supply.SupplyTypes.Fuel)) * ship.Mods.Thrust;
		float velocity = MaxVelocity(acceleration, fuel, staticMass, ship.GrossMass); //in m/s
		velocity = velocity / GalacticVector.MetersPerUnit * SecondsPerYear; //in u/year
		return distanceLY * GalacticVector.UnitsPerLY / velocity;
	}

	/// <summary>
	/// Degrees per frame: faster round a heavier star, slower farther out.
	/// </summary>
	public static float OrbitalSpeed(float orbitalDistance, float starScalar)
	{
		return Mathf.Sqrt((1f + starScalar) * OrbitalScalar / Mathf.Pow(orbitalDistance, 3f));
	}
}
