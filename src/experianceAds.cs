/*
 * Waits two seconds after the object starts, then calls call_Vast3D on the assigned CallAdManager.
 */
using UnityEngine;
using AirpushSDK;
using System.Collections;

public class experianceAds : MonoBehaviour
{
	public CallAdManager myObj;

	void Start()
	{
		StartCoroutine("waitTime");
	}

	IEnumerator waitTime()
	{
		yield return new WaitForSeconds(2f);
				
		myObj.call_Vast3D();
		

		
	}

	
	
}
