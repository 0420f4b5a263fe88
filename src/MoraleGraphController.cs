/*
 * Holds the entry object of each morale bar so MoraleBarGraph can look them up; it has no
 * behaviour of its own.
 */
using UnityEngine;

public class MoraleGraphController : MonoBehaviour 
{
	public GameObject EatEntry;
	public GameObject HealEntry;
	public GameObject SleepEntry;
	public GameObject UrinateEntry;
	public GameObject RelaxEntry;
	public GameObject ShowerEntry;
	public GameObject EntertainEntry;
	public GameObject SocializeEntry;
	public GameObject WorkEntry;
	public GameObject AverageEntry;
	
	void Start () 
	{	
	}
	
	void Update () 
	{		
	}
}
