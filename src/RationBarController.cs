/*
 * Every frame sets its slider to the ship's ration supply as a fraction of its storage modifier.
 */
using UnityEngine;

public class RationBarController : MonoBehaviour 
{
	Ship ship;
	
	void Start () 
	{	
		ship = GameObject.Find("Ship").GetComponent<Ship>();
	}
	
	void Update () 
	{		
		GetComponent<UISlider>().sliderValue = ship.supplies.GetAmount(Supply.SupplyTypes.Rations)/ship.Mods.Storage;
	}
}
