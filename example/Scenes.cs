/*
 * Defines the build list and gives Engine an action that lays out each scene's objects and
 * components. Splash and Menu get their controllers, AdScene gets its ad object, and every other
 * name gets the shared race track. Add first links the fields that scene objects must share, then
 * fills each still-empty public engine-typed field with a new object named after the field. Scenes
 * are laid out while Engine is loading, so Awake and OnEnable run only after the whole layout
 * exists.
 */
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using AirpushSDK;

/// <summary>
/// The build list and each scene's layout, as Unity's scene files would hold it.
/// </summary>
public static class Scenes
{
	public static void Install ()
	{
		// Order matters: Main loads entry 0, and Application.loadedLevel is an index into this
		// list.
		Engine.Levels = new[] { "Splash", "Menu", "Island", "City", "HighWay", "SlumCity", "AdScene" };
		Engine.Build = Lay;
	}

	static void Lay (string scene)
	{
		switch (scene)
		{
		case "Splash":
			Add<splashManageScript> (new GameObject ("Splash"));
			Ads ();
			break;
		case "Menu":
			Add<MenuController> (new GameObject ("Menu"));
			// Add has already filled enoughCoins with a new object, and that object starts hidden.
			Add<shopController> (new GameObject ("Shop")).enoughCoins.SetActive (false);
			Add<playerController> (new GameObject ("Riders"));
			Add<SoundCountroller> (new GameObject ("Sound"));
			Add<HezapIncentivizedAD> (new GameObject ("RewardedVideo"));
			break;
		case "AdScene":
			Add<experianceAds> (new GameObject ("AdScene"));
			break;
		// Island, City, HighWay, SlumCity and any unlisted name share one track layout.
		default:
			Track ();
			break;
		}
	}

	static void Track ()
	{
		var ui = Add<UIManager> (new GameObject ("UI"));
		// Add filled these UIManager fields with new objects, and they are hidden here before the
		// scene wakes.
		foreach (var hidden in new[] { ui.pausemenu, ui.lvlfail, ui.deadscreen, ui.LoadingScreen, ui.nativeFrame })
			hidden.SetActive (false);
		Add<SoundManager> (new GameObject ("Sounds"));
		Add<UniversalManager> (new GameObject ("Environment"));
		var revivePanel = new GameObject ("RevivePanel");
		Add<revivePanelScript> (revivePanel);
		revivePanel.SetActive (false);
		var player = Tagged ("Player", "Player");
		// The Collider lets a hit command hand this object to another component's trigger handler.
		player.AddComponent<Collider> ();
		// The link runs before the automatic fill, so the bike's revivePanel is this shared panel
		// and not a new object.
		Add<playerBIKEControl> (player, bike => bike.revivePanel = revivePanel);
		var gamePlay = Add<GamePlayController> (new GameObject ("GamePlay"));
		var cameraViews = new[] { new GameObject ("View1"), new GameObject ("View2") };
		// Only the first view starts active, which matches BIKECamera's starting view index of 0.
		cameraViews[1].SetActive (false);
		var mainCamera = Tagged ("Main Camera", "MainCamera");
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<MotionBlur> ();
		// Add does not fill arrays, because GameObject[] is not an engine object type, so the
		// views are set here.
		Add<BIKECamera> (mainCamera).cameraViews = cameraViews;
		Add<NitrousIndicator> (new GameObject ("Nitrous"));
		var rewardAd = new GameObject ("VRAd");
		rewardAd.AddComponent<CubeSettings> ();
		rewardAd.AddComponent<AdvrEventSystem> ();
		rewardAd.SetActive (false);
		// The reward component shares the scene's gameplay controller, UI main screen, revive
		// panel and VR ad object instead of getting new ones.
		Add<RewardDemoScript> (new GameObject ("Reward"), reward => {
			reward.gameplayControllerScript = gamePlay;
			reward.menu = ui.mainscr;
			reward.rewardedAd = revivePanel;
			reward.rewardAd = rewardAd;
		});
		Ads ();
		// Coin and Traffic are the tags that the bike's trigger handler checks.
		Tagged ("Coin", "Coin").AddComponent<Collider> ();
		var traffic = Tagged ("Traffic", "Traffic");
		traffic.AddComponent<Collider> ();
		traffic.AddComponent<Rigidbody> ();
		Add<TestMove> (traffic).thrust = 50;
	}

	static void Ads ()
	{
		Add<adsShow> (new GameObject ("Ads"), ads => {
			ads.largeNativeID = "YOUR_ADMOB_NATIVE_UNIT_ID";
			ads.largeNativePosition = AdPosition.Bottom;
		});
	}

	static GameObject Tagged (string name, string tag)
	{
		return new GameObject (name) { tag = tag };
	}

	/// <summary>
	/// Adds the component, lets the scene link its shared fields, then gives each unset field of an
	/// engine type a new object named after the field.
	/// </summary>
	static T Add<T> (GameObject owner, Action<T> link = null) where T : Component
	{
		// Only public instance fields are filled; fields set by the link stay as they are, and
		// arrays or lists stay null.
		var component = owner.AddComponent<T> ();
		if (link != null)
			link (component);
		foreach (var field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (field.GetValue (component) == null && typeof (UnityEngine.Object).IsAssignableFrom (field.FieldType))
				field.SetValue (component, New (field.FieldType, field.Name));
		return component;
	}

	/// <summary>
	/// A Transform field gets a new object's transform. Any other component type gets a new object
	/// carrying that component. Any other engine type, such as AudioClip or Sprite, gets a new
	/// instance named after the field.
	/// </summary>
	static UnityEngine.Object New (Type type, string name)
	{
		if (type == typeof (GameObject))
			return new GameObject (name);
		if (type == typeof (Transform))
			return new GameObject (name).transform;
		if (typeof (Component).IsAssignableFrom (type))
			return new GameObject (name).AddComponent (type);
		var asset = (UnityEngine.Object)Activator.CreateInstance (type);
		asset.name = name;
		return asset;
	}
}
