/*
 * Restores music and sound-effect mute settings from PlayerPrefs at start, keeps each on/off
 * indicator pair in step with its AudioSource, and plays one-shot effect clips. The button
 * handlers write the same "BG" and "Sounds" keys that Start reads, with 0 meaning on and 1 meaning
 * off.
 */
using UnityEngine;

public class SoundCountroller : MonoBehaviour {

	public AudioSource bgMusic;
	public AudioSource audioSoundSource;

	public AudioClip  clickSound;
	public AudioClip swipeSound;

	public GameObject musicOnGO;
	public GameObject musicOffGO;

	public GameObject soundOnGO;
	public GameObject soundOffGo;

	/// <summary>
	/// Assigned only in Start, so it stays unset until this component's Start runs.
	/// </summary>
	public static SoundCountroller instance;

	// Use this for initialization
	void Start () {
		instance = this;
		// GetInt returns 0 for a missing key, so music starts unmuted on first launch.
		if (PlayerPrefs.GetInt("BG") == 0) 
		{
			bgMusic.mute = false;
			musicOnGO.SetActive (true);
			musicOffGO.SetActive (false);
		}
		else
		{
			bgMusic.mute = true;
			musicOnGO.SetActive (false);
			musicOffGO.SetActive (true);
		}

		if (PlayerPrefs.GetInt("Sounds") == 0) 
		{
			soundOnGO.SetActive (true);
			soundOffGo.SetActive (false);
			audioSoundSource.mute = false;
		}
		else 
		{
			soundOnGO.SetActive (false);
			soundOffGo.SetActive (true);
			audioSoundSource.mute = true;
		}
	}

	public void swipeButtonClick()
	{
		// Plays through the effects source, so it is silent while sounds are muted.
		audioSoundSource.PlayOneShot(swipeSound);
	}

	public void soundButtonClick()
	{
		audioSoundSource.PlayOneShot(clickSound);
	}

	public void soundOffButtonClick()
	{
		// Saving 1 makes Start restore the muted state on the next launch.
		PlayerPrefs.SetInt("Sounds",1);
		soundOnGO.SetActive (false);
		soundOffGo.SetActive (true);
		audioSoundSource.mute = true;
	}

	public void soundOnButtonClick()
	{
		PlayerPrefs.SetInt("Sounds",0);
		soundOnGO.SetActive (true);
		soundOffGo.SetActive (false);
		audioSoundSource.mute = false;
	}

	public void musicOffButtonClick()
	{
		PlayerPrefs.SetInt("BG",1);
		musicOnGO.SetActive (false);
		musicOffGO.SetActive (true);
		bgMusic.mute = true;
	}

	public void musicOnButtonClick()
	{
		PlayerPrefs.SetInt("BG",0);
		musicOnGO.SetActive (true);
		musicOffGO.SetActive (false);
		bgMusic.mute = false;
	}
		
	// Update is called once per frame
	void Update () {


	}
}
