/*
 * Every frame recomputes the launch menu: fuel to spend as stock times the slider fraction, the
 * ration limit, distance to the target in light years, travel time from SL_Math.TravelTime, and
 * the margin of ration limit minus duration. It also writes that fuel and the full ration amount
 * into the ship's current trip budget, so the budget holds the values of the most recent frame.
 */
using UnityEngine;

public class StarTravelMenu : MonoBehaviour 
{
	public GameObject FuelSlider;
	public GameObject FuelAmount;
	public GameObject RationLimit;
	public GameObject VoyageDuration;
	public GameObject MarginError;
	
	GalacticVector targetSystemPos;
	
	void Update () 
	{	
		float rationAmount = Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations);
		
		float fuelAmount = Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Fuel) * FuelSlider.GetComponent<UISlider>().sliderValue;
		FuelAmount.GetComponent<UILabel>().text = fuelAmount.ToString("N0");
		
		float rationLimit = Population.instance.RationStock;
		RationLimit.GetComponent<UILabel>().text = rationLimit.ToString("N0");
		
		// The distance is truncated to whole units before conversion.
		float targetDistanceLY = GalacticVector.UnitsToLightYears((long)(Ship.instance.PosInGalaxy - targetSystemPos).magnitude);
		
		float voyageDuration = SL_Math.TravelTime(Ship.instance,
                                                                      FuelSlider.GetComponent<UISlider>().sliderValue,
                                                                      targetDistanceLY);
		
		VoyageDuration.GetComponent<UILabel>().text = voyageDuration.ToString("N0");		
		
		// E.g. a ration limit of 80 and a duration of 100 shows -20.
		MarginError.GetComponent<UILabel>().text = (rationLimit - voyageDuration).ToString("N0");
		
		Ship.instance.currTripBudget.SetAmount(Supply.SupplyTypes.Fuel, fuelAmount);
		Ship.instance.currTripBudget.SetAmount(Supply.SupplyTypes.Rations, rationAmount);
	}
	
	public GalacticVector TargetSystemPos {
		get { return targetSystemPos; }
		set { targetSystemPos = value; }
	}
}
