using UnityEngine;

/// <summary>
/// The menu's saved progress: the newest opened level and the piece total the tasks count.
/// </summary>
public class AwakeScript : MonoBehaviour
{
    public int acilanlevel;
    public int parcaSayisi;

    void Awake()
    {
        // The same key GameManager reads; a new player has level 1 open.
        acilanlevel = PlayerPrefs.GetInt("acilanlevel", 1);
        parcaSayisi = PlayerPrefs.GetInt("parcaMain");
    }
}
