using UnityEngine;

public class animasyon3 : MonoBehaviour
{
     public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any Inspector-assigned Animator. Pressing d only writes a debug log.
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("d"))
        {
            Debug.Log("d ye bastı");
        }
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
    }
}
