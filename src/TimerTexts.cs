/*
 * Shows the Timer's countdown on the main menu by writing the hours, minutes and seconds into
 * child texts of the "Reward" object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimerTexts : MonoBehaviour
{
    
    Text H;
    Text M;
    Text S;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {



        // Runs only in build index 0, where the "Reward" object is expected to exist.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            // Child order matters: child 2 holds hours, child 1 minutes and child 3 seconds. The
            // texts are looked up again every frame.
            H = GameObject.Find("Reward").transform.GetChild(2).GetComponent<Text>();
            M = GameObject.Find("Reward").transform.GetChild(1).GetComponent<Text>();
            S = GameObject.Find("Reward").transform.GetChild(3).GetComponent<Text>();


            // "f0" rounds to a whole number, e.g. 59.6 seconds shows as "60s".
            S.text = FindObjectOfType<Timer>().secondes.ToString("f0") + "s";
            M.text = FindObjectOfType<Timer>().minutes.ToString("f0") + "m:";
            H.text = FindObjectOfType<Timer>().hours.ToString("F0") + "h:";
        }



    }
}
