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
        // Gizmos are created back, middle, front, but links and default parts are assigned
        // crosswise below, so the roles do not follow the variable names.
        PartGizmo back = ((GameObject)Instantiate(partGizmoObj,transform.position,transform.rotation)).GetComponent<PartGizmo>();
        PartGizmo middle = ((GameObject)Instantiate(partGizmoObj,transform.position,transform.rotation)).GetComponent<PartGizmo>(); 
        PartGizmo front = ((GameObject)Instantiate(partGizmoObj,transform.position,transform.rotation)).GetComponent<PartGizmo>();

        middle.gameObject.transform.parent = this.transform;
        front.gameObject.transform.parent = this.transform;
        back.gameObject.transform.parent = this.transform;

        // Offsets 2 units either way from the one left in place.
        back.shuffle(-transform.right, 2f);
        middle.shuffle(transform.right, 2f);

        // Linked as a chain middle, front, back; GetAllParts presumably walks these links.
        middle.rightGizmo = front;
        front.leftGizmo = middle;
        front.rightGizmo = back;
        back.leftGizmo = front;

        middle.currPart = defaultBack.GetComponent<Part>();
        front.currPart = defaultMiddle.GetComponent<Part>();
        back.currPart = defaultFront.GetComponent<Part>();
	}

    public bool ValidShip() {
        // Only the first gizmo found by tag is asked, so it must reach the rest via its links.
        return GameObject.FindWithTag("PartGizmo").GetComponent<PartGizmo>().ValidShip();
    }
}
