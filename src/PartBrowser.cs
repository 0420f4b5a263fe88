/*
 * Singleton that builds the part browser menu. At start it hides both prefabs, sizes the
 * background sprites to the screen, and spawns one category header per Part.PartCategories value,
 * each parented to the one before and linked to its neighbours. It records the offset between its
 * start position and the closed target, which ClosedPosition adds back; PartBrowserToggler tweens
 * between OpenPosition and ClosedPosition. Update resizes its box collider every frame to half the
 * screen height.
 */
using UnityEngine;

public class PartBrowser : MonoBehaviour 
{
	public static PartBrowser instance;
	
	public GameObject ExpandArrow;
	public GameObject[] BackgroundSprites;
	public GameObject OpenMenuTarget;
	public GameObject ClosedMenuTarget;
	public GameObject PartHeaderPrefab;
	public GameObject PartEntryPrefab;
	
	Vector3 headerOffset;
	GameObject topHeader;
	Vector3 scrollOffset = Vector3.zero;
	
	void Awake()
	{
		// Set in Awake so Start methods elsewhere can already read it; headers and entries reach
		// PartEntryPrefab through it.
		instance = this;	
	}
	
	void Start () 
	{	
		PartHeaderPrefab.SetActive(false);
		PartEntryPrefab.SetActive(false);
		
		// Must be set before the sprite loop, which reads it through HeaderOffset.
		headerOffset = transform.position - ClosedMenuTarget.transform.position;
		
		foreach(GameObject refSprite in BackgroundSprites)
		{
			// Height is half the screen minus a quarter of the screen height times the header
			// offset's y.
			refSprite.transform.localScale = new Vector3(refSprite.transform.localScale.x,
                                                         Screen.height * .5f - ((float)Screen.height * HeaderOffset.y * 0.25f),
                                                        refSprite.transform.localScale.z);
		}
		
		int headerIndex = 0;
		GameObject previous = null;
		// One header per category in enum order; headerIndex times the collider height spaces them
		// out.
		foreach(var v in System.Enum.GetValues(typeof(Part.PartCategories)))
		{
			GameObject newEntry = (GameObject)Instantiate(PartHeaderPrefab);
			newEntry.GetComponent<PartBrowseCategoryHeader>().HeaderCategory = (Part.PartCategories)v;
			newEntry.SetActive(true);
			
			newEntry.transform.parent = transform;
			newEntry.transform.localScale = Vector3.one;
			newEntry.transform.localPosition = PartHeaderPrefab.transform.localPosition - transform.up * newEntry.GetComponent<BoxCollider>().size.y * headerIndex;
			
			newEntry.GetComponent<PartBrowseCategoryHeader>().LastHeader = previous;
			
			if(previous != null)
			{
                previous.GetComponent<PartBrowseCategoryHeader>().NextHeader = newEntry;
                newEntry.transform.parent = previous.transform;
			}
			else
				topHeader = newEntry;
			
			previous = newEntry;
			headerIndex++;
		}
	}
	
	void Update () 
	{		
        GetComponent<BoxCollider>().size = new Vector3(GetComponent<BoxCollider>().size.x, Screen.height * .5f, GetComponent<BoxCollider>().size.z);
        // The centre sits a quarter screen down, so the collider spans from this object's origin
        // down half the screen.
        GetComponent<BoxCollider>().center = new Vector3(GetComponent<BoxCollider>().size.x * .5f, -Screen.height * .25f, 0f);
	}
	
	public Vector3 HeaderOffset { get { return headerOffset; } }
	
	public Vector3 OpenPosition { get { return OpenMenuTarget.transform.position; } }
	public Vector3 ClosedPosition { get { return ClosedMenuTarget.transform.position + headerOffset; } }
	
	public bool BrowserOpen { get { return GetComponent<PartBrowserToggler>().BrowserOpen; } }
}
