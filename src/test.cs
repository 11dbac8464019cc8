/*
 * Marks itself as clicked when the UI event system reports a pointer click on this object.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class test : MonoBehaviour,  IPointerClickHandler

{
    public bool clickzone;
    
    public void OnPointerClick(PointerEventData pointerEventData)
    {
        // Set to true here and never cleared in this class.
        clickzone = true;
        Debug.Log(name + " Game Object Clicked!");
    }
}
