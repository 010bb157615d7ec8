using UnityEngine;

/// <summary>
/// The revive offer: 5 s from when the panel shows, then the level fails.
/// </summary>
public class revivePanelScript : MonoBehaviour
{
	public static revivePanelScript revivePanelInstance;

	void OnEnable ()
	{
		revivePanelInstance = this;
		Invoke ("offerOver", 5);
	}

	void offerOver ()
	{
		gameObject.SetActive (false);
		UIManager.UM.levelFail ();
	}

	public void canclInvokeFtn ()
	{
		CancelInvoke ();
	}
}
