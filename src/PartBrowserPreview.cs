/*
 * A part entry in the browser: at start it labels itself with the part's name and spawns a copy of
 * the part under PreviewPivot on the StarMapUI layer, rotated and shrunk to fit. Update pushes the
 * entry below its parent's background while they overlap, as category headers do.
 */
using UnityEngine;

public class PartBrowserPreview : MonoBehaviour 
{
	public GameObject EntryPrefab;
	public GameObject EntryBG;
	public GameObject EntryLabel;
	public GameObject PreviewPivot;
	public Shader PreviewShader;
	
	GameObject partPreview;
	
	void Start () 
	{	
		EntryLabel.GetComponent<UILabel>().text = EntryPrefab.GetComponent<Part>().info.name;
		
		partPreview = (GameObject)Instantiate(EntryPrefab);
		partPreview.transform.parent = PreviewPivot.transform;
		partPreview.transform.localPosition = Vector3.zero;
		SL_Utility.SetLayerRecursively(partPreview, "StarMapUI");
		
		partPreview.transform.Rotate(transform.forward, -90f);
		
		float partBounds = partPreview.GetComponent<Part>().GetBounds();
		float requestedSizeBounds = 0.15f;
		
		// Only larger parts shrink; a bound of 0.3 scales by 0.15 / 0.3 = 0.5, while smaller parts
		// keep their size.
		if(requestedSizeBounds < partBounds)
		{
			partPreview.transform.localScale *= requestedSizeBounds / partBounds;
		}
	}
	
	void Update () 
	{		
		if(transform.parent.GetComponent<PartBrowseCategoryHeader>() != null)
		{
			if(Mathf.Abs(transform.localPosition.y) < transform.parent.FindChild("BG").localScale.y)
			{
				transform.localPosition -= new Vector3(-1f, transform.parent.FindChild("BG").localScale.y * .5f + 2f, 0f);
			}
		}
		else if(transform.parent.GetComponent<PartBrowseCategoryHeader>() == null)
		{
			if(Mathf.Abs(transform.localPosition.y) < EntryBG.transform.localScale.y)
			{
				transform.localPosition -= new Vector3(0f, EntryBG.transform.localScale.y + 1f, 0f);
			}
		}
	}
	
	public GameObject PartPreview { get{ return partPreview; } }
}
