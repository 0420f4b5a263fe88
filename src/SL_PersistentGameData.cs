using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The settings object "SL_Settings": the galaxies made and where the ship starts. It stays across
/// level loads.
/// </summary>
public class SL_PersistentGameData : MonoBehaviour
{
	public List<Galaxy> Galaxies = new List<Galaxy>();
	public GalacticVector StartingPos;

	private void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	public void AddGalaxy(Galaxy galaxy)
	{
		Galaxies.Add(galaxy);
	}
}
