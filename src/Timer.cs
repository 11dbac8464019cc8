/*
 * Counts a persistent hours/minutes/seconds countdown each frame and writes it to PlayerPrefs.
 * When it reaches zero it stops and makes the main menu's reward button interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public bool timer = true;
    
    public float hours;
    public float minutes = 59;
    public float secondes = 60;


    public void Awake()
    {
        // Keeps the timer's GameObject alive across scene loads, so the countdown continues while
        // scenes change.
        DontDestroyOnLoad(this);
    }
    
    
    void Start()
    {

        
        // Restores the saved countdown. Keys that were never saved keep the values above.
        hours = PlayerPrefs.GetFloat("hours", hours);
        minutes = PlayerPrefs.GetFloat("minutes", minutes);
        secondes = PlayerPrefs.GetFloat("secondes", secondes);

    }

    // Update is called once per frame
    void Update()
    {
        if (timer)
        {
            secondes -= Time.deltaTime;
        }

        // A borrow from minutes is checked first. A borrow from hours happens only on a later
        // frame, once seconds are non-negative again.
        if (secondes < 0)
        {
            minutes -= 1;
            // Example: 0h 1m -0.02s becomes 0h 0m 60s, which then counts down toward the stop
            // check.
            secondes = 60;
        }
        else if (minutes < 0)
        {
            hours -= 1;
            minutes = 59;
        }
        else if (hours == 0 && minutes == 0 && secondes <= 0.5)
        {
            timer = false;
            FindObjectOfType<MainMenuButtons>().rewardButton.interactable = true;
        }
        // Saved every frame, so a restart resumes from the latest value.
        PlayerPrefs.SetFloat("hours", hours);
        PlayerPrefs.SetFloat("minutes", minutes);
        PlayerPrefs.SetFloat("secondes", secondes);
    }
}
