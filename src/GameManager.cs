using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds what a scene's buttons share: the diamond count, the newest opened level, the sounds, analytics
/// and the level's time left. Win ends a level as won and saves what the next scenes read.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int diamondCount;
    public int acilanlevel;
    public AudioSource sesler;
    public AudioClip click;
    public AudioClip cashSound;
    public AudioClip explode;
    public AudioClip hiz;
    public GoogleAnalyticsV4 googleAnalityics;
    public float timeLeft;

    void Awake()
    {
        diamondCount = PlayerPrefs.GetInt("elmas");
        // A new player has level 1 open.
        acilanlevel = PlayerPrefs.GetInt("acilanlevel", 1);
    }

    void Update()
    {
        // Counts down while the level runs and stops at 0.
        timeLeft -= Time.deltaTime;
        if (timeLeft < 0)
        {
            timeLeft = 0;
        }
    }

    public void Win()
    {
        // The pieces go under the key Balls.Start reads them from; winning the newest level opens the next.
        if (SceneManager.GetActiveScene().buildIndex == acilanlevel)
        {
            PlayerPrefs.SetInt("parcaMain", FindObjectOfType<Balls>().pieceCount);
            acilanlevel++;
            PlayerPrefs.SetInt("acilanlevel", acilanlevel);
        }
        else
        {
            PlayerPrefs.SetInt("parca", FindObjectOfType<Balls>().pieceCount);
        }
        PlayerPrefs.SetInt("elmas", diamondCount);
    }
}
