/*
 * Sets up the designer with three part gizmos linked as back, middle and front, each holding its
 * default part, and checks ship validity through the tagged gizmo.
 */
using UnityEngine;

public class ShipDesigner : MonoBehaviour {

    public GameObject partGizmoObj;
    public GameObject defaultFront;
    public GameObject defaultMiddle;
    public GameObject defaultBack;
    public float newPopulationSize;

	// Use this for initialization
	void Start () {
        newPopulationSize = 1f;
        // All three spawn at the designer's pose and become its children; only front and back are
        // then shuffled, in opposite directions, while middle stays in place.
        PartGizmo front = ((GameObject)Instantiate(partGizmoObj,transform.position,transform.rotation)).GetComponent<PartGizmo>();
        PartGizmo back = ((GameObject)Instantiate(partGizmoObj,transform.position,transform.rotation)).GetComponent<PartGizmo>(); 
        PartGizmo middle = ((GameObject)Instantiate(partGizmoObj,transform.position,transform.rotation)).GetComponent<PartGizmo>();

        back.gameObject.transform.parent = this.transform;
        middle.gameObject.transform.parent = this.transform;
        front.gameObject.transform.parent = this.transform;

        front.shuffle(-transform.right, 2f);
        back.shuffle(transform.right, 2f);

        // Linked as a chain back, middle, front; GetAllParts walks these links.
        back.rightGizmo = middle;
        middle.leftGizmo = back;
        middle.rightGizmo = front;
        front.leftGizmo = middle;

        back.currPart = defaultBack.GetComponent<Part>();
        middle.currPart = defaultMiddle.GetComponent<Part>();
        front.currPart = defaultFront.GetComponent<Part>();
	}

    public bool ValidShip() {
        // Delegates to the object that FindWithTag returns for the PartGizmo tag; the call throws
        // if no such object exists.
        return GameObject.FindWithTag("PartGizmo").GetComponent<PartGizmo>().ValidShip();
    }
}
