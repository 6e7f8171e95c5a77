/*
 * Runs a level where one ball jumps to a random spot after each hit. Until wynik reaches
 * liczbaProb (10 hits), Update advances the timers, recomputes the score, places the ball, handles
 * clicks via KlikKulka and refreshes the UI. A hit hides the ball and starts a 0.5 s explosion,
 * and the eksplodowal and trafiony flags keep the ball hidden until the explosion resets.
 * Afterwards the end button shows and the score is added once to the shared KalkulacjaWyniku
 * total.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class L1_Jedna_Static : MonoBehaviour {

	int liczba_kulek = 4;
	Rigidbody2D rb;

	public GameObject kulka;
	public GameObject koniecButton;
	public GameObject display_time;
	public GameObject display_score;
    public GameObject Game_Total_score;
    public GameObject L1_total_score;
    public GameObject pozostalo_klikniec;
	public AudioSource zrodloDzwieku;
	public AudioClip strzal_dzwiek;
	public AudioClip bomb_explosion_dzwiek;
	public static float L1_suma_punktow;

	public GameObject eksplozja;
	bool policzylemWynikCalkowity;
    public GameObject tlo_gry;


	Vector3 startPosition_M;
	Vector3 endPosition_M;
	Vector3 startPosition_title;
	Vector3 endPosition_title;
	Vector3 startPosition;
    Vector3 endPosition;
    Vector3 kulka_initial_position;
    Vector3 explozja_initial_pos;

    float timer;
    float timer_eksplozji;
	int x;


    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Use this for initialization
    void Start()
    {
        // Zeroes the static total, which persists across scene loads; L2_Jedna_Ruch adds to it
        // without zeroing, so this level starts the running sum.
        KalkulacjaWyniku.wynik_calkowity = 0;
        koniecButton.SetActive(false);
        explozja_initial_pos = eksplozja.transform.position;
        kulka_initial_position = kulka.transform.position;
        liczbaProb = 10;
    }

    //nadpisanie funkcji Update
    void Update()
    {
        RuchTla();
        if (wynik < liczbaProb)
        {
			timer += Time.deltaTime;
			timer_eksplozji += Time.deltaTime;
			czasGry += Time.deltaTime;
			// Float division by elapsed time: 5 hits after 20 s gives (int)(5 / 20 * 100) = 25, so
			// faster hitting scores higher.
			L1_suma_punktow = (int)(wynik / (czasGry) * (100));//score/czas_gry
			// Needs both flags: while eksplodowal is 1 the pending hit waits, then a fresh spot is
			// picked and the ball is re-enabled.
			if (trafiony ==1 && eksplodowal == 0)
			{
				startPosition_M = endPosition_M;
				endPosition_M = new Vector3(UnityEngine.Random.Range(-6f, 8f), UnityEngine.Random.Range(-4f, 4f), 0);																								//ostatnia pozycja kulki
				timer = 0;  //resetuj timer
				kulka.SetActive(true);
				trafiony = 0;
			}
			if (eksplodowal != 1) //jeżeli nie została wysłona eksplozja w event trafiona kuleczka to wykonuj
			{
				// Until the first hit endPosition_M is the zero vector, so the ball sits at the
				// origin.
				kulka.transform.position = endPosition_M;
			}
			
			KlikKulka();
			WyswietlParametryGry();

			// Eksplozja sets eksplodowal to 1, so the flag is cleared after the call; the random
			// spot set here is replaced next frame by the trafiony branch.
			if (eksplodowal == 1 && timer_eksplozji >= 0.5f )	
			{
				Debug.Log("RESET WYBUCHU");
				Eksplozja(explozja_initial_pos);
				eksplodowal = 0;
				timer_eksplozji = 0;
				endPosition_M = new Vector3(UnityEngine.Random.Range(-6f, 8f), UnityEngine.Random.Range(-4f, 4f), 0);
			}
			liczba_klikniec_poprz = 0;
		}
		else
        {
            koniecButton.SetActive(true);
            eksplozja.SetActive(false);
            kulka.SetActive(false);
            if(policzylemWynikCalkowity == false)
            {
                // This branch runs every frame after the end; the flag adds the score to the total
                // only once.
                KalkulacjaWyniku.wynik_calkowity += L1_suma_punktow;
                policzylemWynikCalkowity = true;
            }

        }
    }
    int liczba_klikniec_poprz;
    public void WyswietlParametryGry()     //do przedstawienia bieżących informacji na temat gry
    {

        // Avoids dividing by zero; 3 hits in 4 clicks gives efektywnosc 75.
        if (liczbaKlikniec >= 1        )  //jeżeli liczba prób nie jest 0 lub ujemna
        {
            efektywnosc = (int)(( (float)wynik / liczbaKlikniec )*100);
        }
        // The round ends on hits, not clicks, so this shows negative values after more than 10
        // clicks.
        pozostalo_klikniec.GetComponent<Text>().text = "" + (liczbaProb - liczbaKlikniec);

        display_score.GetComponent<Text>().text = "" + wynik;
        Game_Total_score.GetComponent<Text>().text = "" + L1_suma_punktow;
        L1_total_score.GetComponent<Text>().text = "" + L1_suma_punktow;
        display_time.GetComponent<Text>().text = "" + czasGry;
    }

    //funkcja odpowiedzialna za zniszczenie kuli jeżeli zostanie w nia kliknięte
    //generuje nową kulę w nowych współrzędnych
    private int trafiony;
    private int pudlo;
    private int wynik;              //punkty
    private int liczbaKlikniec;     //liczba kliknięć
    private int liczbaProb;         //liczba rozgrywek
    private float czasGry;          //czas trwania rozgrwaki
    private float efektywnosc;
    private int eksplodowal;
    public void KlikKulka()         //kulki zmieniaja tylko pozycje a nie zostaja wyzerowane i generowane od nowa
    {
        if (Input.GetMouseButtonDown(0))
        {
            liczbaKlikniec += 1;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
            if (hit.transform != null)
            {

                // Clicks on colliders not tagged kulka count as clicks but score nothing and play
                // no sound.
                if (hit.transform.tag == "kulka")
                {
                    Debug.Log("TRAFIONYYYYYYY");
                    kulka.SetActive(false);
                    Eksplozja(hit.transform.position);
					zrodloDzwieku.PlayOneShot(bomb_explosion_dzwiek);
					trafiony = 1;
					wynik++;
                }
            }
            else
            {
                pudlo++;
				zrodloDzwieku.PlayOneShot(strzal_dzwiek); 
            }
        }

	}

	public void Eksplozja(Vector3 pozycja_eksplozji)
    {
        // The effect appears one unit above the given point.
        eksplozja.transform.position = pozycja_eksplozji + new Vector3(0, 1, 0);
        eksplodowal = 1;
        timer_eksplozji = 0;
    }

    public void koniecGryButton()
    {
        Debug.Log("ZAPISUJEMY DANE");
    }

    private int kierunek_tlo_x = 1;
    private int kierunek_tlo_y = 1;
    float tlo_speed = 0.7f;

    public void RuchTla()
    { 
        if(tlo_gry.transform.position.x > 9.01f)
        {
            kierunek_tlo_x *= -1;
        }
        if (tlo_gry.transform.position.x < -8.9f)
        {
            kierunek_tlo_x *= -1;
        }
        if (tlo_gry.transform.position.y > 6.01f)
        {
            kierunek_tlo_y *= -1;
        }
        if (tlo_gry.transform.position.y < -5.9f)
        {
            kierunek_tlo_y *= -1;
        }
        // Direction 1 moves the background toward negative x and y at 0.7 units per second;
        // passing a bound flips that axis, so the background drifts within about -8.9..9.01 by
        // -5.9..6.01.
        tlo_gry.transform.position = tlo_gry.transform.position - new Vector3(kierunek_tlo_x * tlo_speed * Time.deltaTime, kierunek_tlo_y * tlo_speed * Time.deltaTime, 0);
    }
    public void GoMenu()                        //wyswietlenie menu za pomocą button powrót 
    {
        SceneManager.LoadScene("MenuKulka");
    }

}
