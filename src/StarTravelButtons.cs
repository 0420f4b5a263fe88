/*
 * Buttons of the interstellar launch menu. Cancel hides it; Launch rebuilds the ship's part
 * modifiers and exchange, takes the menu's target, hides the menu, disables the star-system
 * behaviour, sets the year interval to 1 and logs an event.
 */
using UnityEngine;

public class StarTravelButtons : MonoBehaviour
{
	public enum ButtonTypes { Cancel, Launch, }
	public GameObject InterstellarLaunchMenu;
	public ButtonTypes ButtonType;
	
	void OnClick()
	{
		switch (ButtonType) {
		case ButtonTypes.Cancel:
			InterstellarLaunchMenu.SetActive(false);
			break;
			
		case ButtonTypes.Launch:
			Ship.instance.RebuildPartModifiers();
			Ship.instance.RebuildPartExchange();
			
			Ship.instance.CurrTarget = InterstellarLaunchMenu.GetComponent<StarTravelMenu>().TargetSystemPos;
			InterstellarLaunchMenu.SetActive(false);
			Ship.instance.GetComponent<ShipStarSystem>().enabled = false;
			Ship.instance.YearInterval = 1f;
			
			GoogleAnalytics.instance.Add(new GAEvent("UI", "InterstellarLaunch"));
			break;
			
		default:
			break;
		}
	}
}
