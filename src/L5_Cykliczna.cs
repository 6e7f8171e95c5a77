/*
 * Runs a timed clicking round: balls are cloned from L5_kulka at random spots at a rising rate,
 * and a click that raycasts onto a clone tagged "kulka" destroys it, moves the explosion sprite
 * there and scores a point. The round ends once 50 balls are alive at the same time. Update drives
 * each frame in turn: background drift, spawning, click handling, HUD refresh and the explosion
 * reset, all sharing the counters below. At the end the hits-per-second score is added once to
 * KalkulacjaWyniku.wynik_calkowity, compared with MenuScript.best_score and saved if higher. A
 * three-second countdown then reveals the end button.
 */
using UnityEngine;
using UnityEngine.UI;

public class L5_Cykliczna : MonoBehaviour
{
    
    
    private Rigidbody2D rb;
    private int liczba_kulek = 4;
    /// <summary>
    /// Direction signs for the background drift; each flips between 1 and -1 at a bound, and
    /// because PrzesunTlo subtracts them, 1 moves the background left or down.
    /// </summary>
    private int kierunek_tlo_x = 1;
    private int kierunek_tlo_y = 1;
    private float tlo_speed = 0.7f;
    /// <summary>
    /// Second line of the final score text; a single space unless this round set a new best total.
    /// </summary>
    private string napisBestScore = " ";
 
    
    private Vector3 startPosition_M;
    private Vector3 endPosition_M;
    private Vector3 startPosition_title;
    private Vector3 endPosition_title;

    private float timer;
    private float timer_eksplozji;
    private float timer_generatora;
    private int x;
    private int trafiony;
    private int pudlo;
    private int wynik;
    private int liczbaKlikniec;
    private int liczba_klikniec_poprz;
    private int liczbaProb;
    private float czasGry;
    private float efektywnosc;
    private int eksplodowal;
    private Vector3 startPosition;
    private Vector3 endPosition;
    private Vector3 kulka_initial_position;
    private Vector3 explozja_initial_pos;
    public GameObject L5_kulka;
    
    public GameObject koniecButton;
    public GameObject display_time;
    public GameObject display_HitScore;
    public GameObject display_wynik_calkowity;
    public GameObject display_L5_suma_punktow;
    public GameObject pozostalo_klikniec;

    public AudioSource zrodloDzwieku;
    public AudioClip strzal_dzwiek;
    public AudioClip bomb_explosion_dzwiek;

    public GameObject LiczbaKulek_text;
    public GameObject GameOver_button;
    public GameObject GameOver_button_clock;
    /// <summary>
    /// Static so other scripts can read it; holds hits per second of play times 100, truncated, and
    /// is recomputed every frame of the round.
    /// </summary>
    public static float L5_suma_punktow;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }


    public GameObject eksplozja;
    private bool policzylemWynikCalkowity = false;  
    public GameObject tlo_gry;
    private int liczbaKulek;
    private int kryteriumKonca;

    public GameObject wynikGry;
    private float szybkosc_generacji_kulek;

    void Start()
    {
        // Keeps the device screen from dimming or sleeping during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        szybkosc_generacji_kulek = 0.5f;
        koniecButton.SetActive(false);
        GameOver_button.SetActive(false);
        // Stores where the explosion and L5_kulka start; the explosion is later sent back relative
        // to this point.
        explozja_initial_pos = eksplozja.transform.position;
        kulka_initial_position  = L5_kulka.transform.position;
        // The round ends when spawned minus hit balls reaches this value, i.e. 50 balls alive at
        // once.
        kryteriumKonca = 50;
        // The allowed click count comes from the settings screen's saved value, or 10 if it was
        // never saved; here it only feeds the remaining-clicks display.
        if (PlayerPrefs.HasKey("SetLiczbaProb"))
            liczbaProb = PlayerPrefs.GetInt("SetLiczbaProb", 0); 
        else
            liczbaProb = 10;
        koniecgry = false;
    }
    

    // Update is called once per frame
    private bool koniecgry;
    private float odlicznieDokonca = 0f;
    void Update()
    {
          
        PrzesunTlo();

        // Once the game-over branch below has run, this counts real time and shows 3, 2, 1, 0
        // (whole seconds left, rounded down); past 3 s it shows the end button and rewrites the
        // result text every frame.
        if (koniecgry)
        {
            odlicznieDokonca += Time.deltaTime;
            GameOver_button_clock.GetComponent<Text>().text = "" + Mathf.Max(0, 3 - (int)odlicznieDokonca);
            if (odlicznieDokonca > 3f)
            {
                koniecButton.SetActive(true);
                wynikGry.GetComponent<Text>().text = "Total Score " + KalkulacjaWyniku.wynik_calkowity + " points \n" + napisBestScore;
            }
        }

        // Spawned minus hit is the number of balls still alive; e.g. 60 spawned and 15 hit gives
        // 45 < 50, so play continues, while 65 spawned and 15 hit ends the round.
        if (liczbaKulek - wynik < kryteriumKonca)
        {
            timer_generatora += Time.deltaTime;
            // The spawn interval shrinks with play time: 0.5 s, then 0.3 s past 10 s, 0.2 s past
            // 15 s and 0.18 s past 20 s; later checks override earlier ones, so at 22 s all three
            // run and 0.18 wins.
            if (czasGry > 10f)
                szybkosc_generacji_kulek = 0.3f;
            if (czasGry > 15f)
                szybkosc_generacji_kulek = 0.2f;
            if (czasGry > 20f)
                szybkosc_generacji_kulek = 0.18f;
            // At most one ball spawns per frame, and the timer drops to zero, so any time beyond
            // the interval is discarded.
            if (timer_generatora > szybkosc_generacji_kulek)
            {
                GenerujKulke();
                timer_generatora = 0f;
            }

            timer            += Time.deltaTime;
            timer_eksplozji  += Time.deltaTime;       
            // czasGry grows before the division, so it is above zero whenever deltaTime is; wynik
            // is an int, but dividing by a float gives a float, e.g. 12 hits in 8 s gives 1.5 *
            // 100 = 150.
            czasGry          += Time.deltaTime;
            L5_suma_punktow   = (int)((wynik/czasGry) * 100);

            // Runs only after the explosion from the last hit has been reset, because KlikKulka
            // sets eksplodowal together with trafiony; it then picks a new random endPosition_M
            // and clears trafiony.
            if (trafiony == 1 && eksplodowal == 0)
            {
                startPosition_M = endPosition_M;
                endPosition_M = new Vector3(UnityEngine.Random.Range(-7f, 8f), UnityEngine.Random.Range(-4f, 4f), 0);
                timer = 0;
                trafiony = 0;
            }

    
            KlikKulka();
            
            WyswietlParametryGry();
    
            // Half a second after a hit, the explosion goes back to one unit above its starting
            // point, since Eksplozja adds its offset again, and the flag is cleared.
            if (eksplodowal == 1 && timer_eksplozji >= 0.5f)
            {
                Debug.Log("RESET WYBUCHU");
                Eksplozja(explozja_initial_pos); 
                eksplodowal = 0;
                timer_eksplozji = 0f;
                endPosition_M = new Vector3(UnityEngine.Random.Range(-8f, 8f), UnityEngine.Random.Range(-4f, 4f), 0);

            }

            liczba_klikniec_poprz = 0 ;

        }                            
        else                       
        {  
            // This branch runs every frame once reached, since nothing lowers the live-ball count
            // again; it hides the balls and explosion and sets koniecgry for the countdown, while
            // the flag below keeps the score bookkeeping to a single run.
            GameOver_button.SetActive(true);
            eksplozja.SetActive(false);
            L5_kulka.SetActive(false);
            koniecgry = true;                           
            if (policzylemWynikCalkowity == false)
            {
                KalkulacjaWyniku.wynik_calkowity += L5_suma_punktow;
                policzylemWynikCalkowity = true;
                

                // MenuScript.best_score holds what the menu loaded from this same key; only a
                // higher total is saved.
                if (KalkulacjaWyniku.wynik_calkowity > MenuScript.best_score)
                {
                    PlayerPrefs.SetFloat("NajlepszyWynik_Calkowity", KalkulacjaWyniku.wynik_calkowity);
                    PlayerPrefs.Save();
                    napisBestScore = "BEST SCORE !!!";
                }
                else
                {
                    napisBestScore = " ";
                }

                wynikGry.GetComponent<Text>().text = "Total Score " + KalkulacjaWyniku.wynik_calkowity + " points \n" + napisBestScore;

 
            } 
       
        }       
    }

    public void GenerujKulke()
    {
       // Clones L5_kulka at integer coordinates, x from -6 to 7 and y from -4 to 3, because the
       // int overload of Random.Range excludes its maximum.
       Instantiate(L5_kulka, new Vector3(UnityEngine.Random.Range(-6,8), UnityEngine.Random.Range(-4,4), 0), Quaternion.identity);
       
       liczbaKulek++;

        // Shows how many more balls may stay unhit before the round ends; e.g. 20 spawned and 5
        // hit shows 50 - 20 + 5 = 35.
        LiczbaKulek_text.GetComponent<Text>().text = "" + (kryteriumKonca - liczbaKulek + wynik);
    }

    public void WyswietlParametryGry()
    {
        // Percentage of clicks that hit, truncated, keeping its previous value until the first
        // click; e.g. 3 hits in 4 clicks gives 75.
        if(liczbaKlikniec >= 1)
        efektywnosc=(int)(((float)wynik/liczbaKlikniec)*100);

       // Remaining clicks, computed as allowed minus made and refreshed every frame along with the
       // other HUD values.
       pozostalo_klikniec.GetComponent<Text>().text = ""+(liczbaProb - liczbaKlikniec);
  
        
        display_HitScore.GetComponent<Text>().text = ""+wynik;
        display_wynik_calkowity.GetComponent<Text>().text = ""+KalkulacjaWyniku.wynik_calkowity;
        display_L5_suma_punktow.GetComponent<Text>().text = "" + L5_suma_punktow;
        display_time.GetComponent<Text>().text = "" + czasGry;
    } 


    public void KlikKulka()
    {

        // Every left press counts as a click, hit or not; the camera ray through the pointer is
        // cast in 2D, so it finds the collider under the pointer.
        if (Input.GetMouseButtonDown(0))
        {
           
            liczbaKlikniec++;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);

            if (hit.transform != null)
            {
                // Only clones score: L5_kulka carries the same tag, so it is excluded by
                // reference, and a collider with any other tag changes nothing but the click
                // count.
                if (hit.transform.tag == "kulka" && hit.transform.gameObject != L5_kulka)
                {
                    Debug.Log("TRAFIONYYYYYYY");
                    Eksplozja(hit.transform.position);
                    Destroy(hit.transform.gameObject);
                    zrodloDzwieku.PlayOneShot(bomb_explosion_dzwiek);
                    trafiony = 1;
                    wynik += 1;
                }
            }
            else
            {
                // A press over no collider at all counts as a miss and plays the shot sound.
                pudlo += 1;
                zrodloDzwieku.PlayOneShot(strzal_dzwiek);
            }
        
        }
    }
    
    public void Eksplozja(Vector3 pozycja_eksplozji)
    {
        // Places the explosion one unit above the given point and restarts the 0.5 s timer that
        // Update uses to send it back.
        eksplozja.transform.position = pozycja_eksplozji + new Vector3(0,1,0);
        eksplodowal  = 1;
        timer_eksplozji = 0;
    }

    public void koniecGryButton()
    {
        Debug.Log("ZAPISUJEMY DANE");
    }
    public void BanerZakonczeniowy()
    {
        koniecButton.SetActive(true);
    }

    /// <summary>
    /// Drifts the background at 0.7 units per second on both axes and reverses an axis once its
    /// position passes 9.01 or -8.9 on x, or 6.01 or -5.9 on y.
    /// </summary>
    public void PrzesunTlo()
    {
        if (tlo_gry.transform.position.x > 9.01f)
             kierunek_tlo_x *= -1;
        if (tlo_gry.transform.position.x < -8.9f)
             kierunek_tlo_x *= -1;
        
        if (tlo_gry.transform.position.y > 6.01f)
             kierunek_tlo_y *= -1;
        if (tlo_gry.transform.position.y < -5.9f)
             kierunek_tlo_y *= -1;

        tlo_gry.transform.position -= new Vector3(kierunek_tlo_x*tlo_speed*Time.deltaTime, kierunek_tlo_y*tlo_speed*Time.deltaTime, 0);
    }

    public void GoMenu()
    {
        // Returns to the main menu scene.
        UnityEngine.SceneManagement.SceneManager.LoadScene("MenuKulka");
    }




}
