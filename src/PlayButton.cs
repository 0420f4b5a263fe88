/*
 * On click, destroys the existing SL_Settings object and loads the galaxy generation scene.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour 
{
	void OnClick()
	{
		Destroy (GameObject.Find("SL_Settings"));
		Application.LoadLevel("GalaxyGeneration");
	}
}
