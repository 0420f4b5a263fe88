/*
 * Drives one button of a part's context menu, acting on the PartGizmo found on this object's
 * grandparent. The button starts hidden and unclickable, and each frame it hides itself again
 * while its action has nothing to act on. A mouse release while the cursor is over it either swaps
 * the selection left or right or removes the gizmo, then plays its sound.
 */
using UnityEngine;

public class ContextOptions : MonoBehaviour {
	bool mouseInside = false;

	public enum ContextButton
	{
		Right,
		Left,
		Trash
	};

	public ContextButton buttonType;

	void Awake()
	{
		//don't draw the button
		gameObject.renderer.enabled = false;
		gameObject.collider.enabled = false;
	}

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Needs a PartGizmo on transform.parent.parent. Because &amp;&amp; binds tighter than ||, each
	/// button type is tested only against its own condition. Trash hides when fewer than 3 gizmos
	/// remain. This only ever disables; nothing here turns the button back on.
	/// </summary>
	void Update () {
		//disabling buttons that have nothing to act on
		if(buttonType == ContextButton.Left &&
		   transform.parent.parent.GetComponent<PartGizmo>().leftGizmo == null ||
		   buttonType == ContextButton.Right &&
		   transform.parent.parent.GetComponent<PartGizmo>().rightGizmo == null ||
		   buttonType == ContextButton.Trash &&
		   transform.parent.parent.GetComponent<PartGizmo>().GetTotalGizmos() < 3)
		{
			gameObject.renderer.enabled = false;
			gameObject.collider.enabled = false;
		}

		// GetMouseButtonUp is true only on the frame the left button is released, so one click
		// triggers one action.
		if(mouseInside && Input.GetMouseButtonUp(0)) 
		{
			if(buttonType == ContextButton.Right)
			{
				transform.parent.parent.GetComponent<PartGizmo>().Swap(Vector3.right);
			}
			else if(buttonType == ContextButton.Left)
			{
				transform.parent.parent.GetComponent<PartGizmo>().Swap(Vector3.left);
			}
			else
			{
				// PlayClipAtPoint plays from a temporary source at this position, separate from
				// this object's own AudioSource.
				AudioSource.PlayClipAtPoint(audio.clip, this.transform.position);
				transform.parent.parent.GetComponent<PartGizmo>().RemoveGizmo();
			}
			
			audio.Play();
		}
	}

	void OnMouseEnter() {
		mouseInside = true;
	}

	void OnMouseExit() {
		mouseInside = false;
	}
}
