using UnityEngine;

/// <summary>
/// Start and Update have no bodies, so this component changes nothing at runtime.
/// </summary>
public class checkPointDotsScprit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
