/*
 * Measures the run's distance as the player's z travel since Start, and writes it and the coin
 * count to UIManager's four HUD texts every 0.1 s.
 */
using UnityEngine;

/// <summary>
/// This run's distance and coins, shown on the HUD every 0.1 s.
/// </summary>
public class GamePlayController : MonoBehaviour
{
	public static float distanceTravelled;
	public static int collectedCoinsCounts;
	float startZ;

	void Start ()
	{
		distanceTravelled = 0;
		collectedCoinsCounts = 0;
		startZ = playerBIKEControl.instance.transform.position.z;
		restartAllInvokes ();
	}

	public void updateHUD ()
	{
		distanceTravelled = playerBIKEControl.instance.transform.position.z - startZ;
		UIManager.UM.distancetxt.text = UIManager.UM.distancetxt2.text = ((int)distanceTravelled).ToString ();
		UIManager.UM.coins.text = UIManager.UM.coins2.text = collectedCoinsCounts.ToString ();
	}

	public void restartAllInvokes ()
	{
		InvokeRepeating ("updateHUD", 0.1f, 0.1f);
	}

	public void cancalAllInvoke ()
	{
		// This stops updateHUD. Each restartAllInvokes call adds another repeating call, so
		// restarting without cancelling first doubles the updates.
		CancelInvoke ();
	}
}
