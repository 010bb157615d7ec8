using UnityEngine;
using Heyzap;

public class HezapIncentivizedAD : MonoBehaviour {

	/// <summary>
	/// Read by the display listener; it is set only when an ad is shown.
	/// </summary>
	public string rewardId;

	// Use this for initialization
	void Start () {
		HZIncentivizedAd.Fetch();

		HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {

			// "gm" adds 100 cash, "bstr" adds 2 boosts; any other id grants nothing.
			if(adState.Equals("incentivized_result_complete"))
			{
				// The user has watched the entire video and should be given a reward.

				if (rewardId == "gm")
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 100);
				else if (rewardId == "bstr")
					PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt ("boosts") + 2);
			} 
			if (adState.Equals ("incentivized_result_incomplete")) 
			{
				// The user did not watch the entire video and should not be given a reward.
			}
		};

		HZIncentivizedAd.SetDisplayListener (listener);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ShowMediationIncentivisedVideoAd(string id)
	{
		if (HZIncentivizedAd.IsAvailable ()) {
			HZIncentivizedAd.Show ();
			rewardId = id;
		}
	}
}
