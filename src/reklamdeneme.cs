/*
 * Loads and shows a rewarded video ad. The reward button also resets the Timer's countdown and
 * grants diamonds.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class reklamdeneme : MonoBehaviour {
	
	void Start () {
		
		
		RewardBasedVideoAd odulluReklam = RewardBasedVideoAd.Instance;
		DontDestroyOnLoad(this);
		
		// Requests the first ad right away. The OnAdClosed subscription then loads a fresh ad
		// after every close.
		YeniReklamAl(null,null);
		
		odulluReklam.OnAdClosed += this.YeniReklamAl;
		// These handlers subscribe to the shared RewardBasedVideoAd instance, so any other
		// subscriber also receives the same events.
		odulluReklam.OnAdRewarded += this.OyuncuyuOdullendir;
		gameObject.tag = "reklam";
		
	}
	
	public void odulbutonu()
	{
		RewardBasedVideoAd.Instance.Show();

		// The 3 diamonds are granted when the button is pressed, before the ad reports a reward.
		FindObjectOfType<GameManager>().diamondCount += 3;
		// Saved at once: the rewarded ad reloads the scene, and GameManager reads "elmas" anew.
		PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);
		// Restarts the countdown at 2h 2m 2s and disables the button until Timer re-enables it.
		FindObjectOfType<Timer>().hours = 2;
		FindObjectOfType<Timer>().minutes = 2;
		FindObjectOfType<Timer>().secondes = 2;
		FindObjectOfType<Timer>().timer = true;
		FindObjectOfType<MainMenuButtons>().rewardButton.interactable = false;
	}
	

	public void YeniReklamAl(object sender, EventArgs args)
	{
		RewardBasedVideoAd odulluReklam =  RewardBasedVideoAd.Instance;
		
		AdRequest adRequest = new AdRequest.Builder().Build();
	
		odulluReklam.LoadAd(adRequest, "ca-app-pub-0000000000000000/0000000000");
	}
	
	
	
		
		private void OyuncuyuOdullendir(object sender, Reward odul)
		{

		    Debug.Log("Ödül türü: " + odul.Type);
		    
	
		    
		    // Sets "devammi" to 1 and copies "skore" into "devamskor", then reloads the current
		    // level.
		    PlayerPrefs.SetInt("devammi", 1);
		    PlayerPrefs.SetInt("devamskor", PlayerPrefs.GetInt("skore"));
		    Application.LoadLevel(Application.loadedLevel);
		    Debug.Log("devam ediyormu zaman" +PlayerPrefs.GetFloat("kaldiginyerden"));
		    Debug.Log("skore player prefs:" + PlayerPrefs.GetInt("skore"));


		}
	

}



//reward based video
//odullu video
