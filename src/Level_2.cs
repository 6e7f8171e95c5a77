/*
 * Runs the second level with the same flow as Level_1, with Klejnot_fiolet in place of the pink
 * gem and without per-tile logging. Start hides the end buttons, stores the spawn point, lays
 * tiles, then places gems and stones. Update handles Cancel, movement, shooting and the win check
 * in that order each frame. pelzakPosition, written after movement, is the shared point for shot
 * spawning and dropped life icons. Gem and "alien" collisions change the score and lives that the
 * win and Game Over logic read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level_2 : MonoBehaviour
{


    public GameObject Klejnot_fiolet, Klejnot_niebieski, Klejnot_zloty, Klejnot_czerwony, kamien, KulaStrzalOrg, pelzak, kamienCzyszczacy,
        koniec_button, GameOver_button;
    private GameObject KulaStrzal;
    public GameObject Live1, Live2, Live3;

    public AudioSource zrodloDzwieku, zrodloDzwieku_klejnot;
    public AudioClip pelzanieDzwiek, klejnot_sound, lost_live, level_complete, strzal;

    public GameObject trawa;
    private int kierunek, move_Speed, x, y, z;
    private Vector3 pelzak_init_position, pozKamien, pelzakPosition;
    /// <summary>
    /// Marks used placement cells with 1, indexed by pozX+9 and pozY+4, so no two placements share
    /// a cell.
    /// </summary>
    private int[,] pozycje_kleinotow = new int[20, 8];
    private float xA, yA, x1, y1, x0, y0, czas;
    private int pozX, pozY, pozXT, pozYT;
    private int punkty, liczba_klejnotow;
    private int kulaSpeed, lives;


    void Start()
    {

        koniec_button.SetActive(false);
        GameOver_button.SetActive(false);
        pelzak_init_position = this.transform.position;
        punkty = 0;
        liczba_klejnotow = 0;
        // Shots move at 5 units per second; the three lives map to the icons Live1, Live2 and
        // Live3.
        kulaSpeed = 5;
        lives = 3;

        move_Speed = 2;
        Generuj_WszystkiePola();
        // Placement sets liczba_klejnotow to 20. Running it here in Start keeps the first Update
        // from seeing 0 >= 0 as a finished level.
        GenerujKlejnoty();

    }


    void Update()
    {

        if (Input.GetButtonDown("Cancel"))
        {
            this.GoToMenu();
        }
        x0 = -10.071f;
        y0 = -4.796f;
        x1 = -10.072f;
        y1 = -4.397f;
        // Moving first keeps pelzakPosition current for the shot spawned just after.
        poruszanie();
        Strzelanie();
        KryteriaKoncaPoziomu();


    }

    public void GoToMenu()
    {
        SceneManager.LoadScene("Menu");
    }


    void Generuj_WszystkiePola()
    {
        // Tiles are spaced 0.2 apart: 110 columns span world x -11.0 to 10.8, and 42 rows span y
        // -4.2 to 4.0. Indices 0 to 2 on either axis are skipped, leaving an open cross near the
        // origin. The z field is never set here, so tiles sit at z 0.
        for (y = -21; y < 21; y++)
        {
            yA = 0.2f * y;
            for (x = -55; x < 55; x++)
            {
                xA = 0.2f * x;
                if (y != 0 && y != 1 && y != 2 && y != 2 && x != 0 && x != 1 && x != 2)
                {
                    Instantiate(this.trawa, new Vector3(xA, yA, z), Quaternion.identity);
                }


            }
        }

    }


    void KryteriaKoncaPoziomu()
    {
        // Passes once the collected count reaches the placed count, and keeps passing every later
        // frame. The level sound restarts whenever the source goes quiet.
        if (punkty >= liczba_klejnotow)
        {
            if (!zrodloDzwieku.isPlaying)
            {
                zrodloDzwieku.PlayOneShot(level_complete);
            }


            koniec_button.SetActive(true);

            pelzak.SetActive(false);
            // With t 1.0, Color.Lerp yields its second color, and the last true check wins. The
            // button goes green at 1 s, yellow at 2 s, blue at 3 s and cyan at 4 s, where czas
            // resets.
            czas += Time.deltaTime;
            if (czas > 1.0f)
            {
                koniec_button.GetComponent<Image>().color = Color.Lerp(Color.red, Color.green, 1.0f);
            }
            if (czas > 2.0f)
            {
                koniec_button.GetComponent<Image>().color = Color.Lerp(Color.green, Color.yellow, 1.0f);
            }
            if (czas > 3.0f)
            {
                koniec_button.GetComponent<Image>().color = Color.Lerp(Color.yellow, Color.blue, 1.0f);
            }
            if (czas > 4.0f)
            {
                koniec_button.GetComponent<Image>().color = Color.Lerp(Color.blue, Color.cyan, 1.0f);

                czas = 0;
            }

        }

    }


    public void Strzelanie()
    {
        if (Input.GetButtonDown("Jump"))
        {
            // Offset 0.2 toward kierunek. Until the first horizontal input, kierunek is 0 and the
            // shot starts at the player's x.
            KulaStrzal = Instantiate(KulaStrzalOrg, pelzakPosition + new Vector3(0.2f * kierunek, 0.01f, 0), this.transform.rotation * new Quaternion(0, 1f, 0, 0));
            // Velocity is the negative right axis times 5; under the identity rotation from
            // leftward input, that gives (-5, 0).
            KulaStrzal.GetComponent<Rigidbody2D>().velocity = this.transform.right * -kulaSpeed;
            zrodloDzwieku.PlayOneShot(strzal);

        }
    }

    void GenerujKlejnoty()
    {
        // Random.Range's integer upper bound is exclusive, so candidates lie in -8 to 7 by -3 to
        // 2, at indices 1 to 16 by 1 to 6. For example, (7, 2) marks [16, 6]. With 23 draws over
        // 96 cells, the retry loop can always find a free one.
        Vector3 losuj()
        {
            do
            {
                pozX = Random.Range(-8, 8);
                pozY = Random.Range(-3, 3);

                pozXT = pozX + 9;
                pozYT = pozY + 4;

            } while (pozycje_kleinotow[pozXT, pozYT] == 1);


            pozycje_kleinotow[pozXT, pozYT] = 1;

            return new Vector3(pozX, pozY, 0);



        }
        // Four gems per round over five rounds gives 20, which is the final liczba_klejnotow.
        for (int i = 1; i < 6; i++)
        {
            Instantiate(Klejnot_fiolet, losuj(), Quaternion.identity);
            Instantiate(Klejnot_niebieski, losuj(), Quaternion.identity);
            Instantiate(Klejnot_zloty, losuj(), Quaternion.identity);
            Instantiate(Klejnot_czerwony, losuj(), Quaternion.identity);
            liczba_klejnotow = i * 4;
        }
        // Each stone gets a cleaning stone at the same cell, for three pairs in all.
        pozKamien = losuj();
        Instantiate(kamienCzyszczacy, pozKamien, Quaternion.identity);
        Instantiate(kamien, pozKamien, Quaternion.identity);

        pozKamien = losuj();
        Instantiate(kamienCzyszczacy, pozKamien, Quaternion.identity);
        Instantiate(kamien, pozKamien, Quaternion.identity);

        pozKamien = losuj();
        Instantiate(kamienCzyszczacy, pozKamien, Quaternion.identity);
        Instantiate(kamien, pozKamien, Quaternion.identity);


    }

    void poruszanie()
    {
        // Skips starting the crawl clip while one is already playing.
        void chodzenieDzwiek()
        {
            if (!zrodloDzwieku.isPlaying)
            {
                zrodloDzwieku.PlayOneShot(pelzanieDzwiek);
            }
        }

        // Outside a 0.01 dead zone, horizontal input sets facing and kierunek: right gives the
        // flipped rotation and 1, left gives identity and -1.
        if (Input.GetAxis("Horizontal") > 0.01f)
        {
            this.transform.rotation = new Quaternion(0, 180f, 0f, 0f);
            kierunek = 1;
            chodzenieDzwiek();
        }
        else if (Input.GetAxis("Horizontal") < -0.01f)
        {
            this.transform.rotation = Quaternion.identity;
            kierunek = -1;
            chodzenieDzwiek();
        }



        // Movement needs the other axis at exactly 0; pressing both gives none. Speed is 2 units
        // per second.
        if (Input.GetAxis("Horizontal") > 0 && Input.GetAxis("Vertical") == 0)
        {

            this.transform.position += new Vector3(move_Speed * Time.deltaTime, 0, 0);
            chodzenieDzwiek();

        }

        if (Input.GetAxis("Horizontal") < 0 && Input.GetAxis("Vertical") == 0)
        {
            this.transform.position += new Vector3(-move_Speed * Time.deltaTime, 0, 0);
            chodzenieDzwiek();

        }

        if (Input.GetAxis("Vertical") > 0 && Input.GetAxis("Horizontal") == 0)
        {
            this.transform.position += new Vector3(0, move_Speed * Time.deltaTime, 0);
            chodzenieDzwiek();

        }

        if (Input.GetAxis("Vertical") < 0 && Input.GetAxis("Horizontal") == 0)
        {
            this.transform.position += new Vector3(0, -move_Speed * Time.deltaTime, 0);
            chodzenieDzwiek();

        }

        // Read by Strzelanie and by the life-loss branches below.
        pelzakPosition = transform.position;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "trawa")
        {
            // Tiles the player touches are destroyed, clearing its way.
            Destroy(collision.gameObject);

        }

        if (collision.gameObject.tag == "klejnot")
        {
            Destroy(collision.gameObject);
            // One point per gem, counted against liczba_klejnotow.
            punkty += 1;
            zrodloDzwieku_klejnot.PlayOneShot(klejnot_sound);
        }

        if (collision.gameObject.tag == "alien")
        {
            // Losing the second and third lives drops Live3 or Live2 with gravity at the player's
            // spot and returns the player to the start. Losing the last drops Live1, shows Game
            // Over and deactivates pelzak; any later hit runs that last branch again.
            lives -= 1;
            zrodloDzwieku_klejnot.PlayOneShot(lost_live);
            Debug.Log("Lives = " + lives);
            if (lives == 2)
            {
                Live3.transform.position = pelzakPosition;
                Live3.GetComponent<Rigidbody2D>().gravityScale = 1;

                transform.position = pelzak_init_position;
            }
            if (lives == 1)
            {
                Live2.transform.position = pelzakPosition;
                Live2.GetComponent<Rigidbody2D>().gravityScale = 1;
                transform.position = pelzak_init_position;
            }

            if (lives < 1)
            {
                Live1.transform.position = pelzakPosition;
                Live1.GetComponent<Rigidbody2D>().gravityScale = 1;
                GameOver_button.SetActive(true);
                pelzak.SetActive(false);
            }

        }

    }


}
