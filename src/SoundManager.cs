/*
 * Plays short sound effects through the AS source and applies the saved mute settings: a
 * PlayerPrefs value of 0 for "BG" turns music on, and 0 for "Sounds" turns effects on. Start
 * publishes this instance through the static SM.
 */
using UnityEngine;
using AirpushSDK;

public class SoundManager : MonoBehaviour
{
	
	public AudioSource BGM;
	public AudioSource AS;
	public AudioSource traffic;
	public AudioSource raceSound;
	public AudioClip Coins,pickup,crash,button,breaks,fuelPlay,vespa,hurly,sporty;
	public bool muteON=false;
	public static SoundManager SM=null;
	/// <summary>
	/// This flag is shared by every instance. It lets the low-fuel clip play at most once per three
	/// seconds, and fuelFalse clears it through Invoke.
	/// </summary>
	public static bool fuelVol;
	void Start()
	{
		// Keeps the device screen from dimming or locking while this object is active.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SM=this;
		unmute();
		SoundsChk();
		fuelVol=false;
	}
	
		
	public void CoinPick()
	{
		AS.PlayOneShot(Coins, 0.3f);
		
	}
	
	public void pickUpSound()
	{
		AS.PlayOneShot(pickup);
		
	}
	public void BikeCrash()
	{
		AS.PlayOneShot(crash);
		
	}
	public void buttonClick()
	{
		AS.PlayOneShot(button);
		
	}
	
	public void ApplyBreak()
	{
		AS.PlayOneShot(breaks);
		
	}
	
	public void mute()
	{
		if(PlayerPrefs.GetInt("BG",1)==1)
		{
			BGM.mute = true;
			
			
		}
		
	}
	public void unmute()
	{
		print("Unmute"+PlayerPrefs.GetInt("BG"));
		
		if(PlayerPrefs.GetInt("BG")==0)
		{
			BGM.mute = false;
			// The traffic source is optional; an unassigned reference tests false and is skipped.
			if (traffic)
				traffic.mute = false;
			
		}
		else
		{
			BGM.mute=true;		
		}		
	}
	
	public void restartMusic()
	{
		
		if(PlayerPrefs.GetInt("BG")==0)
		{
			BGM.mute = false;
			BGM.Play();
			
		}
		if(PlayerPrefs.GetInt("Sounds")==0)
		{
			AS.mute = false;
			raceSound.mute=false;
			
		}
		
			
	}
	
	public void SoundsChk()
	{
		if(PlayerPrefs.GetInt("Sounds")==0)
		{
			AS.mute = false;
			raceSound.mute=false;
		}
		
		else
		{
			
			AS.mute = true;
			raceSound.mute=true;
		}	
	}
	public void fuelFalse()
	{
		fuelVol=false;
	}
	public void lowFuelSound()
	{ 
		if(fuelVol==false)
		{
			fuelVol=true;
			AS.PlayOneShot(fuelPlay, 0.3f);
			// The string must match the method name exactly, or Invoke silently does nothing and
			// the clip never plays again.
			Invoke("fuelFalse",3);
						
		}
		
		
	}
	
	
	
	
}
