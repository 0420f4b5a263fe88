using UnityEngine;

/// <summary>
/// A part lying loose; ConstructShip removes it when construction mode ends unless it is picked up
/// again.
/// </summary>
public class ConstructPartDropped : MonoBehaviour
{
	private void Update()
	{
		if (cInput.GetKeyDown("ConstructDragPart") && GetComponent<Part>().MousedOver)
		{
			this.enabled = false;
			GetComponent<ConstructPartDragging>().enabled = true;
		}
	}
}
