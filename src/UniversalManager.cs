/*
 * At scene start, applies the environment stored in "EnvironmentSelect", which UIManager.levelFail
 * advances after each fail: day, evening or rain, with a matching skybox, light object and rain
 * effect.
 */
using UnityEngine;

public class UniversalManager : MonoBehaviour
{
  public GameObject rainEffect;
  public Material daySkyBox, evenSkybox, rainSkybox;
  public GameObject eveningLight,dayLight;
  // Use this for initialization
  void Start ()
  {
        print("EnvironmentSelect : "+PlayerPrefs.GetInt("EnvironmentSelect"));
        // A missing key reads as 0 (day); a value outside 0 to 2 leaves the scene as authored.
        if (PlayerPrefs.GetInt("EnvironmentSelect", 0) == 0)
        {
			rainEffect.SetActive(false);
			RenderSettings.skybox = daySkyBox;
			eveningLight.SetActive(false);
			dayLight.SetActive(true);
			// Only the day setting calls lightCheck, 0.2 seconds later in scaled time.
			Invoke("lightCheck",0.2f);
		}
		else if (PlayerPrefs.GetInt("EnvironmentSelect", 0) == 1) 
    {
			rainEffect.SetActive(false);
			RenderSettings.skybox = evenSkybox;
			eveningLight.SetActive(true);
			dayLight.SetActive(false);
			}
			else if (PlayerPrefs.GetInt("EnvironmentSelect", 0) == 2) 
    {
			rainEffect.SetActive(true);
			RenderSettings.skybox = rainSkybox;
			eveningLight.SetActive(false);
			dayLight.SetActive(false);
			}
		} 
  public void lightCheck()  
  {
     playerBIKEControl.instance.lightfun();
  }
}
