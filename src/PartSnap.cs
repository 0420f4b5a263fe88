/*
 * A snap point on a part model, wrapping a child transform whose forward axis is the direction it
 * faces. Two points may pair only when they face opposite ways. Snap sets the link on both sides
 * and Detatch clears both sides, so the partnership stays mutual.
 */
using System;
using UnityEngine;

[Serializable]
public class PartSnap
{
    private Transform snapTransform;
    private PartSnap snapPartner = null;

    public PartSnap(Transform snapTransform)
    {
        this.snapTransform = snapTransform;
    }

    public bool ValidPartner(PartSnap possiblePartner)
    {
        // The dot product of two unit normals is -1 when they point exactly opposite, for example
        // (0,0,1) and (0,0,-1). Approximately only tolerates tiny float error.
        if (Mathf.Approximately(Vector3.Dot(this.Normal, possiblePartner.Normal),-1f))
        {
            return true;
        }
        return false;
    }

    public void Snap(PartSnap newPartner)
    {
        snapPartner = newPartner;
        // Sets the back link so each point names the other as its partner.
        snapPartner.snapPartner = this;
    }

    public void Detatch()
    {
        if (snapPartner != null)
        {
            snapPartner.snapPartner = null;
            snapPartner = null;
        }
    }

    public Transform SnapTransform
    {
        get { return snapTransform; }
    }

    public GameObject SnapGameObject
    {
        // This assumes the snap transform sits two levels below the part root, such as
        // part/model/Front.
        get { return SnapTransform.parent.parent.gameObject; }
    }

    public Vector3 Normal
    {
        get { return snapTransform.forward; }
    }

    public bool Exposed
    {
        get 
        { 
            return snapPartner == null; 
        }
    }

    public PartSnap Partner
    {
        get { return snapPartner; }
    }
    public Vector3 Offset
    {
        // This is the vector from the snap point to the part origin; adding it to a target
        // position moves the part so this point lands there.
        get { return SnapGameObject.transform.position - snapTransform.position; }
    }
}
