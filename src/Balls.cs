/*
 * Builds the pool of ball templates for the current level and spawns balls from it. On start,
 * renkler fills TheTops with scene objects found by tag, chosen by renkSayisi, and clones two of
 * them at spawnPoint0 and spawnPoint1; pieceCount is then loaded from PlayerPrefs. Each frame the
 * count is written to pieceCountText, and each "Use" press clones one random TheTops entry at
 * spawnPoint0. Buttons reads spawnPoint2 to spawnPoint4, pieces and renkSayisi, and adds to
 * pieceCount from its power-up handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Balls : MonoBehaviour
{
    /// <summary>
    /// Templates to clone, filled by renkler and indexed at random by SpawnObje, so its count sets
    /// how many kinds of ball can appear.
    /// </summary>
    public List<GameObject> TheTops;
    /// <summary>
    /// spawnPoint0 receives every ball spawned here, spawnPoint1 only gets the second starting
    /// ball, and spawnPoint2 to spawnPoint4 are where the Buttons power-ups place their clones.
    /// </summary>
    public Transform spawnPoint0;
    public Transform spawnPoint1;
    public Transform spawnPoint2;
    public Transform spawnPoint3;
    public Transform spawnPoint4;
    public int maviTop;
    public int sariTop;
    public int yesilTop;
    public int orangeBall;
    public int kirmiziTop;
    public int griTop;
    public int cyanBall;
    public int whiteBall;
    public int morBall;
    public int blackBall;
    public int lemonBall;
    public bool temas;
    public bool p0;
    public bool p1;
    public Rigidbody2D rb;
    public float speed;
    public int tester;
    public bool isBallReady;
    public bool isDiamond; 
    public bool bB;
    public bool rB;
    public bool cB;
    public bool yB;
    public bool isTopOk;
    /// <summary>
    /// Selects the tag set in renkler; only 0 to 20 have a branch, and any other value leaves
    /// TheTops as it was and spawns nothing at start.
    /// </summary>
    public int renkSayisi;
    /// <summary>
    /// Amount Buttons adds to pieceCount each time a bomb or meteor power-up is used.
    /// </summary>
    public int pieces;
    /// <summary>
    /// Loaded from PlayerPrefs at start and shown every frame; nothing here saves it back.
    /// </summary>
    public int pieceCount;
    public int diamonCount;
    public int rastgelesayi;
    public Text pieceCountText;
    public Text diamonText;
    public GameObject diamond;
    /// <summary>
    /// renkler runs before the other setup, so the starting balls exist before the flags are reset.
    /// A GameManager must be in the scene, because its acilanlevel picks which saved key is read,
    /// and PlayerPrefs.GetInt returns 0 for a key never set. For example, with acilanlevel 3 the
    /// scene at build index 3 reads "parcaMain", and any other scene reads "parca".
    /// </summary>
    void Start()
    {
        renkler();
        tester = 0;
        isBallReady = true;
        p1 = false; p0 = false;
        if (SceneManager.GetActiveScene().buildIndex == FindObjectOfType<GameManager>().acilanlevel)
        {
            pieceCount=PlayerPrefs.GetInt("parcaMain");
        }
        else
        {
            pieceCount=PlayerPrefs.GetInt("parca");
        }
    }

    void Update()
    {
        // Rewritten every frame, so changes made from Buttons appear on the next frame without any
        // other call.
        pieceCountText.text = "Pieces:  " + pieceCount.ToString();
        if (Input.GetButtonDown("Use"))
        {
            SpawnObje();
        }
    }
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so with four entries (renkSayisi 0 or 3)
    /// the index is 0 to 3. With an empty list the range 0 to 0 yields 0, and indexing the list
    /// then throws.
    /// </summary>
    public void SpawnObje()
    {
        rastgelesayi = Random.Range(0, TheTops.Count);
        Instantiate(TheTops[rastgelesayi], spawnPoint0.position, Quaternion.identity);
    }   
   
    /// <summary>
    /// Each branch appends objects found by tag, then clones two entries as the starting pair.
    /// Entries are appended rather than replacing what TheTops already holds, so indices 0 and 1
    /// are these tags only when the list starts empty, and a second call doubles the pool.
    /// FindWithTag returns one active object or null, so a missing tag adds null. Scene 0 skips all
    /// of this.
    /// </summary>
    public void renkler()
    {
         if (SceneManager.GetActiveScene().buildIndex > 0)
        {
            if (renkSayisi == 0)
            {
                // Four tags go in, but only the first two are cloned at start; the other two can
                // still come out of SpawnObje.
                TheTops.Add(GameObject.FindWithTag("blueBall"));
                TheTops.Add(GameObject.FindWithTag("kirmiziTop"));
                TheTops.Add(GameObject.FindWithTag("cyanBall"));
                TheTops.Add(GameObject.FindWithTag("YellowBall"));
                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 1)
            {
                TheTops.Add(GameObject.FindWithTag("blueBall"));
                TheTops.Add(GameObject.FindWithTag("YellowBall"));
                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 2)
            {
                TheTops.Add(GameObject.FindWithTag("kirmiziTop"));
                TheTops.Add(GameObject.FindWithTag("YellowBall"));
                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 3)
            {
                TheTops.Add(GameObject.FindWithTag("blueBall"));
                TheTops.Add(GameObject.FindWithTag("kirmiziTop"));
                // With level 3 the pool has four entries, so a SpawnObje index of 2 picks the
                // greyBall-tagged object.
                TheTops.Add(GameObject.FindWithTag("greyBall"));
                TheTops.Add(GameObject.FindWithTag("YellowBall"));
                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 4)
            {
                TheTops.Add(GameObject.FindWithTag("kirmiziTop"));
                TheTops.Add(GameObject.FindWithTag("greyBall"));

                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 5)
            {
                // A single entry: both starting balls are clones of TheTops[0], and SpawnObje can
                // only ever pick index 0.
                TheTops.Add(GameObject.FindWithTag("kirmiziTop"));

                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[0], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 6)
            {
                TheTops.Add(GameObject.FindWithTag("blueBall"));
                TheTops.Add(GameObject.FindWithTag("kirmiziTop"));
                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 7)
            {
                TheTops.Add(GameObject.FindWithTag("whiteBall"));
                TheTops.Add(GameObject.FindWithTag("YellowBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 8)
            {
                TheTops.Add(GameObject.FindWithTag("whiteBall"));
                TheTops.Add(GameObject.FindWithTag("morBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 9)
            {
                TheTops.Add(GameObject.FindWithTag("kirmiziTop"));
                TheTops.Add(GameObject.FindWithTag("lemonBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 10)
            {
                TheTops.Add(GameObject.FindWithTag("morBall"));
                TheTops.Add(GameObject.FindWithTag("whiteBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 11)
            {
                TheTops.Add(GameObject.FindWithTag("blackBall"));
                TheTops.Add(GameObject.FindWithTag("lemonBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 12)
            {
                TheTops.Add(GameObject.FindWithTag("blueBall"));
                TheTops.Add(GameObject.FindWithTag("orangeBall"));


                // The order is swapped here: the second tag added goes to spawnPoint0 and the
                // first to spawnPoint1. Levels 15, 17 and 18 do the same.
                Instantiate(TheTops[1], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[0], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 13)
            {
                TheTops.Add(GameObject.FindWithTag("morBall"));
                TheTops.Add(GameObject.FindWithTag("lemonBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 14)
            {
                TheTops.Add(GameObject.FindWithTag("kirmiziTop"));
                TheTops.Add(GameObject.FindWithTag("whiteBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 15)
            {
                TheTops.Add(GameObject.FindWithTag("greenBall"));
                TheTops.Add(GameObject.FindWithTag("whiteBall"));


                Instantiate(TheTops[1], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[0], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 16)
            {
                TheTops.Add(GameObject.FindWithTag("blackBall"));
                TheTops.Add(GameObject.FindWithTag("whiteBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 17)
            {
                TheTops.Add(GameObject.FindWithTag("greenBall"));
                TheTops.Add(GameObject.FindWithTag("blackBall"));


                Instantiate(TheTops[1], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[0], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 18)
            {
                TheTops.Add(GameObject.FindWithTag("orangeBall"));
                TheTops.Add(GameObject.FindWithTag("whiteBall"));


                Instantiate(TheTops[1], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[0], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 19)
            {
                TheTops.Add(GameObject.FindWithTag("blackBall"));
                TheTops.Add(GameObject.FindWithTag("blueBall"));


                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[1], spawnPoint1.position, Quaternion.identity);
            }
            else if (renkSayisi == 20)
            {
                // As with level 5, one tag fills both starting spots and every later spawn.
                TheTops.Add(GameObject.FindWithTag("YellowBall"));



                Instantiate(TheTops[0], spawnPoint0.position, Quaternion.identity);
                Instantiate(TheTops[0], spawnPoint1.position, Quaternion.identity);
            }
        }
    }
}
