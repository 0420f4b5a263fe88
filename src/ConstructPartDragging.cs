using UnityEngine;

/// <summary>
/// A part following the mouse. Released without a snap it is dropped; PartSnapGizmo hands it to
/// ConstructPartSnapping when a free opposite snap lies under one of its snaps.
/// </summary>
public class ConstructPartDragging : MonoBehaviour
{
	private float dragDistance;

	/// <summary>
	/// True when a ship part other than the given one is being dragged or snapped.
	/// </summary>
	public static bool AnyPartMoving(Part except)
	{
		foreach (Part part in Ship.instance.parts)
		{
			if (part != except && (part.GetComponent<ConstructPartDragging>().enabled || part.GetComponent<ConstructPartSnapping>().enabled))
			{
				return true;
			}
		}
		return false;
	}

	private void OnEnable()
	{
		dragDistance = Vector3.Distance(Camera.main.transform.position, transform.position);
	}

	private void Update()
	{
		transform.position = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(dragDistance);

		if (cInput.GetKeyUp("ConstructDragPart"))
		{
			this.enabled = false;
			GetComponent<ConstructPartDropped>().enabled = true;
		}
	}
}
