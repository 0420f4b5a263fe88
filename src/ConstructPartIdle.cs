using UnityEngine;

/// <summary>
/// A part resting on the ship in construction mode. The drag action on it picks it up; while
/// another ship part is dragged, a part with a free snap offers it.
/// </summary>
public class ConstructPartIdle : MonoBehaviour
{
	private void Update()
	{
		Part part = GetComponent<Part>();
		if (cInput.GetKeyDown("ConstructDragPart") && part.MousedOver)
		{
			part.Detatch();
			this.enabled = false;
			GetComponent<ConstructPartDragging>().enabled = true;
		}
		else if (ConstructPartDragging.AnyPartMoving(part) && part.Exposed)
		{
			this.enabled = false;
			GetComponent<ConstructPartExposed>().enabled = true;
		}
	}
}
