using UnityEngine;

/// <summary>
/// The power-ups the player owns, read back from the keys the buttons save them under.
/// </summary>
public class PowerUps : MonoBehaviour
{
    public int bomb;
    public int meteor;
    public int token;
    public int time;

    void Awake()
    {
        bomb = PlayerPrefs.GetInt("bombaSayisi");
        meteor = PlayerPrefs.GetInt("meteorSayisi");
        token = PlayerPrefs.GetInt("tokenSayisi");
        time = PlayerPrefs.GetInt("timeSayisi");
    }
}
