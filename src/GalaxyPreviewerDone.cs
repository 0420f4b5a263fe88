/*
 * On click, stores the editor's current galaxy in the persistent settings object and sets the
 * starting position to the centre of the first sector, half a sector along x and z. It then sends
 * an analytics event named after the galaxy range type and loads the ship builder scene.
 */
using UnityEngine;

public class GalaxyPreviewerDone : MonoBehaviour 
{
	public GameObject CurrSettings;
	public GameObject CurrGalaxyEditor;

	void OnClick()
	{
		CurrSettings.GetComponent<SL_PersistentGameData>().AddGalaxy(this.CurrGalaxyEditor.GetComponent<GalaxyEditor>().currGalaxy);
		CurrSettings.GetComponent<SL_PersistentGameData>().StartingPos = new GalacticVector(GalacticSector.UnitsPerSector/2, 0, GalacticSector.UnitsPerSector/2);
		GoogleAnalytics.instance.Add(new GAEvent("GalaxyGeneration", this.CurrGalaxyEditor.GetComponent<GalaxyEditor>().currGalaxy.galaxyRange.GetType().Name));
		Application.LoadLevel ("InitialShipBuilder");
	}
}
