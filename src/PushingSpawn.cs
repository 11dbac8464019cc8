/*
 * Plays a short dip-and-return motion when gotHit is called: the object drops 1.5 units quickly,
 * then eases back to its starting position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PushingSpawn : MonoBehaviour
{

    Vector3 initialPos;
    void Start()
    {
        // The rest position is captured once in Start, so every push returns to where the object
        // began.
        initialPos = transform.position;
    }

    void Update()
    {
        
    }

    public void gotHit()
    {
        StartCoroutine("Pushing");
    }
    IEnumerator Pushing()
    {
        float startTime = Time.time;
        float duration = 0.023f;
        // upPos lies 1.5 units below initialPos on the y axis.
        Vector3 upPos = initialPos + new Vector3(0, -1.5f, 0);
        while (Time.time < startTime + duration)
        {
            float t = (Time.time - startTime) / duration;
            transform.position = Vector3.Lerp(initialPos, upPos, t);
            yield return null;
        }
        startTime = Time.time;
        duration = 0.35f;
        while (Time.time < startTime + duration)
        {
            float t = (Time.time - startTime) / duration;
            // Ease-out curve 1-(t-1)^2: at t=0.5 the object has already covered 0.75 of the way
            // back.
            t = 1 - Mathf.Abs(Mathf.Pow(t - 1, 2));
            transform.position = Vector3.Lerp(upPos, initialPos, t);
            yield return null;
        }
        // Snaps exactly to the start position, because the last frame of the loop usually ends
        // with t below 1.
        transform.position = initialPos;
    }
}
