using UnityEngine;

/// <summary>
/// The star map: one entry for each other star system of the ship's sector, made again when the
/// ship is in another system.
/// </summary>
public class StarMap : MonoBehaviour
{
	public GameObject EntryPrefab;
	public GameObject InterstellarLaunchMenu;

	private StarSystem shownSystem;

	private void Update()
	{
		if (Ship.instance.CurrSystem != null && Ship.instance.CurrSystem != shownSystem)
		{
			shownSystem = Ship.instance.CurrSystem;
			foreach (Transform entry in transform)
			{
				Destroy(entry.gameObject);
			}

			int number = 0;
			foreach (GalacticVector starPos in Ship.instance.CurrSector.StarSystemPositions)
			{
				if (starPos != shownSystem.PosInGalaxy)
				{
					number++;
					GameObject entry = (GameObject)Instantiate(EntryPrefab);
					entry.name = "Star " + number;
					entry.transform.parent = transform;
					entry.GetComponent<StarMapEntry>().TargetSystemPos = starPos;
					entry.GetComponent<StarMapEntry>().InterstellarLaunchMenu = InterstellarLaunchMenu;
					entry.GetComponent<UILabel>().text = GalacticVector.UnitsToLightYears((long)(starPos - shownSystem.PosInGalaxy).magnitude).ToString("N1") + " LY";
				}
			}
		}
	}
}
