/*
 * Click handler whose Open mode flips the enabled state of two camera singletons, swapping which
 * one runs, and logs an analytics event.
 */
using UnityEngine;

public class ConstructButtons : MonoBehaviour 
{
	public enum ButtonType { Open, }
	public ButtonType CurrentButtonType;
	
	void OnClick()
	{
		switch (CurrentButtonType) {
		case ButtonType.Open:
			SystemViewCamera.instance.enabled = !SystemViewCamera.instance.enabled;
			ConstructCamera.instance.enabled = !ConstructCamera.instance.enabled;
			
			GoogleAnalytics.instance.Add(new GAEvent("UI", "Toggled Ship Builder"));
			break;
		
		default:
			break;
		}
	}
}
