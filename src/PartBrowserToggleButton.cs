/*
 * Click enables the toggler, which performs one open or close when enabled.
 */
using UnityEngine;

public class PartBrowserToggleButton : MonoBehaviour 
{
	public GameObject PartBrowserMenu;
	
	void OnClick()
	{
		PartBrowserMenu.GetComponent<PartBrowserToggler>().enabled = true;
	}
}
