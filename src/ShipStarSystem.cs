/*
 * Keeps this object circling the world origin at a fixed distance, at a speed based on the current
 * star system, and restarts it along forward whenever it is enabled.
 */
using UnityEngine;

public class ShipStarSystem : MonoBehaviour {

    public const float OrbitalDistance = 6000f;
    public static ShipStarSystem instance;
	
	void Awake() {
        instance = this;
	}

    void OnEnable() {
        transform.position = Vector3.zero + Vector3.forward * OrbitalDistance;
    }
	
	// Update is called once per frame
	void Update () {
        transform.RotateAround(Vector3.zero, Vector3.up, SL_Math.OrbitalSpeed(OrbitalDistance, Ship.instance.CurrSystem.StarScalar()));
	}
}
