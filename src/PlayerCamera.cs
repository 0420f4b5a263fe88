/*
 * Mouse-driven free camera. The Jump button moves it to a fixed offset from the object named
 * "Ship", aims it there and parents it so it follows. Holding Fire2 turns it with the mouse. Fire3
 * detaches it from the ship and pans it.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
    public float panScalar;
    public float lookScalar;
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetButton("Jump"))
        {
            // The offset (10,10,10) places the camera diagonally above the ship in world units.
            transform.position = GameObject.Find("Ship").transform.position + new Vector3(10, 10, 10);
            transform.LookAt(GameObject.Find("Ship").transform.position);
            transform.parent = GameObject.Find("Ship").transform;
        }
        float mouseX = Input.GetAxis("Mouse X") * lookScalar;
        float mouseY = Input.GetAxis("Mouse Y") * lookScalar;
        if (Input.GetButton("Fire2"))
        {
            // This yaws around world up at the camera's own position, so the camera turns in
            // place.
            transform.RotateAround(transform.position, Vector3.up, -mouseX);
            // Pitch is clamped so forward never passes straight up or down. A negative mouseY is
            // compared with the angle between forward and up, and a positive one with the angle to
            // down. If the request is larger, the camera turns only that far; with forward 5
            // degrees from up and mouseY -8, it turns by -5.
            if (mouseY < 0)
            {
                float angle = Mathf.Abs(Vector3.Angle(transform.forward, Vector3.up));
                if (Mathf.Abs(mouseY) < angle)
                {
                    transform.RotateAround(transform.position, transform.right, mouseY);
                }
                else
                {
                    transform.RotateAround(transform.position, transform.right, -1f*angle);
                }
            }
            else
            {
                float angle = Mathf.Abs(Vector3.Angle(transform.forward, Vector3.down));
                if (Mathf.Abs(mouseY) < angle)
                {
                    transform.RotateAround(transform.position, transform.right, mouseY);
                }
                else
                {
                    transform.RotateAround(transform.position, transform.right, angle);
                }
            }
        }
        if (Input.GetButton("Fire3"))
        {
            // Unparenting means the camera stops following the ship until Jump is pressed again.
            transform.parent = null;
            // Panning scales the raw axes by panScalar, not lookScalar. Translate works in local
            // space, so the camera moves along its own right and up axes.
            Vector3 offset = new Vector3(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"), 0) * panScalar;
            transform.Translate(offset);
        }
    }
}
