// Stand-in for the cInput key-mapping plug-in (not the plug-in itself): named actions, which the host
// program presses and releases through Input.
using UnityEngine;

public static class cInput
{
	public static bool GetKey(string action) { return Input.GetKey(action); }
	public static bool GetKeyDown(string action) { return Input.GetKeyDown(action); }
	public static bool GetKeyUp(string action) { return Input.GetKeyUp(action); }
}
