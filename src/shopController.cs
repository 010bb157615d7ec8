using UnityEngine;

public class shopController : MonoBehaviour
{
	public static shopController obj1;
	public GameObject enoughCoins;

	void Awake ()
	{
		obj1 = this;
	}
}
