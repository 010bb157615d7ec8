/*
 * Steps through cameraViews in a cycle, leaving only the next view active, and exposes the last
 * awoken camera through Static.
 */
using UnityEngine;

public class BIKECamera : MonoBehaviour
{
	public static BIKECamera Static;
	public GameObject[] cameraViews;
	int current;

	void Awake ()
	{
		Static = this;
	}

	public void ChangeCamera ()
	{
		current = (current + 1) % cameraViews.Length;
		for (int i = 0; i < cameraViews.Length; i++)
			cameraViews[i].SetActive (i == current);
	}
}
