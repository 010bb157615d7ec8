using UnityEngine;

/// <summary>
/// The player's bike: rides forward while it has fuel, picks coins and crashes into traffic.
/// </summary>
public class playerBIKEControl : MonoBehaviour
{
	public static playerBIKEControl instance;
	/// <summary>
	/// The speed factor of nitro.
	/// </summary>
	public static float speedFactor = 1;
	/// <summary>
	/// Revives used: a crash while it is 0 offers a revive, later crashes fail the level.
	/// </summary>
	public static int reviveCounter;
	/// <summary>
	/// True while the tank holds fuel, false once it runs dry.
	/// </summary>
	public static bool hasFuel;
	public float speed = 20;
	public float fuel = 60;
	public GameObject bikeLight, revivePanel;
	bool stopped;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		hasFuel = true;
	}

	void Update ()
	{
		if (stopped)
			return;
		transform.position += transform.forward * (speed * speedFactor * (UIControl.isBrakesOn ? 0.5f : 1) * Time.deltaTime);
		fuel -= Time.deltaTime;
		if (fuel < 10)
			SoundManager.SM.lowFuelSound ();
		if (fuel <= 0)
		{
			stopped = true;
			hasFuel = false;
			UIManager.UM.levelFail ();
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Coin")
		{
			GamePlayController.collectedCoinsCounts++;
			SoundManager.SM.CoinPick ();
		}
		if (other.tag == "Traffic")
		{
			stopped = true;
			SoundManager.SM.BikeCrash ();
			if (reviveCounter == 0)
				revivePanel.SetActive (true);
			else
				UIManager.UM.levelFail ();
		}
	}

	public void lightfun ()
	{
		bikeLight.SetActive (false);
	}

	public void reStartFtn ()
	{
		reviveCounter++;
		stopped = false;
	}
}
