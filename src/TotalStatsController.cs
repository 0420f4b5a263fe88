/*
 * Each frame collects every part from the tagged gizmo chain and sums their mods, then writes
 * fixed placeholder text to the health, happiness and productivity labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class TotalStatsController : MonoBehaviour {

    public GameObject HealthTotal;
    public GameObject HappinessTotal;
    public GameObject ProductivityTotal;
	
	// Update is called once per frame
	void Update () {

        List<Part> parts = GameObject.FindWithTag("PartGizmo").GetComponent<PartGizmo>().GetAllParts();
        PartModifiers totalMods = new PartModifiers();

        foreach (Part part in parts) {
            totalMods += part.mods;
        }

        HealthTotal.GetComponent<UILabel>().text = "Depricated";
        HappinessTotal.GetComponent<UILabel>().text = "Depricated";
        ProductivityTotal.GetComponent<UILabel>().text = "Depricated";

	}
}
