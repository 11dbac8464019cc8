using UnityEngine;


public class engelecarp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
     

    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        // Logs only when this object is tagged "stick" and the other is tagged "engel".
        if(this.gameObject.tag=="stick" && col.gameObject.tag=="engel")
        {
            Debug.Log("temmşlmaşlsmdşalm");
            
        }
    }
}
