using UnityEngine;

public class Rotator : MonoBehaviour
{
    public Animator anime;
    public float speed;
    // Start is called before the first frame update
    
    void  Start()
    {
        
        anime = GetComponent<Animator>();
       

    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime makes speed degrees per second around z, independent of frame rate.
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
