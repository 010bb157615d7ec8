/*
 * Runs the in-game screen of a bike level. Start publishes the instance through UM and stores the
 * level number for the loaded scene. Pause and resume switch the main and pause panels, the time
 * scale, the listener volume and the ads. Fuel running out or a crash leads to levelFail. It saves
 * the best distance, adds the run's coins to the total, moves the environment setting to its next
 * value, and reloads the level four seconds later. Every second fail goes to the AdScene level
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it stays null until then; other scripts reach the live instance through it.
    /// </summary>
    public static UIManager UM = null;
    public GameObject mainscr;
    public GameObject pausemenu;
    public GameObject lvlfail;
    public GameObject deadscreen;
    public GameObject fueltank;
    public GameObject distneedle;
    public GameObject LoadingScreen;
    public Image healthbar, healthbar2;
    /// <summary>
    /// True for 0.75 seconds after NosOn, so presses within that window do not arm the lock again.
    /// </summary>
    public bool FireLock;
    public Text coins, coins2;
    public Text distancetxt, distancetxt2;
    public Text FailReasonText, FailReasonText2;
    public Text failCoins, failCoins2;
    public Text failDistance, failDistance2;
		public GameObject nativeFrame;

	// Use this for initialization
	void Start ()
  {
        UM = this;
		MenuController.quitBool = false;
		MenuController.menuBool = false;
		MenuController.storeBool = true;
		MenuController.playerBool = false;
		MenuController.levelBool = false;

		// Only these four scene names write "LevelNumeber"; in any other scene the value from an
		// earlier run is left as it was.
		if (Application.loadedLevelName.Equals("Island")) 
        {
			PlayerPrefs.SetInt ("LevelNumeber", 1);
		}

		if (Application.loadedLevelName.Equals("City")) 
        {
			PlayerPrefs.SetInt ("LevelNumeber", 2);
		}

		if (Application.loadedLevelName.Equals("HighWay")) 
        {
			PlayerPrefs.SetInt ("LevelNumeber", 3);
		}

		if (Application.loadedLevelName.Equals("SlumCity")) 
        {
			PlayerPrefs.SetInt ("LevelNumeber", 4);
		}
	}

	public int thislevelScore;
	/// <summary>
	/// Keeps the best distance for each track. The distance is cast to int, which truncates it, so
	/// 123.9 is stored as 123. It is written only when it beats the stored value, which reads as 0
	/// if the key is missing.
	/// </summary>
	public void UpdateStarMENULevelSelection()
  {
		if (Application.loadedLevelName.Equals("Island")) 
        {
			thislevelScore = (int)GamePlayController.distanceTravelled;
			if (thislevelScore > PlayerPrefs.GetInt ("Track1Score")) 
            {
				PlayerPrefs.SetInt ("Track1Score", thislevelScore);
			}
		}

		if (Application.loadedLevelName.Equals("City")) 
        {
			thislevelScore = (int)GamePlayController.distanceTravelled;
			if (thislevelScore > PlayerPrefs.GetInt ("Track2Score")) 
            {
				PlayerPrefs.SetInt ("Track2Score", thislevelScore);
			}
		}

		if (Application.loadedLevelName.Equals("HighWay")) 
        {
			thislevelScore = (int)GamePlayController.distanceTravelled;
			if (thislevelScore > PlayerPrefs.GetInt ("Track3Score")) 
            {
				PlayerPrefs.SetInt ("Track3Score", thislevelScore);
			}
		}

		if (Application.loadedLevelName.Equals("SlumCity")) 
        {
			thislevelScore = (int)GamePlayController.distanceTravelled;
			if (thislevelScore > PlayerPrefs.GetInt ("Track4Score")) 
            {
				PlayerPrefs.SetInt ("Track4Score", thislevelScore);
			}
		}
	}
		/// <summary>
		/// Static, so it keeps its count across the scene reloads that RestartAfterFail triggers.
		/// </summary>
		static public int failcounter;

		/// <summary>
		/// Set by gamePause when the native frame could not be shown yet; Update then retries every
		/// frame until the device is online and MenuController.showFrame is true.
		/// </summary>
		bool checkForAdAvailability;

	private void Update()
  {
		if (checkForAdAvailability && Application.internetReachability != NetworkReachability.NotReachable && MenuController.showFrame) 
        {
			nativeFrame.SetActive (true);
			checkForAdAvailability = false;
		}
    // Escape toggles pause; an active main screen means the game is running. It is ignored while
    // the fail panel is up.
    if (Input.GetKeyDown(KeyCode.Escape) && !lvlfail.activeInHierarchy)
    {
      if (mainscr.activeInHierarchy)
            {
        gamePause();
            }
            else
            {
                Resume();
            }
        }
    }

  public void cameraChange()
  {
    BIKECamera.Static.ChangeCamera();
  }
    
  /// <summary>
  /// Only arms the lock and schedules OpenLock; nitrous state itself is not changed here.
  /// </summary>
  public void NosOn ()
  {
        if (!FireLock)
        {
            FireLock = true;
            Invoke("OpenLock", 0.75f); 
        }
  }
    
  public void OpenLock ()
  {
        FireLock = false;
  }

  /// <summary>
  /// Undoes the nitrous effects: indicator flag, motion blur on the main camera, and a speed factor
  /// of 1.
  /// </summary>
  public void NosOFF ()
  {
    NitrousIndicator.Static.isNitrousOn = false;
    Camera.main.GetComponent <MotionBlur> ().enabled = false;
    playerBIKEControl.speedFactor = 1.0f;
    SoundManager.SM.SoundsChk ();
  }

  public void BreakON ()
  {
    UIControl.isBrakesOn = true;
  }
	
  public void breakOFF ()
  {
    UIControl.isBrakesOn = false;
  }

  /// <summary>
  /// Ads are requested before the frame check; if the frame cannot appear now,
  /// checkForAdAvailability stays true for Update to retry. Time scale 0 stops scaled time while
  /// paused.
  /// </summary>
  public void gamePause ()
  {
    AdsManager.Instance.showHeyzapUnity();
		AdsManager.Instance.showBanner();

		AdsManager.Instance.showNativeAds ("large");

		checkForAdAvailability = true;

		if (Application.internetReachability != NetworkReachability.NotReachable && MenuController.showFrame) 
    {
			nativeFrame.SetActive (true);
			checkForAdAvailability = false;
		}

    SoundManager.SM.buttonClick();
    pausemenu.SetActive(true);
    mainscr.SetActive(false);
    AudioListener.volume = 0;
    Time.timeScale = 0;
  }

  /// <summary>
  /// Also clears the pending frame retry, so Update does not reopen the native frame after play
  /// resumes.
  /// </summary>
  public void Resume ()
  {
    AudioListener.volume = 1;
    SoundManager.SM.buttonClick();
    pausemenu.SetActive(false);
    mainscr.SetActive(true);
    Time.timeScale = 1;

		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd ();
		nativeFrame.SetActive (false);
		checkForAdAvailability = false;
 }

  public void menu ()
  {
		playerBIKEControl.reviveCounter = 0;
    LoadingScreen.SetActive(true);
    SoundManager.SM.buttonClick();
    
    // Time.timeScale is global and outlives scene loads, so it must be reset from the paused value
    // of 0 before leaving.
    Time.timeScale = 1;
    Application.LoadLevel("Menu");

		nativeFrame.SetActive (false);

		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd ();
		checkForAdAvailability = false;
 }
 
  public void Restart ()
  {
		playerBIKEControl.reviveCounter = 0;
    SoundManager.SM.unmute();
    
    // Reset for the same reason as in menu, since a restart can come from the pause menu.
    Time.timeScale = 1;
    SoundManager.SM.buttonClick();
    Application.LoadLevel(Application.loadedLevel);

		nativeFrame.SetActive (false);

		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd ();
		checkForAdAvailability = false;
  }

  /// <summary>
  /// The order is: save the best distance, copy the HUD texts to the fail panel, add the collected
  /// coins, and pick the reason from hasFuel. The time scale is left at 1, so the scaled-time
  /// Invoke of RestartAfterFail fires after 4 seconds.
  /// </summary>
  public void levelFail ()
  {
	  Invoke("adscalling", 0.8f);
    AudioListener.volume = 0;
		UpdateStarMENULevelSelection();

    failCoins.text = coins.text;
    failCoins2.text = coins2.text;
    failDistance.text = distancetxt.text;
    failDistance2.text = distancetxt2.text;
    // store coins 
    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + GamePlayController.collectedCoinsCounts);
    print("Total Coins : " + PlayerPrefs.GetInt("TotalCoins"));
    mainscr.SetActive(false);
    lvlfail.SetActive(true);
    if (!playerBIKEControl.hasFuel)
    {
      FailReasonText.text = "FUEL END";
      FailReasonText2.text = "FUEL END";
    }
    else
    {
      FailReasonText.text = "CRASHED";
      FailReasonText2.text = "CRASHED";
    }
    Invoke("RestartAfterFail", 4);
    // Cycles 0, 1, 2, 0. For example, 2 plus 1 gives 3, which is above 2, so it wraps to 0.
    // UniversalManager reads the value on the next load.
    PlayerPrefs.SetInt("EnvironmentSelect", PlayerPrefs.GetInt("EnvironmentSelect") + 1);
    if (PlayerPrefs.GetInt("EnvironmentSelect") > 2)
    {
      PlayerPrefs.SetInt("EnvironmentSelect", 0);
    }
  }

  /// <summary>
  /// On the first fail the counter becomes 1 and the level reloads. On the second it reaches 2, is
  /// reset to 0, and AdScene loads.
  /// </summary>
  public void RestartAfterFail ()
  {
    SoundManager.SM.unmute();
    Time.timeScale = 1;
    SoundManager.SM.buttonClick();
    UIManager.failcounter++;
    if (UIManager.failcounter == 2)
    {
      UIManager.failcounter = 0;
      Application.LoadLevel("AdScene");
    }
    else
    {
      Application.LoadLevel(Application.loadedLevel);
    }
  }

	public void adscalling()
  {
	}

}
