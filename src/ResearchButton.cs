/*
 * Shows the coming-soon text only while the pointer hovers over the button.
 */
using UnityEngine;

public class ResearchButton : MonoBehaviour 
{
	public GameObject ComingSoonText;
	
	void Start () 
	{	
	}
	
	void OnHover(bool isOver)
	{
		ComingSoonText.SetActive(isOver);
	}
}
