using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu: the panel opened by the static flags (a race sets storeBool, so coming back opens the
/// store), the coins, and the track buttons.
/// </summary>
public class MenuController : MonoBehaviour
{
	public static MenuController instance;
	public static bool quitBool, menuBool = true, storeBool, playerBool, levelBool;
	/// <summary>
	/// Set once the large native ad has loaded; UIManager shows its frame only then.
	/// </summary>
	public static bool showFrame;
	public GameObject quitPanel, menuPanel, storePanel, playerPanel, levelPanel;
	public Text coinsText;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		quitPanel.SetActive (quitBool);
		menuPanel.SetActive (menuBool);
		storePanel.SetActive (storeBool);
		playerPanel.SetActive (playerBool);
		levelPanel.SetActive (levelBool);
		UpdateCoins ();
	}

	public void UpdateCoins ()
	{
		coinsText.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
	}

	public void levelButtonClick (string levelName)
	{
		Application.LoadLevel (levelName);
	}
}
