/*
 * Runs the main menu's info panel, leaderboard button and task panel, and hands out one-time
 * rewards for collected-piece milestones. Tasks reads the piece count from AwakeScript and enables
 * the claim button for the current band, showing or hiding the alert image. Each claim method
 * plays the cash sound, sets its in-memory flag, calls Tasks, adds diamonds, bombs or meteors on
 * GameManager or PowerUps, and writes the new totals plus a per-button claimed key to PlayerPrefs.
 * OpenTaskPanel reads those keys back so claimed buttons stay disabled after a restart.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;
using System.Security.Cryptography;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Monetization;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using Image = UnityEngine.UI.Image;
public class MainMenuButtons : MonoBehaviour
{
    public GameObject alertImage;
    public Image cek, wrong;
    public GameObject taskPanel;
    public GameObject infoPanel;
    /// <summary>
    /// Claim flags live only in memory and start false on each load; Tasks reads on, elli, yuz,
    /// ikielli and besyuz to keep a claimed band from showing the alert again.
    /// </summary>
    public bool first, on, elli, yuz, ikielli, besyuz;
    private void Start()
    {
        taskPanel.SetActive(false);
        infoPanel.SetActive(false);
        rewardButton.interactable = false;

        // Every claim method writes 2 to this key, so after any reward is claimed the alert starts
        // hidden; GetInt returns 0 for a missing key, so a fresh install shows it.
        if (PlayerPrefs.GetInt("uyariKapa") == 2)
        {
            alertImage.SetActive(false);
        }
        // Activating Play Games makes it the Social.Active platform that ShowLeaderBoard opens.
        PlayGamesPlatform.Activate();
    }
   /// <summary>
   /// Plays the click sound through GameManager's audio source, opens the leaderboard UI and logs
   /// the screen to analytics.
   /// </summary>
   public void ShowLeaderBoard()
    {
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1f);
        Social.Active.ShowLeaderboardUI();

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("LeaderBoarda Bakıldı");
    }

    public void infoPanelAc()
    {
        infoPanel.SetActive(true);
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1f);
    }
    public void infoPanelKapat()
    {
        infoPanel.SetActive(false);
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1f);
    }
    /// <summary>
    /// Passes the press on to reklamdeneme.odulbutonu; nothing else happens here.
    /// </summary>
    public void RewardButonu()
    {
        FindObjectOfType<reklamdeneme>().odulbutonu();
    }

    public void OpenTaskPanel()
    {
        taskPanel.SetActive(true);

        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1f);
        // Tasks must run before the PlayerPrefs checks below: it may enable the current band's
        // button because the in-memory flags are false after a restart, and the checks then turn
        // claimed buttons back off.
        Tasks();
        // The first-start gift ignores the piece count and is enabled whenever its key is not 1.
        if (PlayerPrefs.GetInt("firstButonKapa") == 1)
        {
            firstStart.interactable = false;
            alertImage.SetActive(false);

        }
        else
        {
            firstStart.interactable = true;
        }
        if (PlayerPrefs.GetInt("onButonKapa") == 1)
        {

            on_break.interactable = false;
            alertImage.SetActive(false);

        }
        if (PlayerPrefs.GetInt("elliButonKapa") == 1)
        {

            elli_break.interactable = false;
            alertImage.SetActive(false);

        }
        if (PlayerPrefs.GetInt("yuzButonKapa") == 1)
        {

            yuz_break.interactable = false;
            alertImage.SetActive(false);

        }
        if (PlayerPrefs.GetInt("ikielliButonKapa") == 1)
        {

            ikielli_break.interactable = false;
            alertImage.SetActive(false);

        }
        if (PlayerPrefs.GetInt("besyuzButonKapa") == 1)
        {
            besyuz_break.interactable = false;
            alertImage.SetActive(false);

        }

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Task Panele Bakıldı");
    }
    public void CloseTaskPanel()
    {
        taskPanel.SetActive(false);
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1f);
    }


    public Button on_break;
    public Button elli_break;
    public Button yuz_break;
    public Button ikielli_break;
    public Button besyuz_break;
    public Button rewardButton;
    public Button firstStart;
    /// <summary>
    /// Grants 5 diamonds once; the total is saved under "elmas" at once so it survives a restart,
    /// and the claimed key keeps the button off in later sessions.
    /// </summary>
    public void firtsStartGift()
    {
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().cashSound, 1f);
        first = true;
        Tasks();

        FindObjectOfType<GameManager>().diamondCount += 5;
        firstStart.interactable = false;
        alertImage.SetActive(false);
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);
        PlayerPrefs.SetInt("firstButonKapa", 1);
        PlayerPrefs.SetInt("uyariKapa", 2);
    }
    public void On_BreakPiece()
    {
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().cashSound, 1f);
        // Set before Tasks so its 10–49 branch does not enable this button again.
        on = true;
        Tasks();
        
        FindObjectOfType<GameManager>().diamondCount += 5;
        on_break.interactable = false;
        alertImage.SetActive(false);
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);
        PlayerPrefs.SetInt("onButonKapa", 1);
        PlayerPrefs.SetInt("uyariKapa", 2);

    }
    public void Elli_BreakPiece()
    {

        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().cashSound, 1f);
        elli = true;
        Tasks();
        
        elli_break.interactable = false;
        alertImage.SetActive(false);
        // The 50 tier gives one bomb and one meteor, saved under "bombaSayisi" and "meteorSayisi".
        FindObjectOfType<PowerUps>().bomb++;
        FindObjectOfType<PowerUps>().meteor++;
        PlayerPrefs.SetInt("bombaSayisi", FindObjectOfType<PowerUps>().bomb);
        PlayerPrefs.SetInt("meteorSayisi", FindObjectOfType<PowerUps>().meteor);
        PlayerPrefs.SetInt("elliButonKapa", 1);
        PlayerPrefs.SetInt("uyariKapa", 2);
    }
    public void Yuz_BreakPiece()
    {
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().cashSound, 1f);
        yuz = true;
        Tasks();

        yuz_break.interactable = false;
        alertImage.SetActive(false);
        // The 100 tier gives three bombs and no diamonds.
        FindObjectOfType<PowerUps>().bomb += 3;
        PlayerPrefs.SetInt("bombaSayisi", FindObjectOfType<PowerUps>().bomb);
        PlayerPrefs.SetInt("uyariKapa", 2);
        PlayerPrefs.SetInt("yuzButonKapa", 1);
    }
    public void IkıElli_BreakPiece()
    {
     
        ikielli = true;
        Tasks();

        ikielli_break.interactable = false;
        alertImage.SetActive(false);
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().cashSound, 1f);
        // The 250 tier gives 10 diamonds, saved the same way as the other diamond rewards.
        FindObjectOfType<GameManager>().diamondCount += 10;
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);
        PlayerPrefs.SetInt("ikielliButonKapa", 1);
        PlayerPrefs.SetInt("uyariKapa", 2);

    }
    public void Besyuz_BreakPiece()
    {
        besyuz = true;
        Tasks();

        besyuz_break.interactable = false;
        alertImage.SetActive(false);
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().cashSound, 1f);
        // The 500 tier gives both 20 diamonds and 5 bombs, each saved under its own key.
        FindObjectOfType<GameManager>().diamondCount += 20;
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);
        FindObjectOfType<PowerUps>().bomb += 5;
        PlayerPrefs.SetInt("bombaSayisi", FindObjectOfType<PowerUps>().bomb);
        PlayerPrefs.SetInt("besyuzButonKapa", 1);
        PlayerPrefs.SetInt("uyariKapa", 2);
    }

    /// <summary>
    /// Chooses a band from AwakeScript.parcaSayisi: 10–49, 50–99, 100–249, 250–499 or 500–999. Each
    /// band enables its own button and disables only the previous band's. The alert is shown unless
    /// that band's flag is set. For example, 120 pieces enables yuz_break, disables elli_break and
    /// shows the alert unless yuz is true. Below 10 only the alert is hidden, and at 1000 or more
    /// no branch matches and nothing changes.
    /// </summary>
    public void Tasks()
    {
        if (FindObjectOfType<AwakeScript>().parcaSayisi < 10)
        {
            alertImage.SetActive(false);
        }
        // Unlike the higher bands, this band changes the button and alert only while on is false.
        if (FindObjectOfType<AwakeScript>().parcaSayisi >= 10 && FindObjectOfType<AwakeScript>().parcaSayisi < 50)
        {
            if (!on)
            {
                on_break.interactable = true;
                alertImage.SetActive(true);
            }

        }
        else if (FindObjectOfType<AwakeScript>().parcaSayisi >= 50 && FindObjectOfType<AwakeScript>().parcaSayisi < 100)
        {
            // Enabled here regardless of the flag; a claimed button is turned off again by the
            // claim method or by OpenTaskPanel's PlayerPrefs checks.
            elli_break.interactable = true;
            on_break.interactable = false;
            alertImage.SetActive(true);
            if (elli)
            {
                Debug.Log("buraya girdi 50 parca toplanmış");
                alertImage.SetActive(false);
            }

        }
        else if (FindObjectOfType<AwakeScript>().parcaSayisi >= 100 && FindObjectOfType<AwakeScript>().parcaSayisi < 250)
        {
            yuz_break.interactable = true;
            elli_break.interactable = false;
            alertImage.SetActive(true);
            if (yuz)
            {

                alertImage.SetActive(false);
            }


        }
        else if (FindObjectOfType<AwakeScript>().parcaSayisi >= 250 && FindObjectOfType<AwakeScript>().parcaSayisi < 500)
        {
            ikielli_break.interactable = true;
            yuz_break.interactable = false;
            alertImage.SetActive(true);
            if (ikielli)
            {

                alertImage.SetActive(false);
            }


        }
        else if (FindObjectOfType<AwakeScript>().parcaSayisi >= 500 && FindObjectOfType<AwakeScript>().parcaSayisi < 1000)
        {
            besyuz_break.interactable = true;
            ikielli_break.interactable = false;
            alertImage.SetActive(true);
            if (besyuz)
            {
                alertImage.SetActive(false);
            }


        }



    }

}
