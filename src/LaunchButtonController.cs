/*
 * When clicked, builds the ship from the designer, starts it at the sector's first star system,
 * re-enables the orbiting display, snaps the ship's parts, then loads the travel scene.
 */
using UnityEngine;

public class LaunchButtonController : MonoBehaviour {

    public GameObject ShipDesigner;

	void OnClick () {
        ShipDesigner.GetComponent<ShipDesignerControls>().BuildShip();

        //Start at the first star system of the sector
        Ship.instance.CurrSystem = Ship.instance.CurrSector.GetStarSystem(Ship.instance.CurrSector.StarSystemPositions[0]);
        Ship.instance.PosInGalaxy = Ship.instance.CurrSector.StarSystemPositions[0]; //set dist

        ShipStarSystem.instance.enabled = true;

        Ship.instance.SnapParts();

        Application.LoadLevel("TravelScene");
	}
}
