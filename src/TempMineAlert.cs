/*
 * Hides its object a little over three seconds after each enable; OnEnable resets the timer.
 */
using UnityEngine;

public class TempMineAlert : MonoBehaviour 
{
	float hideTimer;
	
	void Start () 
	{	
	}
	
	void Update () 
	{		
		if(hideTimer > 3f) {
			hideTimer = 0f;
			gameObject.SetActive(false);
		}
		else {
			hideTimer += Time.deltaTime;
		}
	}
	
	void OnEnable()
	{
		hideTimer = 0f;
	}
}
