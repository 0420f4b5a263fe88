using UnityEngine;

/// <summary>
/// On each star prefab: the lowest surface temperature of its kind, in kelvin.
/// </summary>
public class StellarInfo : MonoBehaviour
{
	public float MinTemperature;
}
