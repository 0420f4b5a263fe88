/*
 * Click spawns a copy of the entry's part under the ship at its origin and rotation, adds it to
 * the ship's part list, builds its snap points and switches it into the dragging state.
 */
using UnityEngine;

public class PartBrowserPreviewButton : MonoBehaviour 
{
	public GameObject PartEntry;
	
	void Start () 
	{	
	}
	
	void Update () 
	{		
	}
	
	void OnClick()
	{
		GameObject newPart = (GameObject)Instantiate(PartEntry.GetComponent<PartBrowserPreview>().EntryPrefab);
		newPart.transform.parent = Ship.instance.transform;
		newPart.transform.localPosition = Vector3.zero;
		newPart.transform.rotation = Ship.instance.transform.rotation;
		
		Ship.instance.parts.Add(newPart.GetComponent<Part>());
		newPart.GetComponent<Part>().BuildPartSnapPoints();
		newPart.GetComponent<ConstructPartIdle>().enabled = true;
        newPart.GetComponent<ConstructPartIdle>().enabled = false;
        newPart.GetComponent<ConstructPartDragging>().enabled = true;
	}
}
