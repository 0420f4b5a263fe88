/*
 * Fills a panel of labels with the stats of one part; DisplayPart is the only entry point and
 * overwrites all fourteen labels on each call.
 */
using UnityEngine;

public class PartInfoController : MonoBehaviour {

    public GameObject PartName;
    public GameObject Description;
    public GameObject Mass;
    public GameObject HitPoints;
    public GameObject DeltaV;
    public GameObject PopulationCap;
    public GameObject Storage;
    public GameObject Crew;
    public GameObject Health;
    public GameObject Happiness;
    public GameObject Productivity;
    public GameObject RecycleEfficiency;
    public GameObject CrewHazard;
    public GameObject Cost;

    /// <summary>
    /// Each field must reference an object that carries a UILabel. Mass, hit points, thrust,
    /// population cap, storage and recycle values come from currPart.mods, and the cost comes from
    /// currPart.exchange.
    /// </summary>
    public void DisplayPart(Part currPart) {

        PartName.GetComponent<UILabel>().text = currPart.info.name;
        Description.GetComponent<UILabel>().text = currPart.info.description;
        Mass.GetComponent<UILabel>().text = currPart.mods.Mass.ToString();
        HitPoints.GetComponent<UILabel>().text = currPart.mods.HitPoints.ToString();
        // The DeltaV label shows the part's raw thrust modifier, not a computed velocity.
        DeltaV.GetComponent<UILabel>().text = currPart.mods.Thrust.ToString();
        PopulationCap.GetComponent<UILabel>().text = currPart.mods.PopulationCap.ToString();
        Storage.GetComponent<UILabel>().text = currPart.mods.Storage.ToString();
        // Five labels get fixed placeholder text instead of part data.
        Crew.GetComponent<UILabel>().text = "Depricated";
        Health.GetComponent<UILabel>().text = "Depricated";
        Happiness.GetComponent<UILabel>().text = "Depricated";
        Productivity.GetComponent<UILabel>().text = "Depricated";
        RecycleEfficiency.GetComponent<UILabel>().text = currPart.mods.RecyceEfficiency.ToString();
        CrewHazard.GetComponent<UILabel>().text = "Depricated";
        Cost.GetComponent<UILabel>().text = currPart.exchange.cost.ToString();

    }
}
