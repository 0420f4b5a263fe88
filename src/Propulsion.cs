/*
 * Moves the ship toward its current target at a constant speed that is set once per trip. On the
 * first frame with a target and zero speed, it derives the speed from the trip's fuel budget and
 * the ship's mass, then sets the ETA. On later frames it moves the ship by speed times YearDelta
 * and counts the ETA down. On passing the target it snaps into that star system, clears the target
 * and speed, and deducts the trip's fuel from supplies.
 */
using UnityEngine;

public class Propulsion : MonoBehaviour {
    /// <summary>
    /// Zero means no trip is under way; it is reset on arrival so the next target triggers a fresh
    /// calculation.
    /// </summary>
    float currVelocity; //for the current trip

    void Update() {
        //Used to kick us off
        if (Ship.instance.CurrTarget != null && currVelocity == 0f) {
            float staticMass = Ship.instance.GrossMass - Ship.instance.currTripBudget.GetAmount(Supply.SupplyTypes.Fuel);
            // Trip fuel divided by fuel consumption, times the ship's thrust.
            float acceleration = (Ship.instance.currTripBudget.GetAmount(Supply.SupplyTypes.Fuel) / Ship.instance.Exchange.consumption.GetAmount(Supply.SupplyTypes.Fuel)) * Ship.instance.Mods.Thrust;
            currVelocity = SL_Math.MaxVelocity(acceleration, Ship.instance.currTripBudget.GetAmount(Supply.SupplyTypes.Fuel), staticMass, Ship.instance.GrossMass); //in m/s
            currVelocity /= GalacticVector.MetersPerUnit; //in u/s
            currVelocity *= SL_Math.SecondsPerYear; //in u/year

            // The ETA in years is the remaining distance divided by the speed in units per year.
            Ship.instance.CurrTargetETA = (Ship.instance.PosInGalaxy - Ship.instance.CurrTarget).magnitude / currVelocity;
        }
        //Main behaviour
        else if (Ship.instance.CurrTarget != null) {

            Ship.instance.CurrSystem = null;

            Vector3 direction = Ship.instance.PosInGalaxy - Ship.instance.CurrTarget;
            direction = direction.normalized;
            //accelerate
            {
                // Direction points from the target toward the ship, so subtracting it moves the
                // ship toward the target.
                Ship.instance.PosInGalaxy -= direction * currVelocity * Ship.instance.YearDelta;
                Ship.instance.CurrTargetETA -= Ship.instance.YearDelta;
            }
            //need to check if we flew past the destination using a time delta
            if (Vector3.Dot(Ship.instance.PosInGalaxy - Ship.instance.CurrTarget, direction) < 0f) {
                // A negative dot product means the ship's offset from the target now points
                // against the original direction, which happens when a large YearDelta carries it
                // past.
                Ship.instance.PosInGalaxy = Ship.instance.CurrTarget; //snap to starsystem
                Ship.instance.CurrSystem = Ship.instance.CurrSector.GetStarSystem(Ship.instance.CurrTarget);
                Ship.instance.CurrTargetETA = 0f;
                Ship.instance.CurrTarget = null; //reset target
                currVelocity = 0f;

                // Fuel is charged only here, on arrival, by subtracting the whole trip budget.
                Ship.instance.supplies.SetAmount(Supply.SupplyTypes.Fuel, Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Fuel) - Ship.instance.currTripBudget.GetAmount(Supply.SupplyTypes.Fuel));

                GoogleAnalytics.instance.Add(new GAEvent("Gameplay", "EnteredNewSystem"));
            }
        }
    }
}
