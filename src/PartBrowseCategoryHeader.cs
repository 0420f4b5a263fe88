/*
 * One category header in the part browser's vertical chain, where each header is parented to the
 * one above. Clicking expands by spawning part entries, each a child of the one before, and moves
 * the next header under the last entry so everything below shifts down. Collapsing walks that
 * chain, reattaches the next header to this one and destroys the entries. Update keeps each header
 * aligned horizontally with the one above and pushes it below its parent's background while they
 * overlap.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartBrowseCategoryHeader : MonoBehaviour 
{
	public Part.PartCategories HeaderCategory;
	public GameObject HeaderLabel;
	public GameObject HeaderExpandArrow;
	
	GameObject lastHeader;
	GameObject nextHeader;
	bool expanded;
	
	void Start () 
	{	
		HeaderLabel.GetComponent<UILabel>().text = HeaderCategory.ToString();
	}
	
	void Update () 
	{		
		// The top header has no LastHeader and keeps its own position.
		if(LastHeader != null)
		{
			transform.position = new Vector3(lastHeader.transform.position.x, transform.position.y, transform.position.z);
			
			if(transform.parent.GetComponent<PartBrowseCategoryHeader>() != null)
			{
				// Under another header: while within that header's background height, drop by half
				// that height plus 1.
				if(Mathf.Abs(transform.localPosition.y) < transform.parent.FindChild("BG").localScale.y)
				{
					transform.localPosition -= new Vector3(0f, transform.parent.FindChild("BG").localScale.y * .5f + 1f, 0f);
				}
			}
			else if(transform.parent.GetComponent<PartBrowseCategoryHeader>() == null)
			{
				// Under a part entry: compare against the parent's background height less this
				// header's own.
				if(Mathf.Abs(transform.localPosition.y) < transform.parent.FindChild("BG").localScale.y - transform.FindChild("BG").localScale.y)
				{
					transform.localPosition -= new Vector3(0f, transform.parent.FindChild("BG").localScale.y - transform.FindChild("BG").localScale.y + 1f, 0f);
				}
			}
		}
	}
	
	void OnClick()
	{
		expanded = !expanded;
		
		if(expanded)
		{
			HeaderExpandArrow.transform.Rotate(transform.forward, -90f);
			
			GameObject previous = null;
			foreach(Part part in PartLoader.instance.GetParts(HeaderCategory))
			{
				GameObject newEntry = (GameObject)Instantiate(PartBrowser.instance.PartEntryPrefab);
				
				// The first entry hangs off this header and each later one off the previous entry,
				// so their offsets cascade down.
				if(previous == null)
					newEntry.transform.parent = transform;
				else
					newEntry.transform.parent = previous.transform;
				newEntry.GetComponent<PartBrowserPreview>().EntryPrefab = part.gameObject;
				newEntry.transform.localScale = Vector3.one;
				newEntry.transform.localPosition = new Vector3(0f, 0f, 0f);
				
				previous = newEntry;
                newEntry.SetActive(true);
			}
			
			// The next header moves below the last entry only when this category spawned parts.
			if(previous != null && nextHeader != null)
				nextHeader.transform.parent = previous.transform;
		}
		else 
		{
			HeaderExpandArrow.transform.Rotate(transform.forward, 90f);
			
			List<GameObject> entriesForDestr = new List<GameObject>();
			// Walks the chain of entries from the first child down by name, collecting each one; a
			// category without parts has none.
			Transform firstEntry = transform.FindChild("PartEntry(Clone)");
			GameObject temp = firstEntry != null ? firstEntry.gameObject : null;
			
			while(temp != null)
			{
				entriesForDestr.Add(temp);
				
				Transform nextEntry = temp.transform.FindChild("PartEntry(Clone)");
				if(nextEntry != null)
					temp = nextEntry.gameObject;
				else
					temp = null;
			}
			
			if(0 < entriesForDestr.Count)
			{
				// On expand the next header was placed under the last entry; bring it back to this
				// header before the entries, and with them their children, are destroyed.
				Transform tempCatHead = entriesForDestr[entriesForDestr.Count-1].transform.FindChild("CategoryHeader(Clone)");
				if(tempCatHead != null) 
				{
					tempCatHead.parent = transform;
					tempCatHead.localPosition = Vector3.zero;
				}
				
				foreach(GameObject gO in entriesForDestr) {
					Destroy(gO);
				}
			}
		}
	}
	
	public GameObject LastHeader {
		get { return lastHeader; }
		set { lastHeader = value; }
	}
	
	public GameObject NextHeader {
		get { return nextHeader; }
		set { nextHeader = value; }
	}
}
