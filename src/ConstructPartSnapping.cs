/*
 * Holds a dragged part against a target snap point for as long as this component is enabled. On
 * enable it moves the part so that its dragged snap point sits on the target's point. Releasing
 * the drag key joins the two points and puts both parts into the idle state. Moving the mouse more
 * than BreakAwayRadius pixels from where snapping began puts the part back, returns it to dragging
 * and briefly stops re-snapping to the same target. TargetSnap and DraggedSnap must be set before
 * enabling, as PartSnapGizmo does.
 */
using UnityEngine;

public class ConstructPartSnapping : MonoBehaviour
{
    public const float BreakAwayRadius = 16f;
    public GameObject TargetSnap;
    public GameObject DraggedSnap;
    private Vector3 mouseEntryPos = Vector3.zero;
    private Vector3 orignalLocalPartPos = Vector3.zero;

    private void OnEnable()
    {
        mouseEntryPos = Input.mousePosition;
        orignalLocalPartPos = this.transform.localPosition;
        // Offset is the part origin minus the snap point, so adding it to the target's snap
        // position puts the dragged snap point on the target.
        this.transform.position = TargetSnap.GetComponent<PartSnapGizmo>().SnapPoint.SnapTransform.position + DraggedSnap.GetComponent<PartSnapGizmo>().SnapPoint.Offset;
    }

    private void Update()
    {
        if (cInput.GetKeyUp("ConstructDragPart"))
        {
            TargetSnap.GetComponent<PartSnapGizmo>().SnapPoint.Snap(DraggedSnap.GetComponent<PartSnapGizmo>().SnapPoint);
            // Once joined, the target part leaves the exposed state and goes idle along with the
            // dragged part.
            TargetSnap.GetComponent<PartSnapGizmo>().SnapPoint.SnapGameObject.GetComponent<ConstructPartExposed>().enabled = false;
            TargetSnap.GetComponent<PartSnapGizmo>().SnapPoint.SnapGameObject.GetComponent<ConstructPartIdle>().enabled = true;
            this.GetComponent<ConstructPartIdle>().enabled = true;
            this.enabled = false;
        }
        else if (BreakAwayRadius < Vector3.Distance(mouseEntryPos, Input.mousePosition))
        {
            // Restores the local position saved on enable, which undoes the jump to the snap
            // point.
            this.transform.localPosition = orignalLocalPartPos;
            this.GetComponent<ConstructPartDragging>().enabled = true;
            // The lockout stops the gizmo from snapping straight back to the target it just left.
            DraggedSnap.GetComponent<PartSnapGizmo>().SnapLockout(TargetSnap.GetComponent<PartSnapGizmo>().SnapPoint);
            this.enabled = false;
        }
    }
}
