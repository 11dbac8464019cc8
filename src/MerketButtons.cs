/*
 * Runs a shop screen with three tabs. It grants diamonds and trades them for four kinds of
 * power-up. Start loads the diamond total and the power-up counts from PlayerPrefs.
 * GameManager.diamondCount and the PowerUps counters hold the live values, and each change is
 * saved back right away. Local copies of the counts feed the "x N" labels. A purchase without
 * enough diamonds shows a panel and fires an animator trigger, and a coroutine fires a closing
 * trigger one second later. Tab switches and purchases log analytics screen events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class MerketButtons : MonoBehaviour
{

    /// <summary>
    /// Copies of the power-up counts used to build the labels; each purchase increments the copy
    /// and the matching PowerUps field together.
    /// </summary>
    public int bomb2;
    public int meteor2;
    public int time2;
    public int token2;
    private GameObject noDiamondPanel;

    public Text bombText;
    public Text meteorText;
    public Text timeText;
    public Text tokenText;

    public GameObject dia;
    public GameObject pow;
    public GameObject rew;


    public AudioSource sesler;
    public AudioClip click;
    public AudioClip cash;


    private void Start()
    {

        // Loads the saved diamond total before any purchase button reads it; a missing key gives
        // 0.
        FindObjectOfType<GameManager>().diamondCount = PlayerPrefs.GetInt("elmas");

        dia.SetActive(true);
        pow.SetActive(false);
        rew.SetActive(false);

        bomb2 = PlayerPrefs.GetInt("bombaSayisi");
        meteor2 = PlayerPrefs.GetInt("meteorSayisi");
        token2 = PlayerPrefs.GetInt("tokenSayisi");
        time2 = PlayerPrefs.GetInt("timeSayisi");

        // GameObject.Find only returns active objects, so the panel must be active in the scene
        // when Start runs; it is then hidden until a purchase fails.
        noDiamondPanel = GameObject.Find("noDiamondPanel");
        noDiamondPanel.SetActive(false);

        tokenText.text = "x " + token2.ToString();
        meteorText.text = "x " + meteor2.ToString();
        timeText.text = "x " + time2.ToString();

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Market acildi");

    }
    /// <summary>
    /// Rebuilds the bomb label from bomb2 every frame, while the other three labels are set only in
    /// Start and on purchase.
    /// </summary>
    public void Update()
    {

        bombText.text = "x " + bomb2.ToString();

    }
    /// <summary>
    /// Tab handlers each activate exactly one of dia, pow and rew; this matches the default Start
    /// sets, with the diamonds tab shown.
    /// </summary>
    public void DiamondsAc()
    {

        sesler.PlayOneShot(click, 1);

        dia.SetActive(true);
        pow.SetActive(false);
        rew.SetActive(false);

    }
    public void PowerAc()
    {
        sesler.PlayOneShot(click, 1);

        dia.SetActive(false);
        pow.SetActive(true);
        rew.SetActive(false);

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("PowerUps ekrani acildi");

    }

    public void RewAc()
    {
        sesler.PlayOneShot(click, 1);

        dia.SetActive(false);
        pow.SetActive(false);
        rew.SetActive(true);

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Reward ekrani acildi");

    }

    /// <summary>
    /// Grant handlers add a fixed amount to diamondCount and save it under "elmas" without any
    /// payment check; only this ten-diamond one plays the cash sound.
    /// </summary>
    public void OnDiomondAl()
    {
        sesler.PlayOneShot(cash, 1);
        FindObjectOfType<GameManager>().diamondCount += 10;
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);


        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("10 elmas Al'a Basıldı");
    }
    public void OtuzDiomondAl()
    {
        FindObjectOfType<GameManager>().diamondCount += 30;
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("30 elmas Al'a Basıldı");
    }
    public void ElliDiomondAl()
    {
        FindObjectOfType<GameManager>().diamondCount += 50;
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("50 elmas Al'a Basıldı");
    }
    public void YuzDiomondAl()
    {
        FindObjectOfType<GameManager>().diamondCount += 100;
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("100 elmas Al'a Basıldı");
    }
    public void ikiYuzElliDiomondAl()
    {
        FindObjectOfType<GameManager>().diamondCount += 250;
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("250 elmas Al'a Basıldı");
    }

    /// <summary>
    /// Costs 5 diamonds. With a balance of 7 it adds one bomb and leaves 2, and with 4 it changes
    /// nothing and takes the failure path. The check is &gt;=, so a balance of exactly 5 succeeds
    /// and drops to 0.
    /// </summary>
    public void BombAl()
    {

        if (FindObjectOfType<GameManager>().diamondCount >= 5)
        {
            FindObjectOfType<PowerUps>().bomb++;
            bomb2++;
            bombText.text = "x " + bomb2.ToString();
            FindObjectOfType<GameManager>().diamondCount -= 5;

            // Saves the PowerUps counter rather than bomb2, so the stored count follows PowerUps
            // if the two differ.
            PlayerPrefs.SetInt("bombaSayisi", FindObjectOfType<PowerUps>().bomb);
            PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);

            FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Marketten Bomba Aldı");
        }
        else
        {
            // Failure path: shows the panel and plays "noDiamond", then starts kapat by name so
            // the closing trigger follows a second later.
            noDiamondPanel.SetActive(true);

            FindObjectOfType<animationPanel>().anim.SetTrigger("noDiamond");

            StartCoroutine("kapat");

            FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Marketten Bomba Alamadı Yeterli Elması Yok!");
        }

    }


    /// <summary>
    /// Same flow as BombAl at a cost of 2 diamonds per meteor.
    /// </summary>
    public void meteorAl()
    {

        if (FindObjectOfType<GameManager>().diamondCount >= 2)
        {
            FindObjectOfType<PowerUps>().meteor++;
            meteor2++;
            meteorText.text = "x " + meteor2.ToString();
            FindObjectOfType<GameManager>().diamondCount -= 2;

            PlayerPrefs.SetInt("meteorSayisi", FindObjectOfType<PowerUps>().meteor);
            PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);

            FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Marketten Meteor Aldı");
        }
        else
        {
            noDiamondPanel.SetActive(true);

            FindObjectOfType<animationPanel>().anim.SetTrigger("noDiamond");

            StartCoroutine("kapat");

            FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Marketten Meteor Alamadı Yeterli Elması Yok!");
        }

    }

    /// <summary>
    /// Costs 1 diamond, so any positive balance buys one time power-up.
    /// </summary>
    public void timeAl()
    {

        if (FindObjectOfType<GameManager>().diamondCount >= 1)
        {
            FindObjectOfType<PowerUps>().time++;
            time2++;
            timeText.text = "x " + time2.ToString();
            FindObjectOfType<GameManager>().diamondCount -= 1;

            PlayerPrefs.SetInt("timeSayisi", FindObjectOfType<PowerUps>().time);
            PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);

            FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Marketten Time Aldı");
        }
        else
        {
            noDiamondPanel.SetActive(true);

            FindObjectOfType<animationPanel>().anim.SetTrigger("noDiamond");

            StartCoroutine("kapat");

            FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Marketten Time Alamadı Yeterli Elması Yok!");
        }

    }

    /// <summary>
    /// Same flow at a cost of 3 diamonds per token.
    /// </summary>
    public void tokenAl()
    {

        if (FindObjectOfType<GameManager>().diamondCount >= 3)
        {
            FindObjectOfType<PowerUps>().token++;
            token2++;
            tokenText.text = "x " + token2.ToString();
            FindObjectOfType<GameManager>().diamondCount -= 3;

            PlayerPrefs.SetInt("tokenSayisi", FindObjectOfType<PowerUps>().token);
            PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);

            FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Marketten Token Aldı");
        }
        else
        {
            noDiamondPanel.SetActive(true);

            FindObjectOfType<animationPanel>().anim.SetTrigger("noDiamond");

            StartCoroutine("kapat");

            FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Marketten Token Alamadı Yeterli Elması Yok!");
        }

    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so a time scale of zero holds back the trigger. Each
    /// failed purchase starts its own coroutine, and each one fires "diamondKapan".
    /// </summary>
    IEnumerator kapat()
    {
        yield return new WaitForSeconds(1f);
        FindObjectOfType<animationPanel>().anim.SetTrigger("diamondKapan");
    }

}
