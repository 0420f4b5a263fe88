/*
 * Unity component that fills a 100-element position buffer with zero vectors in Awake, which Unity
 * calls before any Update.
 */
using UnityEngine;
using System;

[System.Serializable] 
public partial class TestUnityScript : MonoBehaviour
{
    public TestUnityScript()
    {
        
    }
     
	public virtual void Awake()
	{
		this.positions = new Vector3[100];
		// The bound must stay equal to the array length of 100 allocated above.
		for (int index = 0; index < 100; index++)
		{
			this.positions[index] = Vector3.zero;
		}
	}
	
	public virtual void Update()
	{
		float b = 2.3f;
		b *= 222;
	}
	
	public virtual void Main()
	{
	}
}
