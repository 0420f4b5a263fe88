/*
 * Opens the store page held in storeURL through Application.OpenURL whenever this object receives
 * OnClick.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour {
	string storeURL = "http://www.desura.com/games/sublight";

	void OnClick()
	{
		Application.OpenURL(storeURL);
	}
}
