/*
 * Each enable runs one animation and then disables itself, so enabling again toggles back. When
 * closed it tweens to the open position with an expo ease, when open to the closed position with a
 * bounce, and rotates the arrow to match.
 */
using UnityEngine;

public class PartBrowserToggler : MonoBehaviour 
{
	bool browserOpen;
	
	void OnEnable()
	{	
		Vector3 targetPos = GetComponent<PartBrowser>().OpenPosition;
		float targetYRot = -90f;
		iTween.EaseType targetEaseType = iTween.EaseType.easeOutExpo;
		
		if(browserOpen) {
            targetPos = GetComponent<PartBrowser>().ClosedPosition;
			targetYRot = 90f;
			targetEaseType = iTween.EaseType.easeOutBounce;
        }

        iTween.MoveTo(gameObject, iTween.Hash("position", targetPos, "easetype", targetEaseType, "time", 1f));
		GetComponent<PartBrowser>().ExpandArrow.transform.Rotate(transform.forward, targetYRot);
		
		browserOpen = !browserOpen;
		
		enabled = false;
	}
	
	public bool BrowserOpen { get { return browserOpen; } }
}
