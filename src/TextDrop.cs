using UnityEngine;

public class TextDrop : MonoBehaviour
{
    public Animator anim;
    void Start()
    {
        // Replaces any Animator set in the Inspector with this object's own, or null.
        anim=GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
