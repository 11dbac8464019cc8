/*
 * Loads and shows rewarded video ads. On a reward it saves the continue flag, the score and the
 * time, then reloads the current level.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = System.Object;

public class reklamodulzamanli : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
        RewardBasedVideoAd odulluReklam = RewardBasedVideoAd.Instance;
        DontDestroyOnLoad(this);
		
        // Loads the first ad at once, and OnAdClosed reloads one after each close.
        YeniReklamAl(null,null);
		
        odulluReklam.OnAdClosed += this.YeniReklamAl;
        // These events come from the shared RewardBasedVideoAd instance, so other scripts
        // subscribed to it also react.
        odulluReklam.OnAdRewarded += this.OyuncuyuOdullendir;
    }

    public void odulbutonu()
    {
        // Shows only the loaded ad. Any reward is handled in OyuncuyuOdullendir when the ad
        // reports one.
        RewardBasedVideoAd.Instance.Show();
    }
	

    public void YeniReklamAl(object sender, EventArgs args)
    {
        RewardBasedVideoAd odulluReklam =  RewardBasedVideoAd.Instance;
		
        AdRequest adRequest = new AdRequest.Builder().Build();
	
        odulluReklam.LoadAd(adRequest, "ca-app-pub-0000000000000000/0000000000");
    }
	
	
	
		
    private void OyuncuyuOdullendir(object sender, Reward odul)
    {

        // The same keys are written as in the other rewarded-ad handler, so the reloaded level
        // reads them the same way.
        PlayerPrefs.SetInt("devammi", 1);
        PlayerPrefs.SetInt("devamskor", PlayerPrefs.GetInt("skore"));
        Application.LoadLevel(Application.loadedLevel);
		    
        Debug.Log("skore player prefs:" + PlayerPrefs.GetInt("skore"));
        // Copies "zaman" into "zamanmi" alongside the score, so the time is kept for the reloaded
        // level.
        PlayerPrefs.SetFloat("zamanmi",PlayerPrefs.GetFloat("zaman"));
		Debug.Log("devammi player prefs:"+ PlayerPrefs.GetInt("devammi"));
	        Debug.Log("skore player prefs:" + PlayerPrefs.GetInt("skore"));
        Debug.Log("zaman player prefs:"+ PlayerPrefs.GetFloat("zaman"));


    }
	


}
