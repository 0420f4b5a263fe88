/*
 * Picks a random integer seed on click, shows it in the input field and passes it to the preview
 * editor so it regenerates.
 */
using UnityEngine;

public class GalaxyRandomizer : MonoBehaviour 
{
	public GameObject SeedInputField;

	void OnClick()
	{
		string newSeed = Random.Range(int.MinValue, int.MaxValue).ToString();

		SeedInputField.GetComponent<UIInput>().text = newSeed;
		
		GameObject.Find("GalaxyPreview").GetComponent<GalaxyEditor>().SetSeed(newSeed);
	}
}
