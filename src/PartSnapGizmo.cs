/*
 * A marker attached to each snap point that is visible only in construction mode while its point
 * has no partner. When its part is being dragged and not already snapping, each frame it
 * sphere-casts from the camera through itself. It looks for free gizmos on other parts that face
 * the opposite way. On a match it sets up the part's ConstructPartSnapping with that gizmo as the
 * target and switches the part from dragging to snapping. SnapLockout stops a snap the part just
 * broke away from being reused for SnapDelay seconds.
 */
using UnityEngine;

public class PartSnapGizmo : MonoBehaviour
{
    public const float SnapDelay = 0.5f;
    public PartSnap SnapPoint;
    public GameObject SnapModel;
    private PartSnap lastSnap;
    private float lastSnapDelay;

    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        if (ConstructShip.instance.enabled)
        {
            
            // The countdown stops once it goes below zero; the lockout ends as soon as the value
            // reaches zero or less.
            if (lastSnapDelay >= 0f)
            {
                lastSnapDelay -= Time.deltaTime;
            }
            if (SnapPoint.Partner == null)
            {
                SnapModel.renderer.enabled = true;
                if (SnapPoint.SnapGameObject.GetComponent<ConstructPartDragging>().enabled && !SnapPoint.SnapGameObject.GetComponent<ConstructPartSnapping>().enabled)
                {
                    // The ray runs from the camera through this gizmo, and the sphere uses this
                    // gizmo's collider radius. It hits anything within that radius along the whole
                    // line of sight, including gizmos behind this one.
                    Ray ray = new Ray(Camera.main.transform.position, transform.position-Camera.main.transform.position);
                    Vector3 cameraDirection = Camera.main.transform.position - transform.position;
                    float radius = this.GetComponent<SphereCollider>().radius;
                    RaycastHit[] hits = Physics.SphereCastAll(ray, radius);
                    foreach (RaycastHit rHit in hits)
                    {
                        if (rHit.transform.GetComponent<PartSnapGizmo>() != null &&
                            rHit.transform.GetComponent<PartSnapGizmo>().SnapPoint.Partner == null)
                        {
                            // Only the snap that was just left is held back until the delay runs
                            // out; any other free snap is accepted at once.
                            if (rHit.transform.GetComponent<PartSnapGizmo>().SnapPoint != lastSnap ||
                                lastSnapDelay <= 0f)
                            {
                                // Gizmos on the part's own body are skipped, and ValidPartner
                                // requires opposite facing.
                                if (rHit.transform.GetComponent<PartSnapGizmo>().SnapPoint.SnapGameObject != SnapPoint.SnapGameObject &&
                                rHit.transform.GetComponent<PartSnapGizmo>().SnapPoint.ValidPartner(SnapPoint))
                                {
                                    // Later qualifying hits overwrite earlier ones, so the last
                                    // valid hit in the returned array becomes the target.
                                    SnapPoint.SnapGameObject.GetComponent<ConstructPartSnapping>().TargetSnap = rHit.transform.gameObject;
                                    SnapPoint.SnapGameObject.GetComponent<ConstructPartSnapping>().DraggedSnap = this.gameObject;
                                    SnapPoint.SnapGameObject.GetComponent<ConstructPartDragging>().enabled = false;
                                    SnapPoint.SnapGameObject.GetComponent<ConstructPartSnapping>().enabled = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                SnapModel.renderer.enabled = false;
            }
        }
        else
        {
            SnapModel.renderer.enabled = false;
        }
    }

    /// <summary>
    /// Called on break-away; it stores the snap that was left and restarts the delay.
    /// </summary>
    public void SnapLockout(PartSnap lastSnap)
    {
        this.lastSnap = lastSnap;
        lastSnapDelay = SnapDelay;
    }
}
