/*
 * Shows one PlanetSystem in the system view. Start sizes the surface and atmosphere from the
 * planet's Size, places the object along x from SystemViewer by temperature, and applies the
 * generated textures. Update moves it round the world origin and spins the clouds, and a click
 * makes the system view camera track it.
 */
using UnityEngine;
using LibNoise;

public class PlanetInfo : MonoBehaviour 
{
	public GameObject Surface;
	public GameObject Atmosphere;

	public string Designation;

	public SystemView SystemViewer;
	public PlanetSystem RepresentedPlanet;

	private bool hovered;

	public static float UnityMinPlanetRadius = 1;
	public static float UnityEarthRadius = 10;
	public static float UnityMaxPlanetRadius = 100;
	public static float UnityAtmosphereScalar = 1.05f;

	void Start()
	{
		// Size lies between 0 and 1 here, so a value of 0.5 gives a scale of 1 + 0.5 × 99 = 50.5.
		Surface.transform.localScale = Vector3.one * (UnityMinPlanetRadius + RepresentedPlanet.Size() * (UnityMaxPlanetRadius - UnityMinPlanetRadius));
		Atmosphere.transform.localScale = Surface.transform.localScale * UnityAtmosphereScalar;

		// Distance is MinOrbit plus OrbitalRadius scaled by temperature, so a temperature of 0
		// sits exactly at MinOrbit.
		transform.position = SystemViewer.transform.position + (Vector3.right * (SystemViewer.MinOrbit + (SystemViewer.OrbitalRadius * RepresentedPlanet.Temperature())));

		Designation = RepresentedPlanet.Designation();
		Debug.Log(RepresentedPlanet);

		Surface.renderer.material.SetTexture("_MainTex", RepresentedPlanet.SurfaceTexture());
		Atmosphere.renderer.material.SetTexture("_MainTex", RepresentedPlanet.CloudTexture());
	}

	void Update()
	{
		Quaternion originalRotation = transform.rotation;
		// Orbit speed falls with temperature: 0.005 degrees per frame at 0, none at 1. Restoring
		// the rotation keeps the planet from turning with its orbit.
		transform.RotateAround(Vector3.zero, Vector3.up, 0.005f * (1 - RepresentedPlanet.Temperature()));
		transform.rotation = originalRotation;

		Atmosphere.transform.Rotate(Atmosphere.transform.up, 0.01f);
	}

	void OnMouseEnter()
	{
		hovered = true;
	}

	void OnMouseLeave()
	{
		hovered = false;
	}

	void OnMouseUp()
	{
		SystemViewCamera.instance.Track(this.gameObject);
	}
}
