/*
 * Spawns three randomly chosen Balls prefabs at the first three spawnPos points at start. It does
 * so again on each "Use" press that finds one of the first three Balls entries exactly at
 * spawnPos[0], first nudging rb upward unless temas is true.
 */
using UnityEngine;

public class BallSpawner : MonoBehaviour
{
    public GameObject[] Balls;
    public bool temas;
    public Rigidbody2D rb;
    public Transform[] spawnPos;
    private int speed = 10;
    void Start()
    {
        // The int form of Random.Range excludes its upper bound, so each pick is index 0, 1 or 2;
        // Balls and spawnPos both need at least three entries.
        Instantiate(Balls[Random.Range(0, 3)], spawnPos[0].position, Quaternion.identity);
        Instantiate(Balls[Random.Range(0, 3)], spawnPos[1].position, Quaternion.identity);
        Instantiate(Balls[Random.Range(0, 3)], spawnPos[2].position, Quaternion.identity);
    }
    void Update()
    {
        if (Input.GetButtonDown("Use"))
        {
            if (Balls[0].transform.position == spawnPos[0].position || Balls[1].transform.position == spawnPos[0].position || Balls[2].transform.position == spawnPos[0].position)
            {
                if (temas == false)
                {
                    rb.MovePosition(rb.position + Vector2.up * speed * Time.deltaTime);
                }
                    spawnBall();
                
            }
        }   
    }
    public void spawnBall()
    {
        Instantiate(Balls[Random.Range(0, 3)], spawnPos[0].position, Quaternion.identity);
        Instantiate(Balls[Random.Range(0, 3)], spawnPos[1].position, Quaternion.identity);
        Instantiate(Balls[Random.Range(0, 3)], spawnPos[2].position, Quaternion.identity);
    }

   
}
