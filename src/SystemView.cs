using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the ship's current star system: its star and one planet for each of its planets. It builds
/// again when the ship is in another system.
/// </summary>
public class SystemView : MonoBehaviour
{
	public float MinOrbit;
	public float OrbitalRadius;

	private StarSystem shownSystem;
	private List<GameObject> shownObjects = new List<GameObject>();

	private void Update()
	{
		if (Ship.instance.CurrSystem != null && Ship.instance.CurrSystem != shownSystem)
		{
			BuildSystem(Ship.instance.CurrSystem);
		}
	}

	private void BuildSystem(StarSystem system)
	{
		foreach (GameObject obj in shownObjects)
		{
			Destroy(obj);
		}
		shownObjects.Clear();
		shownSystem = system;

		// The star's kind follows its scalar, through the stars ordered by temperature.
		List<GameObject> stars = ResourcePrefabLoader.instance.MainSequenceStars;
		GameObject star = (GameObject)Instantiate(stars[(int)(system.StarScalar() * stars.Count)], transform.position, transform.rotation);
		star.transform.parent = transform;
		shownObjects.Add(star);

		foreach (PlanetSystem planet in system.Planets)
		{
			GameObject planetObj = (GameObject)Instantiate(ResourcePrefabLoader.instance.PlanetPrefab, transform.position, transform.rotation);
			planetObj.transform.parent = transform;
			planetObj.GetComponent<PlanetInfo>().RepresentedPlanet = planet;
			planetObj.GetComponent<PlanetInfo>().SystemViewer = this;
			shownObjects.Add(planetObj);
		}
	}
}
