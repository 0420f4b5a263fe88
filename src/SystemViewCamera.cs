using UnityEngine;

/// <summary>
/// The camera of the star system view. Its camera is on while this is enabled.
/// </summary>
public class SystemViewCamera : MonoBehaviour
{
	public static SystemViewCamera instance;
	public float TrackDistance = 300f;

	private GameObject tracked;

	private void Awake()
	{
		instance = this;
	}

	private void OnEnable()
	{
		GetComponent<Camera>().enabled = true;
	}

	private void OnDisable()
	{
		GetComponent<Camera>().enabled = false;
	}

	private void Update()
	{
		if (tracked != null)
		{
			transform.position = tracked.transform.position + (Vector3.up - Vector3.forward) * TrackDistance;
			transform.LookAt(tracked.transform.position);
		}
	}

	/// <summary>
	/// Keeps the camera on the object from now on.
	/// </summary>
	public void Track(GameObject target)
	{
		tracked = target;
	}
}
