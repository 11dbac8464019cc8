using UnityEngine;

public class animationPanel : MonoBehaviour
{
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Inspector-assigned Animator with this object's own, or null if absent.
        anim = GetComponent<Animator>();
    }

   
}
