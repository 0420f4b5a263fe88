/*
 * Loads shared prefabs at startup and exposes the most recently awakened instance through a static
 * field. Start loads every GameObject under Resources/Stars and insertion-sorts it into
 * MainSequenceStars by ascending StellarInfo.MinTemperature. It then loads the planet and
 * part-snap prefabs. Those fields are empty until Start has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcePrefabLoader : MonoBehaviour {
	public static ResourcePrefabLoader instance;
	public GameObject PlanetPrefab;
	public GameObject PartSnapPrefab;
	public List<GameObject> MainSequenceStars = new List<GameObject>();

	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		Object[] starResources = Resources.LoadAll("Stars", typeof(GameObject));

		foreach(Object star in starResources)
		{
			GameObject starObj = (GameObject)star;

			//check all mainsequnce stars and insert this
			//one into the list ordered by temp
			int index = 0;
			bool foundPos = false;
			// Stops at the first entry with a higher minimum temperature. If none is found, index
			// reaches Count and the star is appended.
			while(index < MainSequenceStars.Count && !foundPos)
			{
				// Each star prefab needs a StellarInfo. The strict less-than places a star after
				// any entry with an equal minimum temperature, so ties keep their load order. For
				// example, temperatures 5000, 3000, 5000 end up ordered 3000, 5000, 5000.
				if(starObj.GetComponent<StellarInfo>().MinTemperature < MainSequenceStars[index].GetComponent<StellarInfo>().MinTemperature)
				{
					foundPos = true;
				}
				else
				{
					index++;
				}
			}

			MainSequenceStars.Insert(index, starObj);
		}

		PlanetPrefab = (GameObject)Resources.Load("Planets/ReferencePlanet", typeof(GameObject));
		PartSnapPrefab = (GameObject)Resources.Load("Construct/PartSnapGizmo", typeof(GameObject));
	}
}
