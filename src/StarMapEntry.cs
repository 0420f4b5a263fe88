using UnityEngine;

/// <summary>
/// One star system on the star map: a click makes it the launch menu's target and shows the menu.
/// </summary>
public class StarMapEntry : MonoBehaviour
{
	public GameObject InterstellarLaunchMenu;
	/// <summary>
	/// The sector's own key of the system, since the sector looks systems up by that reference.
	/// </summary>
	public GalacticVector TargetSystemPos;

	private void OnClick()
	{
		InterstellarLaunchMenu.GetComponent<StarTravelMenu>().TargetSystemPos = TargetSystemPos;
		InterstellarLaunchMenu.SetActive(true);
	}
}
