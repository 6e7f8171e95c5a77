/*
 * Runs the crawler on this level, which spawns aliens more often. At Start it fills the field with
 * grass, places 60 gems in batches of twelve prefabs, and spawns one alien. Update handles input,
 * shooting and the end check. It also spawns extra aliens at 10 and 15 seconds and one more about
 * every 3 seconds. Collisions dig grass, count gems and take lives, and the level ends when punkty
 * reaches liczba_klejnotow.
 */
using Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pelzak_L4 : MonoBehaviour
{

    public GameObject Klejnot_1;
    public GameObject Klejnot_2;
    public GameObject Klejnot_3;
    public GameObject Klejnot_4;
    public GameObject Klejnot_5;
    public GameObject Klejnot_6;
    public GameObject Klejnot_7;
    public GameObject Klejnot_8;
    public GameObject Klejnot_9;
    public GameObject Klejnot_10;
    public GameObject Klejnot_11;
    public GameObject Klejnot_12;
    public GameObject alien;
    public GameObject KulaStrzalOrg;
    private GameObject KulaStrzal;
    public GameObject koniec_button;
    public GameObject GameOver_button;
    public GameObject pelzak;
    public GameObject Live1;
    public GameObject Live2;
    public GameObject Live3;
    public AudioSource zrodloDzwieku;
    public AudioSource zrodloDzwieku_klejnot;
    public AudioSource zrodloDzwieku_strzal;
    public AudioClip pelzanieDzwiek;
    public AudioClip klejnot_sound;
    public AudioClip lost_live;
    public AudioClip level_complete;
    public AudioClip strzal;
    public GameObject trawa;

    private int kierunek;
    private int move_Speed;
    private int x;
    private int y;
    private int z;
    private float xA;
    private float yA;
    private float x1;
    private float y1;
    private float x0;
    private float y0;
    private int pozX;
    private int pozY;
    /// <summary>
    /// Gem occupancy grid indexed by pozX + 9 and pozY + 4. A 1 marks a cell that is already used.
    /// </summary>
    int[,] pozycje_kleinotow = new int[20, 8];
    private int pozXT;
    private int pozYT;
    private int punkty;
    private int liczba_klejnotow;
    private int kulaSpeed;
    private int lives;
    private int alien1;
    private int alien2;
    private float czas;
    private float czas_gry;
    /// <summary>
    /// A separate timer for the repeating alien spawn. It is reset after each spawn, unlike
    /// czas_gry.
    /// </summary>
    private float czas_gry_2;

    private Vector3 pelzak_init_position;
    private Vector3 pozKamien;
    private Vector3 pelzakPosition;


    // Start is called before the first frame update
    void Start()
    {
		Debug.Log("START Pełzaka");
        koniec_button.SetActive(false);
        GameOver_button.SetActive(false);
        pelzak_init_position = transform.position;
        czas_gry = 0f;
        czas_gry_2 = 0f;
        punkty = 0;
        liczba_klejnotow = 0;
        kulaSpeed = 5;
        lives = 3;
        alien1 = 0;
        alien2 = 0;
        move_Speed = 2;
        Generuj_WszystkiePola();
        GenerujKlejnoty();
        GenerujAliena();
    }

    void Update()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            GoToMenu();
        }
        
        czas_gry += Time.deltaTime;
        Debug.Log("UPDATE Pełzaka");
        czas_gry_2 += Time.deltaTime;

        x0 = -10.071f;
        y0 = -4.796f;
        x1 = -10.072f;
        y1 = -4.397f;

        poruszanie();
        Strzelanie();

        KryteriaKoncaPoziomu();

        // alien1 and alien2 are one-shot flags, so each of these two extra spawns happens only
        // once. They are added to the repeating spawn below and to the one made in Start.
        if (czas_gry > 10f && alien1 == 0)
        {
            GenerujAliena();
            alien1 = 1;
        }

        if (czas_gry > 15f && alien2 == 0)
        {
            GenerujAliena();
            alien2 = 2;
        }

        // Fires on the first frame past 3 seconds and then restarts from 0, so the interval is a
        // little over 3 seconds each time.
        if (czas_gry_2 > 3f)
        {
            GenerujAliena();
            czas_gry_2 = 0;
            
        }


    }


    // Back to Menu - button Menu
    public void GoToMenu()
    {
        SceneManager.LoadScene("Menu");
    }



    // Generuj wszystkie pola Trava
    private void Generuj_WszystkiePola()
    {

        // Walks 42 rows from y -4.2 to 4.0 and 90 columns from x -11.0 to 6.8 in 0.2 steps. It
        // skips any cell whose x or y step is 0, 1 or 2, so 39 × 87 = 3393 grass tiles are made
        // and a cross-shaped gap stays open.
        for (y = -21; y < 21; y++)
        {
            yA = 0.2f*y;

            for (x = -55; x < 35; x++)
            {
                xA = 0.2f*x;

                if (y != 0 && y!= 1 && y != 2 && y != 2 && x != 0 && x != 1 && x != 2)
                {
                    Instantiate(trawa, new Vector3(xA, yA, z), Quaternion.identity);
                }
                    
                
                    // Sits outside the if, so it logs all 3780 cells, skipped ones included.
                    Debug.Log("x=" + xA + "  ;  y=" + yA);
            }
        }   
        
    }


    // Kryteria ukończenia poziomu
    private void KryteriaKoncaPoziomu()
    {
        // liczba_klejnotow is 60 after Start, so this holds once 60 gems are collected. From then
        // on it runs every frame.
        if (punkty >= liczba_klejnotow)
        {
            if (!zrodloDzwieku.isPlaying)
            {
                zrodloDzwieku.PlayOneShot(level_complete);
            }

            koniec_button.SetActive(true);
            pelzak.SetActive(false);
            czas += Time.deltaTime;

            // Each later check overwrites the colour, and Lerp at t of 1 gives its second colour.
            // The button goes green after 1 second, then yellow, blue and cyan each second later,
            // and the cycle restarts when czas is zeroed.
            if (czas > 1)
            {
                koniec_button.GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.red, Color.green, 1.0f);
            }

            if (czas > 2)
            {
                koniec_button.GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.green, Color.yellow, 1.0f);
            }

            if (czas > 3)
            {
                koniec_button.GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.yellow, Color.blue, 1.0f);
            }

            if (czas > 4)
            {
                koniec_button.GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.blue, Color.cyan, 1.0f);
                czas = 0;
            }
            
        }

    }

    // Strzelanie
    public void Strzelanie()
    {
        if (Input.GetButtonDown("Jump"))
        {
            // The shot spawns 0.2 units toward the facing side and 0.02 units up, with a half turn
            // about y added to the crawler's rotation.
            KulaStrzal = Instantiate(KulaStrzalOrg, pelzakPosition + new Vector3(kierunek * 0.2f, 0.02f, 0), transform.rotation * new Quaternion(0, 1, 0, 0));
            // -transform.right is -x at identity rotation and +x after the rightward half turn, so
            // the shot travels the way the crawler faces at 5 units per second.
            KulaStrzal.GetComponent<Rigidbody2D>().velocity = transform.right * (-1)*kulaSpeed;

            zrodloDzwieku_strzal.PlayOneShot(strzal);
        }

    }


    // Klejnoty - generator 
    private void GenerujKlejnoty()
    {

        Vector3 losuj()
        {

            do
            {
                // The upper bounds are exclusive, so pozX covers -8 to 5 and pozY covers -3 to 2,
                // 84 cells. The do-while only ends on a free cell, so no more than 84 gems can be
                // requested.
                pozX = Random.Range(-8, 6);
                pozY = Random.Range(-3, 3);
                pozXT = pozX + 9;
                pozYT = pozY + 4;
            } while (pozycje_kleinotow[pozXT, pozYT] == 1);

            pozycje_kleinotow[pozXT, pozYT] = 1;
            return new Vector3(pozX, pozY, 0);

        }

        // Five passes of twelve prefabs place 60 gems. liczba_klejnotow is set to i × 12, ending
        // at 60.
        for (int i = 1; i < 6; i++)
        {
            Instantiate(Klejnot_1, losuj(), Quaternion.identity);
            Instantiate(Klejnot_2, losuj(), Quaternion.identity);
            Instantiate(Klejnot_3, losuj(), Quaternion.identity);
            Instantiate(Klejnot_4, losuj(), Quaternion.identity);
            Instantiate(Klejnot_5, losuj(), Quaternion.identity);
            Instantiate(Klejnot_6, losuj(), Quaternion.identity);
            Instantiate(Klejnot_7, losuj(), Quaternion.identity);
            Instantiate(Klejnot_8, losuj(), Quaternion.identity);
            Instantiate(Klejnot_9, losuj(), Quaternion.identity);
            Instantiate(Klejnot_10, losuj(), Quaternion.identity);
            Instantiate(Klejnot_11, losuj(), Quaternion.identity);
            Instantiate(Klejnot_12, losuj(), Quaternion.identity);
            liczba_klejnotow = i * 12;
        }
            
    }



    // Generator aliena
    private void GenerujAliena()
    {
        Vector3 losuj()
        {
            
                // x is 7 or 8 and y is -3 to 2, so every alien appears right of the gem area.
                pozX = Random.Range(7, 9);
                pozY = Random.Range(-3, 3);
            

            return new Vector3(pozX, pozY, 0);

        }

        Instantiate(alien, losuj(), Quaternion.identity);
    }


    // Poruszanie się pełzaka
    private void poruszanie()
    {
        if (Input.GetAxis("Horizontal") > 0.01f)
        {
            transform.rotation = (new Quaternion(0, 180, 0, 0));
            kierunek = 1;
            chodzenieDzwiek();
        }
        else if (Input.GetAxis("Horizontal") < -0.01f)
        {
            transform.rotation = (Quaternion.identity);
            kierunek = -1;
            chodzenieDzwiek();
        }
        // Movement needs the other axis to read exactly zero. Diagonal input only turns the
        // crawler, and speed stays at move_Speed 2 units per second.
        if (Input.GetAxis("Horizontal") > 0 && Input.GetAxis("Vertical") == 0)
        {

            transform.position = transform.position + new Vector3(1 * move_Speed * Time.deltaTime, 0, 0);
            chodzenieDzwiek();
        }
        if (Input.GetAxis("Horizontal") < 0 && Input.GetAxis("Vertical") == 0)
        {

            transform.position = transform.position + new Vector3(-1 * move_Speed * Time.deltaTime, 0, 0);
            chodzenieDzwiek();
        }
        if (Input.GetAxis("Vertical") > 0 && Input.GetAxis("Horizontal") == 0)
        {

            transform.position = transform.position + new Vector3(0, 1 * move_Speed * Time.deltaTime, 0);
            chodzenieDzwiek();
        }
        if (Input.GetAxis("Vertical") < 0 && Input.GetAxis("Horizontal") == 0)
        {
            transform.position = transform.position + new Vector3(0, -1 * move_Speed * Time.deltaTime, 0);
            chodzenieDzwiek();
        }
        pelzakPosition = transform.position;
    }

	void chodzenieDzwiek()
	{
		// The crawl clip starts only when zrodloDzwieku is silent, so several calls in one frame
		// play it once. Level-complete on the same source also blocks it.
		if (!zrodloDzwieku.isPlaying)
		{
			zrodloDzwieku.PlayOneShot(pelzanieDzwiek);
		}
	}

	// Testuj kolizje
	private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "trawa")
        {
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.tag == "klejnot")
        {
            Destroy(collision.gameObject);
            punkty++;
            zrodloDzwieku_klejnot.PlayOneShot(klejnot_sound);
            
        }
        if (collision.gameObject.tag == "alien")
        {
            // Hits from the alien go through three stages. At 2 lives Live3 falls from the
            // crawler's position and the crawler returns to its start. At 1 life Live2 falls the
            // same way. Below 1, Live1 falls, the game-over button shows and pelzak is hidden
            // without a reset.
            lives = lives - 1;
			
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
