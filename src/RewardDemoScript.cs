/*
 * Pauses gameplay to show a rewarded ad in the scene, then either resumes play or leaves for
 * another scene. showAd stops the gameplay controller's invokes, spawns a copy of the ad prefab
 * and subscribes to its failure, reward-finished and skip events. OnAdFinished reverses the pause:
 * it restarts the player, hides the ad, re-shows the menu, game and VR rig, and restarts the
 * controller. Failure, skip and the back button all mute audio and load "AdScene". The adActive
 * flag links the two halves, so only one ad can be spawned until a reward finishes.
 */
using UnityEngine;

public class RewardDemoScript : MonoBehaviour
{
    public GamePlayController gameplayControllerScript;
    public static RewardDemoScript instance;
    public bool adStarted = false;


    public GameObject gameParent;
    private bool adActive = false;
    public GameObject rewardAd;
    public GameObject menu;
    private GameObject cloneAd;
    public GameObject rewardedAd;
    GameObject VRSetup;
    GameObject player;


    void Awake()
    {
        instance = this;
        adStarted = false;
        adActive = false;
        Time.timeScale = 1;


        // The VR rig is found by its clone name and hidden while the script wakes; OnAdFinished
        // shows it again only if it was found here.
        VRSetup = GameObject.Find("VRSetup(Clone)");

        player = GameObject.FindGameObjectWithTag("Player");
        if (VRSetup != null)
        {
            VRSetup.SetActive(false);
        }
    }


    private void OnAdFinished()
    {
        adActive = false;
        // The player is looked up again instead of relying on the reference cached in Awake.
        player = GameObject.FindGameObjectWithTag("Player");
        player.GetComponent<playerBIKEControl>().reStartFtn();
        rewardedAd.SetActive(false);
        menu.SetActive(true);
        gameParent.SetActive(true);
        gameplayControllerScript.enabled = true;
        gameplayControllerScript.updateHUD();
        gameplayControllerScript.restartAllInvokes();
        if (VRSetup != null)
        {
            VRSetup.SetActive(true);
        }


    }

    void OnAdFailedToLoad()
    {
        adStarted = false;
        // Audio is muted before the scene change.
        AudioListener.volume = 0;
        Application.LoadLevel("AdScene");
    }

    void OnSkip(long skipTime)
    {
        AudioListener.volume = 0;
        Application.LoadLevel("AdScene");
    }
    public void backBtn()
    {
        AudioListener.volume = 0;
        Application.LoadLevel("AdScene");
    }

    public void showAd()
    {
        // adActive is cleared only in OnAdFinished, so after a failure or skip the guard stays set
        // until the scene reloads.
        if (adActive == false)

        {

            adStarted = true;
            revivePanelScript.revivePanelInstance.canclInvokeFtn();
            gameplayControllerScript.enabled = false;
            gameplayControllerScript.cancalAllInvoke();
            adActive = true;
            // isReward is set on the prefab before Instantiate, so the spawned clone inherits it.
            rewardAd.GetComponent<CubeSettings>().isReward = true;
            cloneAd = Instantiate(rewardAd, new Vector3(0, .6f, 1.627f), Quaternion.identity) as GameObject;
            // The menu goes on the clone's hide list; OnAdFinished turns it back on.
            cloneAd.GetComponent<CubeSettings>().objectsToHide.Add(menu);
            cloneAd.GetComponentInChildren<AdvrEventSystem>().OnAdFailed += OnAdFailedToLoad;
            cloneAd.GetComponentInChildren<AdvrEventSystem>().OnRewardFinished += OnAdFinished;
            cloneAd.GetComponentInChildren<AdvrEventSystem>().OnSkipClicked += OnSkip;

        }

    }

}
