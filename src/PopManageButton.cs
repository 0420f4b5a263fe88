/*
 * Click shows or hides the population management menu and logs an analytics event.
 */
using UnityEngine;

public class PopManageButton : MonoBehaviour 
{
	public GameObject PopManageMenu;
	
	void Start () 
	{	
	}
	
	void Update () 
	{		
	}
	
	void OnClick()
	{
		PopManageMenu.SetActive(!PopManageMenu.activeSelf);
		
		GoogleAnalytics.instance.Add(new GAEvent("UI", "OpenedPopManageMenu"));
	}
}
