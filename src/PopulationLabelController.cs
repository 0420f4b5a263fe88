/*
 * Every frame shows the population size as a whole number with separators.
 */
using UnityEngine;

public class PopulationLabelController : MonoBehaviour 
{
	public GameObject TotalPopulation;
	
	void Update () 
	{		
		TotalPopulation.GetComponent<UILabel>().text = Population.instance.Size.ToString("N0");
	}
}
