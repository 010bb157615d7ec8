/*
 * Drives each scene of the game through Engine.Load, Engine.Run and Engine.Press, then checks UI
 * objects, PlayerPrefs keys, static fields and the text written to the console. Every test starts
 * with Load, which sends console output into a per-test StringWriter and resets the process-wide
 * state that would otherwise leak from earlier tests, before it loads the scene. Count then turns
 * that captured output into event counts, Find fetches scene components, and Hit fires the bike's
 * private trigger handler. Time is advanced only by explicit Engine.Run calls, so each assertion
 * tests a window in seconds.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test per job, through the example's scenes and the engine stand-in, then the rules the jobs rest on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a new GameTests for each test, so every test gets an empty log, but
	/// Console.SetOut is process-wide, which is one reason parallel runs are turned off.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	/// <summary>
	/// The resets cover statics and PlayerPrefs, which survive between tests, while Engine.Load
	/// does none of this, so reloading a scene inside one test keeps the state that the earlier
	/// load left.
	/// </summary>
	void Load (string scene)
	{
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		splashManageScript.ads = true;
		UIManager.failcounter = 0;
		playerBIKEControl.reviveCounter = 0;
		UIControl.isBrakesOn = false;
		Scenes.Install ();
		Engine.Load (scene);
	}

	/// <summary>
	/// Splitting on the text yields one more piece than there are occurrences, so a missing line
	/// gives 0; a partial text such as "interstitial shown" matches the lines of every ad network.
	/// </summary>
	int Count (string line)
	{
		return log.ToString ().Split (line).Length - 1;
	}

	/// <summary>
	/// Returns null when no such component is in the loaded scene.
	/// </summary>
	static T Find<T> () where T : Component
	{
		return (T)UnityEngine.Object.FindObjectOfType (typeof (T));
	}

	/// <summary>
	/// Reflection reaches the non-public OnTriggerEnter on the bike instance, passing the collider
	/// of the named object, which must exist in the current scene.
	/// </summary>
	static void Hit (string objectName)
	{
		typeof (playerBIKEControl).GetMethod ("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke (playerBIKEControl.instance, new object[] { GameObject.Find (objectName).GetComponent<Collider> () });
	}

	[Fact]
	public void SplashShowsOneInterstitialAt6sThenLoadsTheMenu ()
	{
		Load ("Splash");
		var slider = Find<splashManageScript> ().slider;
		Engine.Run (5.9f);
		// 5.9s have passed, so no network has shown an interstitial yet.
		Assert.Equal (0, Count ("interstitial shown"));
		Engine.Run (0.2f);
		Assert.Equal (1, Count ("AdMob: interstitial shown"));
		Engine.Run (1.92f);
		// By 8.02s in total, the slider has reached 0.9 and the menu has loaded.
		Assert.Equal (0.9f, slider.value);
		Assert.Equal ("Menu", Application.loadedLevelName);
		// Engine.Load leaves splashManageScript.ads as the first splash left it, and after another
		// 7s the count must still be 1.
		Engine.Load ("Splash");
		Engine.Run (7);
		Assert.Equal (1, Count ("interstitial shown"));
	}

	[Fact]
	public void NoSplashInterstitialWhenAdFree ()
	{
		Load ("Splash");
		// The flag is set after Load clears PlayerPrefs but before any time runs, so the splash
		// reads it while running.
		PlayerPrefs.SetInt ("adfree", 1);
		Engine.Run (7);
		Assert.Equal (0, Count ("interstitial shown"));
	}

	[Fact]
	public void SoundSettingsAreSavedAndRestoredOnTheNextMenu ()
	{
		Load ("Menu");
		Engine.Run (0.02f);
		Find<SoundCountroller> ().musicOffButtonClick ();
		Find<SoundCountroller> ().soundOffButtonClick ();
		Engine.Load ("Menu");
		Engine.Run (0.02f);
		var sound = Find<SoundCountroller> ();
		Assert.True (sound.bgMusic.mute && sound.audioSoundSource.mute && sound.musicOffGO.activeSelf && sound.soundOffGo.activeSelf);
		// Sounds are off here, so this click must not log a click sound.
		sound.soundButtonClick ();
		Assert.Equal (0, Count ("sound: clickSound"));
		sound.musicOnButtonClick ();
		sound.soundOnButtonClick ();
		sound.soundButtonClick ();
		sound.swipeButtonClick ();
		Assert.False (sound.bgMusic.mute || sound.musicOffGO.activeSelf);
		// Each default is 1, so a sum of 0 needs both keys stored as 0 after the On buttons,
		// meaning 0 stores the on state.
		Assert.Equal (0, PlayerPrefs.GetInt ("BG", 1) + PlayerPrefs.GetInt ("Sounds", 1));
		// Counts are whole numbers, so a product of 1 needs exactly one click and one swipe.
		Assert.Equal (1, Count ("sound: clickSound") * Count ("sound: swipeSound"));
	}

	[Fact]
	public void ShopSellsARiderAboveItsPriceAndSelectsIt ()
	{
		Load ("Menu");
		PlayerPrefs.SetInt ("TotalCoins", 250);
		Engine.Run (0.02f);
		var shop = Find<playerController> ();
		shop.unLockButtonClick (2);
		// 250 coins drop to 150, so unlocking rider 2 costs 100.
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal ("150", MenuController.instance.coinsText.text);
		Assert.True (shop.selected2.activeSelf && shop.select1.activeSelf);
		Assert.False (shop.unlocked2.activeSelf);
		Assert.Same (shop.pic2, shop.playerImage.sprite);
		shop.selectButtonClick (1);
		Assert.True (shop.selected1.activeSelf && shop.select2.activeSelf);
		Assert.Same (shop.pic1, shop.playerImageMenu.sprite);
	}

	[Fact]
	public void ShopRefusesAnExactBalance ()
	{
		Load ("Menu");
		PlayerPrefs.SetInt ("TotalCoins", 200);
		Engine.Run (0.02f);
		Find<playerController> ().unLockButtonClick (3);
		// The balance, the purchase key and the warning panel together show that the purchase was
		// refused.
		Assert.Equal (200, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("buyplayer3"));
		Assert.True (shopController.instance.enoughCoins.activeSelf);
	}

	[Fact]
	public void StarsFillFromEachTracksBestScoreAndTheKeys ()
	{
		Load ("Menu");
		PlayerPrefs.SetInt ("Track2Score", 1600);
		Engine.Run (0.02f);
		var shop = Find<playerController> ();
		// A stored best of 1600 on track 2 fills its star to 0.3.
		Assert.Equal (0.3f, shop.star2.fillAmount);
		foreach (var press in new[] { (KeyCode.P, 0.1f), (KeyCode.O, 0.15f), (KeyCode.I, 0.3f), (KeyCode.U, 1f) })
		{
			Engine.Press (press.Item1);
			Engine.Run (0.02f);
			Assert.Equal (press.Item2, shop.star1.fillAmount);
		}
	}

	[Fact]
	public void MenuOpensTheStoreAfterARaceShowsCoinsAndStartsATrack ()
	{
		// Loading a race first makes the next menu open on the store panel rather than the main
		// menu.
		Load ("Island");
		Engine.Run (0.02f);
		Engine.Load ("Menu");
		// Set between Engine.Load and Engine.Run, so the menu reads 7 when it starts.
		PlayerPrefs.SetInt ("TotalCoins", 7);
		Engine.Run (0.02f);
		var menu = MenuController.instance;
		Assert.True (menu.storePanel.activeSelf);
		Assert.False (menu.menuPanel.activeSelf || menu.quitPanel.activeSelf || menu.playerPanel.activeSelf || menu.levelPanel.activeSelf);
		Assert.Equal ("7", menu.coinsText.text);
		menu.levelButtonClick ("City");
		Engine.Run (0.02f);
		Assert.Equal ("City", Application.loadedLevelName);
	}

	[Fact]
	public void HudShowsTheTrackDistanceAndCoins ()
	{
		Load ("City");
		Engine.Run (1);
		Hit ("Coin");
		Engine.Run (1);
		var ui = UIManager.UM;
		// The City scene stores 2 as its level number, under the key spelled this way.
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNumeber"));
		// Two seconds of riding cover 37 to 40 units of distance.
		Assert.InRange (int.Parse (ui.distancetxt.text), 37, 40);
		Assert.Equal (ui.distancetxt.text, ui.distancetxt2.text);
		Assert.Equal ("1", ui.coins.text);
		Assert.Equal ("1", ui.coins2.text);
	}

	[Fact]
	public void EscapePausesWithAdsAndResumes ()
	{
		Load ("Island");
		Engine.Run (0.1f);
		var ui = UIManager.UM;
		Engine.Press (KeyCode.Escape);
		Engine.Run (0.02f);
		Assert.True (ui.pausemenu.activeSelf && ui.nativeFrame.activeSelf);
		Assert.False (ui.mainscr.activeSelf);
		// Both values start at 1, so a sum of 0 expects pausing to zero them both.
		Assert.Equal (0, Time.timeScale + AudioListener.volume);
		foreach (var ad in new[] { "Heyzap: interstitial shown", "AdMob: banner shown", "AdMob: native ad shown" })
			Assert.Equal (1, Count (ad));
		Engine.Press (KeyCode.Escape);
		Engine.Run (0.02f);
		Assert.False (ui.pausemenu.activeSelf || ui.nativeFrame.activeSelf);
		Assert.True (ui.mainscr.activeSelf);
		// A sum of 2 is what both values back at 1 give.
		Assert.Equal (2, Time.timeScale + AudioListener.volume);
	}

	[Fact]
	public void NativeFrameWaitsWhileOfflineAndShowsOnceOnline ()
	{
		Load ("Island");
		Engine.Run (0.1f);
		Application.internetReachability = NetworkReachability.NotReachable;
		UIManager.UM.gamePause ();
		// While offline, the pause keeps the native frame hidden.
		Engine.Run (0.1f);
		Assert.False (UIManager.UM.nativeFrame.activeSelf);
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		// The frame appears within 0.02s of a network coming back, with no further call.
		Engine.Run (0.02f);
		Assert.True (UIManager.UM.nativeFrame.activeSelf);
	}

	[Fact]
	public void EscapeDoesNothingWhileTheFailScreenShows ()
	{
		Load ("Island");
		Engine.Run (0.1f);
		UIManager.UM.levelFail ();
		Engine.Press (KeyCode.Escape);
		Engine.Run (0.02f);
		Assert.False (UIManager.UM.pausemenu.activeSelf || UIManager.UM.mainscr.activeSelf);
		// The fail screen has already silenced audio, and Escape must not bring back the pause
		// menu or the HUD.
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void PauseMenuRestartsTheTrackOrGoesBackToTheMenu ()
	{
		Load ("HighWay");
		Engine.Run (0.1f);
		UIManager.UM.gamePause ();
		UIManager.UM.Restart ();
		Engine.Run (0.04f);
		// Two scene loads means the first load plus the restart, and timeScale is back to 1 after
		// the pause set it to 0.
		Assert.Equal (2, Count ("scene: HighWay"));
		Assert.Equal (1, Time.timeScale);
		playerBIKEControl.reviveCounter = 1;
		UIManager.UM.gamePause ();
		UIManager.UM.menu ();
		Engine.Run (0.02f);
		Assert.Equal ("Menu", Application.loadedLevelName);
		// Going back to the menu clears a revive that was already used, so the next race can offer
		// one again.
		Assert.Equal (0, playerBIKEControl.reviveCounter);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void NitroLockNitroOffBrakesAndCameraViews ()
	{
		Load ("Island");
		Engine.Run (0.1f);
		var ui = UIManager.UM;
		ui.NosOn ();
		Engine.Run (0.7f);
		// The nitro lock still holds 0.7s after NosOn and has cleared by 0.76s.
		Assert.True (ui.FireLock);
		Engine.Run (0.06f);
		Assert.False (ui.FireLock);
		playerBIKEControl.speedFactor = 2;
		NitrousIndicator.Static.isNitrousOn = true;
		ui.NosOFF ();
		Assert.Equal (1, playerBIKEControl.speedFactor);
		Assert.False (NitrousIndicator.Static.isNitrousOn || Camera.main.GetComponent<MotionBlur> ().enabled);
		var bike = playerBIKEControl.instance.transform;
		var z = bike.position.z;
		ui.BreakON ();
		Engine.Run (1);
		ui.breakOFF ();
		// One second with brakes on moves the bike 10 units, to one decimal place.
		Assert.Equal (10, bike.position.z - z, 1);
		Engine.Run (1);
		// The next second without brakes adds 20 more, for 30 in all.
		Assert.Equal (30, bike.position.z - z, 1);
		var views = BIKECamera.Static.cameraViews;
		// Each call switches to the other of the first two camera views.
		ui.cameraChange ();
		Assert.True (views[1].activeSelf && !views[0].activeSelf);
		ui.cameraChange ();
		Assert.True (views[0].activeSelf && !views[1].activeSelf);
	}

	[Fact]
	public void LevelFailSavesDistanceAndCoinsThenRestarts ()
	{
		Load ("Island");
		PlayerPrefs.SetInt ("TotalCoins", 5);
		Engine.Run (1);
		Hit ("Coin");
		UIManager.UM.levelFail ();
		var ui = UIManager.UM;
		Assert.True (ui.lvlfail.activeSelf);
		Assert.Equal ("CRASHED", ui.FailReasonText.text);
		Assert.Equal ((int)GamePlayController.distanceTravelled, PlayerPrefs.GetInt ("Track1Score"));
		// 5 coins plus one picked up makes 6 once the fail screen saves them.
		Assert.Equal (6, PlayerPrefs.GetInt ("TotalCoins"));
		// Load cleared PlayerPrefs, so the environment moves from 0 to 1 on a fail.
		Assert.Equal (1, PlayerPrefs.GetInt ("EnvironmentSelect"));
		// The automatic restart comes between 3.9s and 4.1s after the fail.
		Engine.Run (3.9f);
		Assert.Equal (1, Count ("scene: Island"));
		Engine.Run (0.2f);
		Assert.Equal (2, Count ("scene: Island"));
	}

	[Fact]
	public void BestDistanceIsKeptOnlyWhenBeatenInWholeMetres ()
	{
		Load ("SlumCity");
		Engine.Run (0.02f);
		GamePlayController.distanceTravelled = 45.7f;
		UIManager.UM.UpdateStarMENULevelSelection ();
		GamePlayController.distanceTravelled = 44;
		UIManager.UM.UpdateStarMENULevelSelection ();
		// 45.7 is saved as 45, and the later 44 does not replace it.
		Assert.Equal (45, PlayerPrefs.GetInt ("Track4Score"));
	}

	[Fact]
	public void EnvironmentWrapsAndEverySecondFailLoadsAdScene ()
	{
		Load ("Island");
		PlayerPrefs.SetInt ("EnvironmentSelect", 2);
		Engine.Run (0.1f);
		UIManager.UM.levelFail ();
		// Advancing from 2 wraps to 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("EnvironmentSelect"));
		Engine.Run (4.1f);
		Assert.Equal ("Island", Application.loadedLevelName);
		UIManager.UM.levelFail ();
		Engine.Run (4.1f);
		// failcounter starts at 0 through Load; the first fail reloads Island and the second loads
		// AdScene.
		Assert.Equal ("AdScene", Application.loadedLevelName);
	}

	[Fact]
	public void EnvironmentFollowsEnvironmentSelect ()
	{
		foreach (var select in new[] { 0, 1, 2 })
		{
			// Load runs on each pass, so every environment value is set on fresh PlayerPrefs.
			Load ("Island");
			PlayerPrefs.SetInt ("EnvironmentSelect", select);
			Engine.Run (0.3f);
			var world = Find<UniversalManager> ();
			Assert.Equal (select == 0, world.dayLight.activeSelf);
			Assert.Equal (select == 1, world.eveningLight.activeSelf);
			Assert.Equal (select == 2, world.rainEffect.activeSelf);
			// The skybox follows select as an index: 0 day, 1 evening, 2 rain.
			Assert.Same (new[] { world.daySkyBox, world.evenSkybox, world.rainSkybox }[select], RenderSettings.skybox);
			Assert.Equal (select != 0, playerBIKEControl.instance.bikeLight.activeSelf);
		}
	}

	[Fact]
	public void GameSoundsFollowTheSettings ()
	{
		Load ("Island");
		Engine.Run (0.02f);
		var sound = SoundManager.SM;
		sound.CoinPick ();
		sound.BikeCrash ();
		// A product of 1 means each sound was logged exactly once.
		Assert.Equal (1, Count ("sound: Coins") * Count ("sound: crash"));
		sound.mute ();
		Assert.True (sound.BGM.mute);
		sound.unmute ();
		sound.restartMusic ();
		Assert.Equal (1, Count ("sound: BGM"));
		// Sounds set to 1 mutes the game sounds, so the next CoinPick leaves the coin count at 1.
		PlayerPrefs.SetInt ("Sounds", 1);
		sound.SoundsChk ();
		sound.CoinPick ();
		Assert.True (sound.AS.mute && sound.raceSound.mute);
		Assert.Equal (1, Count ("sound: Coins"));
	}

	[Fact]
	public void CrashOffersAReviveThatTheRewardAdGrants ()
	{
		Load ("Island");
		Engine.Run (1);
		var bike = playerBIKEControl.instance;
		var ui = UIManager.UM;
		Hit ("Traffic");
		Assert.True (bike.revivePanel.activeSelf);
		var z = bike.transform.position.z;
		Find<RewardDemoScript> ().showAd ();
		// One second into the ad, the HUD is hidden and the bike has not moved.
		Engine.Run (1);
		Assert.False (ui.mainscr.activeSelf);
		Assert.Equal (z, bike.transform.position.z);
		// By 3.1s after showAd, the revive has finished, and reviveCounter records that it was
		// used.
		Engine.Run (2.1f);
		Assert.False (bike.revivePanel.activeSelf);
		Assert.True (ui.mainscr.activeSelf);
		Assert.Equal (1, playerBIKEControl.reviveCounter);
		var distance = int.Parse (ui.distancetxt.text);
		Engine.Run (2);
		Assert.False (ui.lvlfail.activeSelf);
		// Two more seconds of riding add 38 to 42 units of distance, with no fail.
		Assert.InRange (int.Parse (ui.distancetxt.text), distance + 38, distance + 42);
		// With the revive used, a second crash goes straight to the fail screen.
		Hit ("Traffic");
		Assert.True (ui.lvlfail.activeSelf);
	}

	[Fact]
	public void TheReviveOfferRunsOutAfter5s ()
	{
		Load ("Island");
		Engine.Run (0.1f);
		Hit ("Traffic");
		// The fail screen appears between 5.0s and 5.2s after the crash.
		Engine.Run (4.9f);
		Assert.False (UIManager.UM.lvlfail.activeSelf);
		Engine.Run (0.2f);
		Assert.True (UIManager.UM.lvlfail.activeSelf);
		Assert.False (playerBIKEControl.instance.revivePanel.activeSelf);
	}

	[Fact]
	public void RewardAdFailedSkippedOrBackLoadsAdSceneMuted ()
	{
		// Three ways to end the ad: it fails, it is skipped, or the back button is pressed; each
		// pass reloads the scene through Load.
		foreach (var end in new Action<AdvrEventSystem>[] { ad => ad.OnAdFailed (), ad => ad.OnSkipClicked (2), ad => RewardDemoScript.instance.backBtn () })
		{
			Load ("Island");
			Engine.Run (0.1f);
			Hit ("Traffic");
			RewardDemoScript.instance.showAd ();
			// Unity names an instantiated prefab with "(Clone)", so this finds the ad object that
			// showAd created.
			end (GameObject.Find ("VRAd(Clone)").GetComponent<AdvrEventSystem> ());
			Engine.Run (0.02f);
			Assert.Equal ("AdScene", Application.loadedLevelName);
			Assert.Equal (0, AudioListener.volume);
		}
	}

	[Fact]
	public void RewardedVideoGrantsCashOrBoosts ()
	{
		Load ("Menu");
		Engine.Run (0.02f);
		foreach (var id in new[] { "gm", "bstr", "other" })
		{
			Find<HezapIncentivizedAD> ().ShowMediationIncentivisedVideoAd (id);
			// Each request gets 0.04s to finish before the next one.
			Engine.Run (0.04f);
		}
		// After all three ids, cash holds 100 and boosts holds 2.
		Assert.Equal (100, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (2, PlayerPrefs.GetInt ("boosts"));
	}

	[Fact]
	public void AdNetworksAreSetUpWhenASceneStarts ()
	{
		// A fresh manager and a false showFrame show that starting a scene sets both up again.
		AdsManager.Instance = new AdsManager ();
		MenuController.showFrame = false;
		Load ("Splash");
		Assert.True (MenuController.showFrame);
		// No time has run, so the splash's own interstitial is not counted, and each call logs
		// exactly one ad.
		AdsManager.Instance.ShowAdmobHeyzap ();
		AdsManager.Instance.showHeyzapUnity ();
		AdsManager.Instance.showBanner ();
		AdsManager.Instance.showNativeAds ("large");
		foreach (var ad in new[] { "AdMob: interstitial shown", "Heyzap: interstitial shown", "AdMob: banner shown", "AdMob: native ad shown" })
			Assert.Equal (1, Count (ad));
	}

	[Fact]
	public void AdSceneShowsTheAirpushAdAfter2s ()
	{
		Load ("AdScene");
		// Nothing from the ad network is shown before 1.9s, and the ad appears by 2.1s.
		Engine.Run (1.9f);
		Assert.Equal (0, Count ("Airpush"));
		Engine.Run (0.2f);
		Assert.Equal (1, Count ("Airpush: VAST 3D ad shown"));
	}

	[Fact]
	public void TrafficSpeedsUpTo130AndNoFurther ()
	{
		Load ("Island");
		Engine.Run (2);
		var body = GameObject.Find ("Traffic").GetComponent<Rigidbody> ();
		// After 2s, traffic moves at 95 to 105.
		Assert.InRange (body.velocity.magnitude, 95, 105);
		Engine.Run (2);
		Assert.InRange (body.velocity.magnitude, 130, 131);
		var top = body.velocity.magnitude;
		Engine.Run (1);
		// After 4s, traffic reaches 130 to 131, and one more second leaves the speed unchanged.
		Assert.Equal (top, body.velocity.magnitude);
	}

	[Fact]
	public void LowFuelWarnsAtMostOnceIn3sThenFuelEnds ()
	{
		Load ("Island");
		Engine.Run (55);
		// Over 55s, the low-fuel warning plays twice, with no fail yet.
		Assert.Equal (2, Count ("sound: fuelPlay"));
		Assert.False (UIManager.UM.lvlfail.activeSelf);
		Engine.Run (6);
		// Fuel runs out within the next 6s, and the fail screen names the reason.
		Assert.True (UIManager.UM.lvlfail.activeSelf);
		Assert.Equal ("FUEL END", UIManager.UM.FailReasonText.text);
	}
}
