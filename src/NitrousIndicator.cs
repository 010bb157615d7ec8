/*
 * Exposes the last awoken instance through Static, along with a public nitrous-on flag.
 */
using UnityEngine;

public class NitrousIndicator : MonoBehaviour
{
	public static NitrousIndicator Static;
	public bool isNitrousOn;

	void Awake ()
	{
		Static = this;
	}
}
