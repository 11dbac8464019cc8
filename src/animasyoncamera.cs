using UnityEngine;

public class animasyoncamera : MonoBehaviour
{
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Runs once at start and overwrites any Animator set in the Inspector; null if this object
        // has none.
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down.
        if (Input.GetKeyDown("d"))
        {
            Debug.Log("d ye bastı");
        }
    }

    
    public void OnTriggerEnter2D(Collider2D col)
    {
        

       
    }

   
}
