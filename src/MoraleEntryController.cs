/*
 * Tints an entry's label background and bar foreground with BarColor once at start; later changes
 * to BarColor are not reapplied.
 */
using UnityEngine;

public class MoraleEntryController : MonoBehaviour 
{	
	public Color BarColor;
	public GameObject MoraleLabel;
	public GameObject LabelBG;
	public GameObject BarBG;
	public GameObject BarFG;
	
	void Start () 
	{	
		LabelBG.GetComponent<UISprite>().color = BarColor;
		BarFG.GetComponent<UISprite>().color = BarColor;
	}
	
	void Update () 
	{		
	}
}
