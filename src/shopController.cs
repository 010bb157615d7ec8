/*
 * Exposes the last awoken shop through instance and holds its not-enough-coins object.
 */
using UnityEngine;

public class shopController : MonoBehaviour
{
	public static shopController instance;
	public GameObject enoughCoins;

	void Awake ()
	{
		instance = this;
	}
}
