/*
 * A serializable list of action name strings for Unity to store.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EditorActions
{
	#region members

	public List<string> actionNames;

	#endregion
}
