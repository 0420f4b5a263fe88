/*
 * Serializable set of galaxy generation parameters. These defaults are what GalaxyRange's min and
 * max start with before SetRange overwrites individual fields.
 */
using UnityEngine;

[System.Serializable]
public class GalaxyProperties 
{
	public int systemCount 		= 10000000;
	
	public int 	armCount 		= 2;
	public float drift 			= 0.1f;
	public float tightness 		= 0.1f;
	public float windings 		= 0.1f;
	public float hubRadius 		= 1000.0f;
	public float starRadius 	= 1.0f;
	public float totalRadius 	= 64000.0f;
}
