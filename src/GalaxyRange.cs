/*
 * Describes a galaxy type as a pair of GalaxyProperties bounds and draws concrete properties from
 * them. Subclasses set the bounds through SetRange, which writes the named field of both min and
 * max by reflection. GenerateProperties then seeds a System.Random and draws every field in a
 * fixed order. The same seed therefore always reproduces the same properties for the same range.
 */
using UnityEngine;
using System;
using System.Reflection;

[System.Serializable]
public class GalaxyRange 
{
	GalaxyProperties min;
	GalaxyProperties max;
	
	public GalaxyRange()
	{
		min = new GalaxyProperties();
		max = new GalaxyProperties();
	}
	
	/// <summary>
	/// Used when both bounds are int literals. SetValue boxes an int, so the named field must be an
	/// int or reflection throws. An unknown name only logs.
	/// </summary>
	public void SetRange(string fieldName, int newMin, int newMax)
	{
		//Find field with that name in GalaxyProperties
		bool fieldFound = false;
		foreach(FieldInfo info in typeof(GalaxyProperties).GetFields())
		{
			if(info.Name == fieldName)
			{
				info.SetValue(min, newMin);
				info.SetValue(max, newMax);
				fieldFound = true;
			}
		}
		
		if(!fieldFound)
			Debug.Log("Couldn't find GalaxyProperty: " + fieldName);
	}
	
	/// <summary>
	/// Used when the bounds are float literals. The target field must be a float.
	/// </summary>
	public void SetRange(string fieldName, float newMin, float newMax)
	{
		//Find field with that name in GalaxyProperties
		bool fieldFound = false;
		foreach(FieldInfo info in typeof(GalaxyProperties).GetFields())
		{
			if(info.Name == fieldName)
			{
				info.SetValue(min, newMin);
				info.SetValue(max, newMax);
				fieldFound = true;
			}
		}
		
		if(!fieldFound)
			Debug.Log("Couldn't find GalaxyProperty: " + fieldName);
	}
	
	public void SystemCount(int minSystems, int maxSystems)
	{
		min.systemCount = minSystems;
		max.systemCount = maxSystems;
	}
	
	/// <summary>
	/// Linear interpolation by NextDouble in [0, 1), so max itself is never reached. For example,
	/// min 2, max 6 and a draw of 0.25 give 3.
	/// </summary>
	private float GetGenerated(float min, float max, System.Random numGen)
	{
		return min + (max-min)*((float)numGen.NextDouble());
	}
	
	/// <summary>
	/// Next excludes max, so armCount 2..8 yields 2 to 7. Equal bounds return min, and min greater
	/// than max throws.
	/// </summary>
	private float GetGenerated(int min, int max, System.Random numGen)
	{
		return numGen.Next(min, max);
	}
	
	public GalaxyProperties GenerateProperties(int seed)
	{
		// A fresh generator per call keeps the result tied to the seed alone. Reordering the draws
		// below would change which number each field gets.
		System.Random numGen = new System.Random(seed);
		
		GalaxyProperties properties = new GalaxyProperties();
		
		properties.systemCount		= (int)GetGenerated(min.systemCount, max.systemCount, numGen);
		properties.armCount 		= (int)GetGenerated(min.armCount, max.armCount, numGen);
		properties.drift 			= GetGenerated(min.drift, max.drift, numGen);
		properties.tightness 		= GetGenerated(min.tightness, max.tightness, numGen);
		properties.windings 		= GetGenerated(min.windings, max.windings, numGen);
		properties.hubRadius 		= GetGenerated(min.hubRadius, max.hubRadius, numGen);
		properties.starRadius 		= GetGenerated(min.starRadius, max.starRadius, numGen);
		properties.totalRadius 		= GetGenerated(min.totalRadius, max.totalRadius, numGen);

		// Caps the radius at 65535. The preset ranges top out at 64000, so for them this cap never
		// applies.
		if(Galaxy.MaxTotalRadius < properties.totalRadius)
		{
			properties.totalRadius = Galaxy.MaxTotalRadius;
		}

		//Make sure tightness is appropriate for the total radius
		properties.tightness = (properties.totalRadius/properties.windings)/(properties.totalRadius);

		return properties;
	}
}
