using UnityEngine;

/// <summary>
/// The camera of construction mode: enabling it turns its camera and ConstructShip on, and
/// disabling it turns both off.
/// </summary>
public class ConstructCamera : MonoBehaviour
{
	public static ConstructCamera instance;

	private void Awake()
	{
		instance = this;
	}

	private void OnEnable()
	{
		GetComponent<Camera>().enabled = true;
		ConstructShip.instance.enabled = true;
	}

	private void OnDisable()
	{
		GetComponent<Camera>().enabled = false;
		ConstructShip.instance.enabled = false;
	}
}
