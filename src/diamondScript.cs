using UnityEngine;

/// <summary>
/// Diamond pickup. Touching a ball makes it drift toward bos and adds to the GameManager count.
/// </summary>
public class diamondScript : MonoBehaviour
{
    public GameObject bos;
    public GameObject efekt;

    public Transform hedef;
    public bool temas;
    

    // Start is called before the first frame update
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
        if (temas)
        {
            diamon();
        }

    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        // Tags are compared exactly, so a ball with a tag not listed here collects nothing.
        if (!temas && (col.gameObject.tag=="blueBall" || col.gameObject.tag=="orangeBall" || col.gameObject.tag=="cyanBall" || col.gameObject.tag=="morBall" || col.gameObject.tag=="whiteBall" || col.gameObject.tag=="blackBall" || col.gameObject.tag=="lemonBall" || col.gameObject.tag == "griTop" || col.gameObject.tag == "sariTop" || col.gameObject.tag == "maviTop" || col.gameObject.tag == "YellowBall" || col.gameObject.tag == "yesilTop"))
        {
            temas =true;
            if (transform.position.x  !=   hedef.position.x)
            {
            }
        // Only the first qualifying trigger entry adds a diamond; after it the diamond is on its way.
        FindObjectOfType<GameManager>().diamondCount++;
        Debug.Log("elmasa deydi");
        }

        // Reaching the "elmas" object spawns the effect and removes this diamond.
        if (col.tag=="elmas")
        {
            Instantiate(efekt, this.gameObject.transform.position, Quaternion.identity);
            Destroy(this.gameObject);
            Debug.Log("elmasa deydiqweqweqweqweqwe");

        }
        
        
    }

    public void diamon()
    {
        // Each frame moves a fraction of the remaining distance. At 60 fps that is about 13%, so
        // it slows near bos.
        transform.position = Vector3.Lerp(transform.position,bos.transform.position,8f*Time.deltaTime);
    }
}
