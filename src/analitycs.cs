/*
 * Starts an analytics session and logs the scene that was open at startup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class analitycs : MonoBehaviour
{
    public GoogleAnalyticsV4 analiytics;
    
    public void Awake()
    {
        // Because the object persists across scenes, Start runs only once, so only the first scene
        // is logged.
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        analiytics.StartSession();
        analiytics.LogScreen("Level " + SceneManager.GetActiveScene().buildIndex+" acildi");
        

    }

    
    
}
