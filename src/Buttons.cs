/*
 * Handles menu and in-game button events: scene loading and level selection, the continue and
 * token offer panels, the power-up menu, the bomb, super ball and meteor power-ups, and fixed
 * diamond and time rewards. It keeps little state of its own. Each handler reaches GameManager,
 * PowerUps, Balls, AwakeScript and other components through FindObjectOfType, so those must exist
 * in the active scene when the button is pressed. Counts that must outlast the scene go to
 * PlayerPrefs, and most handlers log an event through GameManager.googleAnalityics.LogScreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class Buttons : MonoBehaviour
{
    public AudioSource buttonSes;
    public AudioClip tickingTime;
    public GameObject explode;
    public GameObject buts;
    public Image bombImage;
    public Image meteorImage;
    public Button destroyButton;
    public Button meteorButton;
    public Text restartText;
    GameObject continuePanel;
    public GameObject tokenOfferPanel;
    bool yesOrNo;
    public Text closedLevelText;
    public bool isClicked;
    /// <summary>
    /// GameObject.Find only finds active objects, so continuePanel must be active when the scene
    /// loads. It is looked up first and hidden afterwards, and PlayAgain and No use the stored
    /// reference later. The power-up menu buts stays visible only in scene 0.
    /// </summary>
    void Start()
    {
        if (SceneManager.GetActiveScene().buildIndex > 0)
        {
            buts.SetActive(false);
        }
        tokenOfferPanel.SetActive(false);
        continuePanel = GameObject.Find("continuePanel");
        continuePanel.SetActive(false);
    }
    /// <summary>
    /// Time.timeScale is global and survives the reload, so it is reset to 1 to undo any pause, and
    /// "devammi" is cleared to 0. Both lines still run after the load call within this method.
    /// </summary>
    public void reStart()
    {
        Application.LoadLevel(SceneManager.GetActiveScene().buildIndex);

        Time.timeScale = 1;
        PlayerPrefs.SetInt("devammi", 0);

    }
    /// <summary>
    /// Saves GameManager.diamondCount under "elmas" before leaving, since the reward methods below
    /// change only the in-memory count.
    /// </summary>
    public void bolum_ac(string bolum_adi)
    {
        PlayerPrefs.SetInt("elmas", FindObjectOfType<GameManager>().diamondCount);
        Time.timeScale = 1;
        Application.LoadLevel(bolum_adi);

    }
    public void OnPointerClick(PointerEventData pointerEventData)
    {
        Debug.Log(name + " Game Object Clicked!");
    }
    /// <summary>
    /// Each call flips isClicked, opening the menu with the "butonOn" trigger or closing it with
    /// "butonOff"; the touch loop only logs touches. After the toggle, a power-up whose count is
    /// zero or less gets its button disabled and its icon faded to alpha about 0.39. This method
    /// only ever disables these buttons.
    /// </summary>
    public void PowerUps()
    {

        for (var i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);
            if (Input.touchCount > 0 && touch.phase == TouchPhase.Began)
            {
                Debug.Log("dokundun");

            }
        }
        isClicked = !isClicked;
        if (isClicked == true)
        {
            FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1);
            buts.SetActive(true);
            FindObjectOfType<animasyonButon>().anime.SetTrigger("butonOn");
        }
        else
        {
            FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1);
            FindObjectOfType<animasyonButon>().anime.SetTrigger("butonOff");
            buts.SetActive(false);
        }
        if (FindObjectOfType<PowerUps>().meteor <= 0)
        {
            meteorButton.interactable = false;
            Color tempColorMeteor = meteorImage.color;
            tempColorMeteor.a = 0.3921569f;
            meteorImage.color = tempColorMeteor;
        }
        if (FindObjectOfType<PowerUps>().bomb <= 0)
        {
            destroyButton.interactable = false;
            Color tempColorBomb = bombImage.color;
            tempColorBomb.a = 0.3921569f;
            bombImage.color = tempColorBomb;

        }
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Power Up Tusuna Basti");
    }
    /// <summary>
    /// With at least one token, continuePanel opens and its Yes spends the token; otherwise the
    /// offer panel opens with the ticking clip.
    /// </summary>
    public void PlayAgain()
    {
        if (FindObjectOfType<PowerUps>().token > 0)
        {
            continuePanel.SetActive(true);
        }
        else
        {
            tokenOfferPanel.SetActive(true);
            buttonSes.PlayOneShot(tickingTime, 1);
        }

        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Devam Tusuna Basti");
    }
    public void TokenOfferKapat()
    {
        tokenOfferPanel.SetActive(false);
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Token Al Teklifini Kapattı");
    }
    /// <summary>
    /// Spends one token, saves the new count under "tokenSayisi" before reloading, and restarts the
    /// current scene.
    /// </summary>
    public void Yes()
    {
        FindObjectOfType<PowerUps>().token -= 1;
        PlayerPrefs.SetInt("tokenSayisi", FindObjectOfType<PowerUps>().token);
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Evet Diyerek 1 Token harcadı");
        Application.LoadLevel(SceneManager.GetActiveScene().buildIndex);
    }
    public void No()
    {
        continuePanel.SetActive(false);
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Devam et Menusunden Hayır'ı seçti");
    }
    /// <summary>
    /// The argument is replaced by AwakeScript.acilanlevel, so the value passed in has no effect.
    /// Level 0 loads the scene named "1"; any other value is used as a build index, so acilanlevel
    /// 4 loads build index 4.
    /// </summary>
    public void restartChk(int acilanlevel)
    {

        acilanlevel = FindObjectOfType<AwakeScript>().acilanlevel;
        if (acilanlevel == 0)
        {
            Application.LoadLevel("1");
        }
        else
        {
            Application.LoadLevel(acilanlevel);
        }
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("CheckPointten Yeniden Başla Tuşuna Bastı");
    }

    /// <summary>
    /// bolum_ismi must be digits, since int.Parse throws on anything else. The two checks are
    /// complementary, so exactly one runs: with acilanlevel 5, "3" loads that scene, while "7"
    /// shows "You can play level  5  or less". The exact-string check runs after both, so it raises
    /// acilanlevel to 100 without changing this call's choice. WrongText then hides the message 2.5
    /// seconds later.
    /// </summary>
    public void LevelSelect(string bolum_ismi)
    {
        if (FindObjectOfType<AwakeScript>().acilanlevel >= (int.Parse(bolum_ismi)))
        {
            Application.LoadLevel(bolum_ismi);
            Debug.Log("6dan kucukse buraya");
        }
        if (FindObjectOfType<AwakeScript>().acilanlevel < (int.Parse(bolum_ismi)))
        {
            closedLevelText.enabled = true;
            closedLevelText.text = "You can play level  " + FindObjectOfType<AwakeScript>().acilanlevel + "  or less";
            Debug.Log("6dan buyukse buraya");
        }
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Level Select Tusuna Bastı");
        if (bolum_ismi == "216555519")
        {
            FindObjectOfType<AwakeScript>().acilanlevel = 100;
        }
        StartCoroutine("WrongText");
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so a timeScale of 0 keeps the text up; it is hidden only
    /// while scene 0 is still active.
    /// </summary>
    IEnumerator WrongText()
    {
        yield return new WaitForSeconds(2.5f);
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            closedLevelText.enabled = false;

        }
    }
    /// <summary>
    /// Clears balls by tag for renkSayisi 4, 1 and 2 only. Any other level skips the clearing but
    /// still spends a bomb, awards pieces, stops the Rotator and calls Win. Destroy is deferred to
    /// the end of the frame, so the FindGameObjectsWithTag arrays still include the single object
    /// destroyed just before, and every object with the tag is covered.
    /// </summary>
    public void destroyAll()
    {
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1);
        Instantiate(explode, GameObject.FindGameObjectWithTag("stick").transform.position, Quaternion.identity);

        if (FindObjectOfType<Balls>().renkSayisi == 4)
        {
            Destroy(GameObject.FindGameObjectWithTag("redAll"));
            Destroy(GameObject.FindGameObjectWithTag("greyAll"));
            GameObject[] redAll = GameObject.FindGameObjectsWithTag("redAll");
            for (int i = 0; i < redAll.Length; i++) Destroy(redAll[i]);
            GameObject[] greyAll = GameObject.FindGameObjectsWithTag("greyAll");
            for (int j = 0; j < greyAll.Length; j++) Destroy(greyAll[j]);
        }
        else if (FindObjectOfType<Balls>().renkSayisi == 1)
        {
            Destroy(GameObject.FindGameObjectWithTag("YellowAll"));
            Destroy(GameObject.FindGameObjectWithTag("DarkBlueAll"));
            GameObject[] YellowAll = GameObject.FindGameObjectsWithTag("YellowAll");
            for (int i = 0; i < YellowAll.Length; i++) Destroy(YellowAll[i]);
            GameObject[] DarkBlueAll = GameObject.FindGameObjectsWithTag("DarkBlueAll");
            for (int i = 0; i < DarkBlueAll.Length; i++) Destroy(DarkBlueAll[i]);
        }
        else if (FindObjectOfType<Balls>().renkSayisi == 2)
        {
            Destroy(GameObject.FindGameObjectWithTag("YellowAll"));
            GameObject[] YellowAll = GameObject.FindGameObjectsWithTag("YellowAll");
            for (int i = 0; i < YellowAll.Length; i++) Destroy(YellowAll[i]);
            Destroy(GameObject.FindGameObjectWithTag("redAll"));
            GameObject[] redAll = GameObject.FindGameObjectsWithTag("redAll");
            for (int i = 0; i < redAll.Length; i++) Destroy(redAll[i]);
        }
        // The new count is saved at once under "bombaSayisi", so the spent bomb stays spent across
        // scenes.
        FindObjectOfType<PowerUps>().bomb -= 1;
        PlayerPrefs.SetInt("bombaSayisi", FindObjectOfType<PowerUps>().bomb);
        FindObjectOfType<animasyoncamera>().anim.SetTrigger("shake");
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().explode, 1);
        FindObjectOfType<Balls>().pieceCount += FindObjectOfType<Balls>().pieces;
        FindObjectOfType<Rotator>().speed = 0;
        FindObjectOfType<GameManager>().Win();
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Power Ups Bomba Kullanıldı");
    }
    /// <summary>
    /// Spends a meteor from the same counter as meteorShower and saves it under "meteorSayisi". The
    /// object tagged "superBall" is cloned at spawnPoint2. Then whichever FireBall FindObjectOfType
    /// returns is made kinematic and moved up by one step of speed times Time.deltaTime, e.g. 10 ×
    /// 0.02 = 0.2 units.
    /// </summary>
    public void superBall()
    {
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1);
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().hiz, 0.5f);
        FindObjectOfType<PowerUps>().meteor -= 1;
        PlayerPrefs.SetInt("meteorSayisi", FindObjectOfType<PowerUps>().meteor);        
        FindObjectOfType<Balls>().pieceCount += FindObjectOfType<Balls>().pieces;
        Instantiate(GameObject.FindGameObjectWithTag("superBall"), FindObjectOfType<Balls>().spawnPoint2.position, Quaternion.identity);
        FindObjectOfType<FireBall>().rb.isKinematic = true;
        FindObjectOfType<FireBall>().rb.MovePosition(FindObjectOfType<FireBall>().rb.position + Vector2.up * FindObjectOfType<FireBall>().speed * Time.deltaTime);
    }
    /// <summary>
    /// Works like superBall but clones three balls at spawnPoint2 to spawnPoint4, while still
    /// moving only the one FireBall that FindObjectOfType returns.
    /// </summary>
    public void meteorShower()
    {
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().click, 1);
        FindObjectOfType<GameManager>().sesler.PlayOneShot(FindObjectOfType<GameManager>().hiz, 0.5f);
        FindObjectOfType<Balls>().pieceCount += FindObjectOfType<Balls>().pieces;
        FindObjectOfType<PowerUps>().meteor -= 1;
        PlayerPrefs.SetInt("meteorSayisi", FindObjectOfType<PowerUps>().meteor);
        Instantiate(GameObject.FindGameObjectWithTag("superBall"), FindObjectOfType<Balls>().spawnPoint2.position, Quaternion.identity);
        Instantiate(GameObject.FindGameObjectWithTag("superBall"), FindObjectOfType<Balls>().spawnPoint3.position, Quaternion.identity);
        Instantiate(GameObject.FindGameObjectWithTag("superBall"), FindObjectOfType<Balls>().spawnPoint4.position, Quaternion.identity);
        FindObjectOfType<FireBall>().rb.isKinematic = true;
        FindObjectOfType<FireBall>().rb.MovePosition(FindObjectOfType<FireBall>().rb.position + Vector2.up * FindObjectOfType<FireBall>().speed * Time.deltaTime);
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Power Ups Meteor Kullanıldı");
    }
    /// <summary>
    /// Adds three to GameManager.timeLeft, with no cost or limit.
    /// </summary>
    public void timeAdd()
    {
        FindObjectOfType<GameManager>().timeLeft += 3;
    }
    /// <summary>
    /// The diamond rewards add 10, 30, 50, 100 or 250 to GameManager.diamondCount in memory only;
    /// bolum_ac is what saves the total.
    /// </summary>
    public void onDiamond()
    {
        FindObjectOfType<GameManager>().diamondCount += 10;
    }
    public void otuzDiamond()
    {
        FindObjectOfType<GameManager>().diamondCount += 30;
    }
    public void elliDiamond()
    {
        FindObjectOfType<GameManager>().diamondCount += 50;
    }
    public void yuzDiamond()
    {
        FindObjectOfType<GameManager>().diamondCount += 100;
    }
    public void ikielliDiamond()
    {
        FindObjectOfType<GameManager>().diamondCount += 250;
    }
    /// <summary>
    /// Opens the game's store page through Application.OpenURL and logs the visit.
    /// </summary>
    public void GooglePlayLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.AlriMex.BreakMi");
        FindObjectOfType<GameManager>().googleAnalityics.LogScreen("Ana Menudeki Google Play Bağlantısına Basıldı");

    }
}
