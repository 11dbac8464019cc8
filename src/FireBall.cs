using UnityEngine;

/// <summary>
/// The super ball the power-ups launch; rb is the object's own Rigidbody2D.
/// </summary>
public class FireBall : MonoBehaviour
{
    public Rigidbody2D rb;
    public float speed;
}
