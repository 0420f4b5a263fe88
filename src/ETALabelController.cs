/*
 * Every frame copies the Ship object's current target ETA into a label as a whole number with
 * separators.
 */
using UnityEngine;

public class ETALabelController : MonoBehaviour 
{
	public GameObject TravelETA;
	Ship ship;
	
	void Start () 
	{	
		ship = GameObject.Find("Ship").GetComponent<Ship>();
	}
	
	void Update () 
	{		
		TravelETA.GetComponent<UILabel>().text = ship.CurrTargetETA.ToString("N0");
	}
}
