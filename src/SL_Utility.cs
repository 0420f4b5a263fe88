using UnityEngine;

public static class SL_Utility
{
	/// <summary>
	/// Puts the object and everything under it on the named layer.
	/// </summary>
	public static void SetLayerRecursively(GameObject obj, string layerName)
	{
		obj.layer = LayerMask.NameToLayer(layerName);
		foreach (Transform child in obj.transform)
		{
			SetLayerRecursively(child.gameObject, layerName);
		}
	}
}
