/*
 * Drives the ship designer's row of part slots, where each PartGizmo is one slot and the slots
 * form a doubly linked chain through leftGizmo and rightGizmo. A Main slot shows a scaled,
 * non-physical copy of its chosen part. Update rebuilds that copy whenever currPart's name
 * changes, and flags the slot invalid when a linked neighbour needs a snap point the part lacks.
 * Up, Down and Plus buttons sit under a Main slot and find it by walking up the transform parents:
 * Up and Down step its currPart through the PartLoader, and Plus clones it to insert a new slot.
 * Moves are tweened with iTween.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartGizmo : MonoBehaviour
{
	/// <summary>
	/// Main is the slot itself; Up, Down and Plus are child buttons that act on the nearest Main
	/// ancestor.
	/// </summary>
	public enum PartGizmoTypes {Main, Up, Down, Plus};

	//local constants
	private static float GizmoSeperation = 2.25f;
	/// <summary>
	/// Largest height a preview may have; a preview whose GetBounds is larger is scaled down to
	/// this.
	/// </summary>
	private static float MaxPartGizmoSize = 1.5f;
	/// <summary>
	/// Upper limit on slot count checked before Plus inserts: with 7 slots one more may be added,
	/// with 8 none.
	/// </summary>
	private static float MaxShipSize = 8;

	//global variables
	public PartGizmoTypes partGizmo;
	/// <summary>
	/// Part chosen for this slot; only its info.name is compared and passed to the PartLoader.
	/// </summary>
	public Part currPart;
	/// <summary>
	/// Instantiated preview child for currPart; Update replaces it when the two names differ.
	/// </summary>
	public Part currLoadedPart;
	public PartGizmo leftGizmo;
	public PartGizmo rightGizmo;
	/// <summary>
	/// Set on every Update of a Main slot and read by ValidShip.
	/// </summary>
	public bool invalidPart;

	//start
	void Start()
	{
		// Plus clears currPart on its clone, so a new slot starts here with the designer's default
		// middle part.
		if(currPart == null)
		{
			currPart = GameObject.Find("ShipDesigner").GetComponent<ShipDesigner>().defaultMiddle.GetComponent<Part>();
		}

		// Only parts marked Preview keep the Up and Down buttons; for any other part both are
		// hidden and made unclickable.
		if(currPart != null && !currPart.Preview)
		{
			transform.FindChild("PartGizmoUp").GetComponent<MeshRenderer>().enabled = false;
			transform.FindChild("PartGizmoUp").collider.enabled = false;
			transform.FindChild("PartGizmoDown").GetComponent<MeshRenderer>().enabled = false;
			transform.FindChild("PartGizmoDown").collider.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if(partGizmo == PartGizmoTypes.Main)
		{
			// The preview's hitbox collider is switched off each frame so it takes no collisions
			// or mouse events.
			if(currLoadedPart != null)
			{
				(currLoadedPart.transform.FindChild("hitbox")).collider.enabled = false;
			}

			// Plus inserts to the left of this slot and rewires leftGizmo, so it is shown only
			// when a left neighbour exists.
			if(leftGizmo == null)
			{
				transform.FindChild("PartGizmoPlus").GetComponent<MeshRenderer>().enabled = false;
				transform.FindChild("PartGizmoPlus").collider.enabled = false;
			}
			else
			{
				transform.FindChild("PartGizmoPlus").GetComponent<MeshRenderer>().enabled = true;
				transform.FindChild("PartGizmoPlus").collider.enabled = true;
			}

			//Regenerate part if currLoadedPart is null or if currPart was changed
			if(currLoadedPart == null || currPart.info.name != currLoadedPart.info.name)
			{
				if(currLoadedPart != null)
				{
					Destroy(currLoadedPart.gameObject);
				}

				// Copies the loader's template at this gizmo's pose, makes it kinematic so physics
				// leaves it still, turns it 90° about x, and parents it here at unit scale before
				// measuring it.
				currLoadedPart = ((GameObject)Instantiate(GameObject.Find("SL_DataLoader").GetComponent<PartLoader>().GetPart(currPart.info.name).gameObject, transform.position, transform.rotation)).GetComponent<Part>();
				currLoadedPart.rigidbody.isKinematic = true;
				currLoadedPart.transform.Rotate(Vector3.right, 90);

				currLoadedPart.transform.parent = transform;
				currLoadedPart.transform.localScale = Vector3.one;

				float yBounds = currLoadedPart.GetBounds();

				// Scales down only: with yBounds 3 the scale becomes 1.5 / 3 = 0.5, so the preview
				// is 1.5 tall; smaller parts keep scale one.
				if(MaxPartGizmoSize < yBounds)
				{
					currLoadedPart.transform.localScale = Vector3.one * (MaxPartGizmoSize / yBounds);
				}
			}

			// A zero snap position counts as the part lacking that point; a left neighbour needs a
			// Back point and a right neighbour a Front point, else the X marker shows and the slot
			// is invalid.
			if((leftGizmo != null && currLoadedPart.GetComponent<Part>().GetSnapPosition(Part.SnapPoints.Back) == Vector3.zero) || (rightGizmo != null && currLoadedPart.GetComponent<Part>().GetSnapPosition(Part.SnapPoints.Front) == Vector3.zero))
			{
				transform.FindChild("PartGizmoX").GetComponent<MeshRenderer>().enabled = true;
				invalidPart = true;
			}
			else
			{
				transform.FindChild("PartGizmoX").GetComponent<MeshRenderer>().enabled = false;
				invalidPart = false;
			}
		}
	}

	//if mouse goes over part
	void OnMouseOver()
	{
		if(partGizmo == PartGizmoTypes.Main)
		{
			// Hovering a slot shows its chosen part in the info panel.
			GameObject.Find("ShipDesigner").GetComponent<ShipDesignerControls>().PartInfoContext.GetComponent<PartInfoController>().DisplayPart(currPart);
		}
	}

	//if mouse holds on part
	void OnMouseDrag()
	{
		if(partGizmo == PartGizmoTypes.Main)
		{
			// Context options stay visible while the button is held and are hidden again in
			// OnMouseUp.
			foreach(Transform option in transform.FindChild("ContextOptions"))
			{
				option.renderer.enabled = true;
				option.collider.enabled = true;
			}
		}
	}

	//if mouse releases button over part
	void OnMouseUp()
	{
		if(partGizmo == PartGizmoTypes.Main)
		{
			foreach(Transform option in transform.FindChild("ContextOptions"))
			{
				option.renderer.enabled = false;
				option.collider.enabled = false;
			}
		}

		else if(partGizmo == PartGizmoTypes.Up)
		{
			this.audio.Play();
			// Only currPart changes here; the main slot's next Update sees the new name and
			// rebuilds its preview.
			GetMainPartGizmo().currPart = GameObject.Find("SL_DataLoader").GetComponent<PartLoader>().GetNextPart(GetMainPartGizmo().currPart.info.name);
		}

		else if(partGizmo == PartGizmoTypes.Down)
		{
			this.audio.Play();
			// Same as Up, but steps backwards through the loader's parts.
			GetMainPartGizmo().currPart = GameObject.Find("SL_DataLoader").GetComponent<PartLoader>().GetPreviousPart(GetMainPartGizmo().currPart.info.name);
		}

		//Add
		else if(partGizmo == PartGizmoTypes.Plus)
		{
			//if new ship size <= MaxShipSize
			if(GetMainPartGizmo().GetTotalGizmos() < MaxShipSize)
			{
				// The clone of the main slot is placed at this Plus button's position, aligned
				// with the ship designer and parented to it.
				this.audio.Play();
				//create new gizmo
				PartGizmo newGizmo = ((GameObject)Instantiate(GetMainPartGizmo().gameObject, transform.position, GetShipDesigner().gameObject.transform.rotation)).GetComponent<PartGizmo>();
				newGizmo.gameObject.transform.parent = GetShipDesigner().gameObject.transform;
				// The preview that came with the copy is destroyed and both part fields are
				// cleared, so the clone's Start loads the default part and its first Update builds
				// a fresh preview.
				Destroy(newGizmo.currLoadedPart.gameObject);
				newGizmo.currLoadedPart = null;
				newGizmo.currPart = null;

				// The old left neighbour is cut from the main slot before it shuffles, so only it
				// and the slots ahead of it in the move direction slide; this step relies on Plus
				// being enabled only when leftGizmo exists.
				GetMainPartGizmo().leftGizmo.rightGizmo = null;
				GetMainPartGizmo().leftGizmo.shuffle(GetShipDesigner().gameObject.transform.right);

				PartGizmo leftGizmo = GetMainPartGizmo().leftGizmo;
				// The main slot likewise loses its left link before moving the opposite way, so
				// the two halves part and leave room for the new slot.
				GetMainPartGizmo().leftGizmo = null;
				GetMainPartGizmo().shuffle(-GetShipDesigner().gameObject.transform.right);
				
				// These four links give the order old left, new, main, so the new slot sits
				// immediately left of the main slot.
				GetMainPartGizmo().leftGizmo = newGizmo;
				newGizmo.rightGizmo = GetMainPartGizmo();
				newGizmo.leftGizmo = leftGizmo;
				leftGizmo.rightGizmo = newGizmo;
			}
			//max size has been reached
			else
			{
				// At MaxShipSize slots nothing is added; the main slot's audio plays instead of
				// this button's.
				GetMainPartGizmo().audio.Play();
			}
		}
	}

	public void shuffle(Vector3 direction)
	{
		// Defaults to one separation in expand mode.
		shuffle(direction, 1f, false);
	}

	public void shuffle(Vector3 direction, float scalar, bool shrink = false)
	{
		// Tweens this slot in local space by direction × 2.25 × scalar over half a second, then
		// decides which linked neighbours move with it.
		iTween.MoveTo(this.gameObject, iTween.Hash("isLocal", true,
		                                           "position", this.transform.localPosition + direction * GizmoSeperation * scalar, 
		                                           "easetype", iTween.EaseType.easeOutBack,
		                                           "time", 0.5f));

		//shrink array
		if(shrink)
		{
			//shuffles in direction then back out
			if(leftGizmo != null && Vector3.Dot(direction, this.transform.localPosition - leftGizmo.transform.localPosition) > 0)
			{
				// Shrink mode follows neighbours lying behind the move, where direction has a
				// positive dot with this minus neighbour, pulling the chain after it into a gap.
				leftGizmo.shuffle(direction, scalar, shrink);
			}

			//shuffles in direction then back out
			if(rightGizmo != null && Vector3.Dot(direction, this.transform.localPosition - rightGizmo.transform.localPosition) > 0)
			{
				rightGizmo.shuffle(direction, scalar, shrink);
			}
		}
		//expand array
		else
		{
			//shuffles in direction then back out
			if(leftGizmo != null && Vector3.Dot(direction, this.transform.localPosition - leftGizmo.transform.localPosition) < 0)
			{
				// Expand mode follows neighbours lying ahead of the move (negative dot), pushing
				// the chain outward. Each recursive call repeats the test from its own slot, so
				// the slot it came from, being behind, is not moved twice.
				leftGizmo.shuffle(direction, scalar, shrink);
			}

			//shuffles in direction then back out
			if(rightGizmo != null && Vector3.Dot(direction, this.transform.localPosition - rightGizmo.transform.localPosition) < 0)
			{
				rightGizmo.shuffle(direction, scalar, shrink);
			}
		}
	}

	/// <summary>
	/// Exchanges this slot with its left neighbour when direction equals Vector3.left and with its
	/// right one otherwise; that neighbour must exist. For L2–L–this–R a left swap tweens the two
	/// positions and relinks to L2–this–L–R.
	/// </summary>
	public void Swap(Vector3 direction)
	{
		var tempPosition = this.transform.localPosition;
		var tempLeftGizmo = this.leftGizmo;
		var tempRightGizmo = this.rightGizmo;

		//Swap with left gizmo
		if(direction == Vector3.left)
		{
			iTween.MoveTo(this.gameObject, iTween.Hash("isLocal", true,
			                                           "position", this.leftGizmo.transform.localPosition,
			                                           "easetype", iTween.EaseType.easeOutBack,
			                                           "time", 0.5f));
			iTween.MoveTo(this.leftGizmo.gameObject, iTween.Hash("isLocal", true,
			                                                     "position", tempPosition,
			                                                     "easetype", iTween.EaseType.easeOutBack,
			                                                     "time", 0.5f));

			// Order matters: leftGizmo must move on to L2 before the old left neighbour takes over
			// this slot's right link.
			leftGizmo = leftGizmo.leftGizmo;

			tempLeftGizmo.rightGizmo = rightGizmo;

			rightGizmo = tempLeftGizmo;
			tempLeftGizmo.leftGizmo = this;

			if(leftGizmo != null)
			{
				leftGizmo.rightGizmo = this;
			}

			// rightGizmo is now the old left neighbour, so the slot to its right must point its
			// left link back at it.
			if(rightGizmo != null && rightGizmo.rightGizmo != null)
			{
				rightGizmo.rightGizmo.leftGizmo = rightGizmo;
			}
		}
		//Swap with right gizmo
		else
		{
			iTween.MoveTo(this.gameObject, iTween.Hash("isLocal", true,
			                                           "position", this.rightGizmo.transform.localPosition,
			                                           "easetype", iTween.EaseType.easeOutBack,
			                                           "time", 0.5f));
			iTween.MoveTo(this.rightGizmo.gameObject, iTween.Hash("isLocal", true,
			                                                     "position", tempPosition,
			                                                     "easetype", iTween.EaseType.easeOutBack,
			                                                     "time", 0.5f));

			rightGizmo = rightGizmo.rightGizmo;

			tempRightGizmo.leftGizmo = leftGizmo;

			leftGizmo = tempRightGizmo;
			tempRightGizmo.rightGizmo = this;

			if(rightGizmo != null)
			{
				rightGizmo.leftGizmo = this;
			}
			
			if(leftGizmo != null && leftGizmo.leftGizmo != null)
			{
				// Mirror of the left case: the old right neighbour is now leftGizmo, and the slot
				// before it must point its right link at it.
				leftGizmo.leftGizmo.rightGizmo = leftGizmo;
			}
		}
	}

	/// <summary>
	/// GetTotalGizmos counts the slots, so &gt; 2 keeps at least two slots.
	/// Each neighbour is detached before its shuffle so the pull stops at the gap, then the
	/// neighbours are joined across it.
	/// </summary>
	public void RemoveGizmo()
	{
		if(GetTotalGizmos() > 2) //must have at least one part gizmo
		{
			if(leftGizmo != null)
			{
				leftGizmo.GetComponent<PartGizmo>().rightGizmo = null;
				leftGizmo.GetComponent<PartGizmo>().shuffle(-GetShipDesigner().gameObject.transform.right, 1, true);
				leftGizmo.GetComponent<PartGizmo>().rightGizmo = rightGizmo;
			}

			if(rightGizmo != null)
			{
				rightGizmo.GetComponent<PartGizmo>().leftGizmo = null;
				rightGizmo.GetComponent<PartGizmo>().shuffle(GetShipDesigner().gameObject.transform.right, 1, true);
				rightGizmo.GetComponent<PartGizmo>().leftGizmo = leftGizmo;
			}

			// Destroy takes effect at the end of the frame, after the neighbours have already been
			// joined.
			Destroy(this.gameObject);
		}
	}

	//How many objects are in the array
	public int GetTotalGizmos()
	{
		// Each direction counts this gizmo once, so the -1 removes the double count and the result
		// is the number of slots.
		int count = -1;
		// In a chain A–B–C seen from B, the right count is B and C (2) and the left count is B and
		// A (2), so −1 + 2 + 2 = 3.
		count += GetGizmoCount(Vector3.right);
		count += GetGizmoCount(Vector3.left);
		
		return count;
	}

	//recursive
	public int GetGizmoCount(Vector3 direction)
	{
		// Starts at one for this slot; a direction other than exactly right or left returns 1.
		int count = 1;

		//if a next one exists or not
		if(direction == Vector3.right && rightGizmo != null)
		{
			//adds more to the count before returning
			count += rightGizmo.GetGizmoCount(direction);
		}
		else if(direction == Vector3.left && leftGizmo != null)
		{
			//adds more to the count before returning
			count += leftGizmo.GetGizmoCount(direction);
		}

		return count;
	}

	//recursive
	public PartGizmo GetFirstGizmo()
	{
		// Follows left links to the end, so it finds the chain's first slot from any member.
		if(leftGizmo != null)
		{
			return leftGizmo.GetFirstGizmo();
		}

		return this;
	}

	//not recursive
	public List<PartGizmo> GetAllGizmos()
	{
		//create a new list
		List<PartGizmo> allGizmos = new List<PartGizmo>();
		
		//apply recursive function to list
		return GetFirstGizmo().GetAllGizmos(allGizmos);
	}

	//recursive
	public List<PartGizmo> GetAllGizmos(List<PartGizmo> gizmos)
	{
		//add self to the list being passed
		gizmos.Add(this);

		//if a next one exists or not
		if(rightGizmo != null)
		{
			//adds the rest of the list before returning
			return rightGizmo.GetComponent<PartGizmo>().GetAllGizmos(gizmos);
		}
		
		// Slots are appended in left-to-right link order into the one shared list, which the last
		// slot returns.
		return gizmos;
	}

	//not recursive
	public List<Part> GetAllParts()
	{
		//create a new list
		List<Part> allParts = new List<Part>();

		//apply recursive function to list
		List<PartGizmo> gizmos = GetAllGizmos();

		foreach(PartGizmo gizmo in gizmos)
		{
			// Slots without a loaded preview, such as a clone before its first Update, are
			// skipped, so the list can be shorter than the chain.
			if(gizmo.currLoadedPart != null)
			{
				allParts.Add(gizmo.currLoadedPart);
			}
		}

		return allParts;
	}

	/// <summary>
	/// Reads the flags set by each slot's last Update, so a part change shows up only after that
	/// slot updates; returns false if any slot is flagged.
	/// </summary>
	public bool ValidShip()
	{
		List<PartGizmo> gizmos = GetAllGizmos();

		foreach(PartGizmo gizmo in gizmos)
		{
			if(gizmo.invalidPart)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Walks up from this transform, itself included, to the first object whose name contains
	/// PartGizmoMain; a Main slot returns itself, and its buttons return it. Returns null when no
	/// object matches.
	/// </summary>
	public PartGizmo GetMainPartGizmo()
	{
		Transform parent = transform;

		while(parent != null && !(parent.name.Contains("PartGizmoMain")))
		{
			parent = parent.parent;
		}
		
		if(parent == null || (!(parent.name.Contains("PartGizmoMain"))))
		{
			return null;
		}
		
		return parent.gameObject.GetComponent<PartGizmo>();
	}

	/// <summary>
	/// Same upward name search for a ShipDesigner ancestor, returning null if there is none.
	/// </summary>
	public ShipDesigner GetShipDesigner()
	{
		Transform parent = transform;
		
		while(parent != null && !(parent.name.Contains("ShipDesigner")))
		{
			parent = parent.parent;
		}
		
		if(parent == null || (!(parent.name.Contains("ShipDesigner"))))
		{
			return null;
		}
		
		return parent.gameObject.GetComponent<ShipDesigner>();
	}
}
