/*
 * Runs the splash screen on timers. After 6 seconds it may show an ad; after 8 seconds it starts
 * loading "Menu" asynchronously, and Update copies the load progress into the slider.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;

public class splashManageScript : MonoBehaviour {
	public Slider slider;
	AsyncOperation asyncOp;
	public bool is_splash;
	/// <summary>
	/// Because this is static, the ad is requested at most once per app run, even if the splash
	/// scene loads again.
	/// </summary>
	public static bool ads=true;
	string levelName;
	
	void Awake()
	{
		
			Invoke("load_level",8f);
		
		
	
	
		Invoke("Banner",6f);
		
	}
	
	void Update () {
		if (asyncOp != null) 
		{
			if (!asyncOp.isDone) {
				slider.value = asyncOp.progress;
			} 
		} 
	}
	
	void load_level()
	{
		
		levelName = "Menu";
		StartCoroutine("LoadLevel"); 
	}
	
	IEnumerator LoadLevel() 
	{ 
		asyncOp = Application.LoadLevelAsync(levelName); 
		
		return null; 
	} 
	
	public void Banner()
	{
		// A stored "adfree" value other than 0 skips the ad entirely.
		if(PlayerPrefs.GetInt("adfree",0)==0)
		{
			if(ads==true)
			{
				ads=false;
				if(!Application.isEditor)
				{
					AdsManager.Instance.ShowAdmobHeyzap();
				
				}
		
				print("inter");
				
			}
			
			
		}
		
	}
}
