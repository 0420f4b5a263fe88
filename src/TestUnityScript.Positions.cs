/*
 * Declares only the positions array of the partial class TestUnityScript.
 */
using UnityEngine;

public partial class TestUnityScript
{
	public Vector3[] positions;
}
