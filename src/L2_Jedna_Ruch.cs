/*
 * Runs a level where one ball glides between random points, starting a new one-second leg each
 * second. Until wynik reaches liczbaProb (10 hits), Update advances the timers and the score,
 * interpolates the ball's position, handles clicks via KlikKulka and refreshes the UI. A hit hides
 * the ball and starts a 0.5 s explosion tracked by eksplodowal. After the last hit the end button
 * shows and the level score is added once to the shared KalkulacjaWyniku total.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class L2_Jedna_Ruch : MonoBehaviour {

	int liczba_kulek = 4;
	Rigidbody2D rb;

	public GameObject kulka;
	public GameObject koniecButton;
	public GameObject display_time;
	public GameObject display_trafionych;
    public GameObject Game_total_Score;
    public GameObject L2_total_score;
	public GameObject pozostalo_klikniec;
	public GameObject eksplozja;
	public AudioSource zrodloDzwieku;
	public AudioClip strzal_dzwiek;
	public AudioClip bomb_explosion_dzwiek;
	public static float L2_suma_punktow;

	bool policzylemWynikCalkowity = false;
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
	int x_pos;
	int y_pos;
	float[] tablica_X = new float[5];
	float[] tablica_Y = new float[5];

	int x;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Use this for initialization
    void Start()
    {
        policzylemWynikCalkowity = false;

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
			// Same rate as L1_Jedna_Static: 10 hits in 40 s gives (int)(10 / 40 * 100) = 25.
			L2_suma_punktow = (int)(wynik / (czasGry) * (100));//score/czas_gry
			// Each new leg starts where the last one ended, and no leg starts while the explosion
			// is running.
			if (timer >= 1  && eksplodowal == 0)
			{
				startPosition_M = endPosition_M;
				endPosition_M = new Vector3(UnityEngine.Random.Range(-6f, 8f), UnityEngine.Random.Range(-4f, 4f), 0);																								//ostatnia pozycja kulki
				timer = 0;  //resetuj timer
				// This is the only place that re-enables the ball after a hit, so it stays hidden
				// until timer next reaches 1; timer keeps counting during the explosion.
				kulka.SetActive(true);
			}
			if(eksplodowal != 1) //jeżeli nie została wysłona eksplozja w event trafiona kuleczka to wykonuj
			{
				// Timer runs 0..1 over a leg: from (0,0,0) to (4,2,0) the ball is at (2,1,0) when
				// timer is 0.5.
				kulka.transform.position = Vector3.Lerp(startPosition_M, endPosition_M, timer);
			}

			KlikKulka();
			WyswietlParametryGry();

			if (eksplodowal == 1 && timer_eksplozji >= 0.5f )	
			{
				Debug.Log("RESET WYBUCHU");
				// Eksplozja sets eksplodowal to 1, so the flag is cleared after the call.
				Eksplozja(explozja_initial_pos);
				eksplodowal = 0;
				timer_eksplozji = 0;
				// timer is not reset here, so when it next reaches 1 this spot becomes the start
				// of the following leg.
				endPosition_M = new Vector3(UnityEngine.Random.Range(-6f, 8f), UnityEngine.Random.Range(-4f, 4f), 0);
			}
		}
		else
        {
            koniecButton.SetActive(true);
            eksplozja.SetActive(false);
            kulka.SetActive(false);

            if (policzylemWynikCalkowity == false)
            {
               
                // Start never zeroes the static total, so this adds to whatever earlier levels
                // left in it during the run; the flag keeps it to one addition.
                KalkulacjaWyniku.wynik_calkowity += L2_suma_punktow;
                policzylemWynikCalkowity = true;

            }
        }
    }


    public void WyswietlParametryGry()     //do przedstawienia bieżących informacji na temat gry
    {

        if (liczbaKlikniec >= 1        )  //jeżeli liczba prób nie jest 0 lub ujemna
        {
            // Avoids dividing by zero; 3 hits in 4 clicks gives 75.
            efektywnosc = (int)(( (float)wynik / liczbaKlikniec )*100);
        }
        // The round ends on hits, not clicks, so this turns negative after more than 10 clicks.
        pozostalo_klikniec.GetComponent<Text>().text = "" + (liczbaProb - liczbaKlikniec);

        display_trafionych.GetComponent<Text>().text = "" + wynik;
        // Shows the running total, which does not include this level until it ends.
        Game_total_Score.GetComponent<Text>().text = "" + KalkulacjaWyniku.wynik_calkowity;
        L2_total_score.GetComponent<Text>().text = "" + L2_suma_punktow;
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
					Debug.Log("hit.transform.position = " + hit.transform.position);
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
        eksplozja.transform.position = pozycja_eksplozji + new Vector3(0, 1, 0);
        eksplodowal = 1;
        timer_eksplozji = 0;
    }
    public void koniecGryButton()
    {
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
        // passing a bound flips that axis, keeping the background within about -8.9..9.01 by
        // -5.9..6.01.
        tlo_gry.transform.position = tlo_gry.transform.position - new Vector3(kierunek_tlo_x * tlo_speed * Time.deltaTime, kierunek_tlo_y * tlo_speed * Time.deltaTime, 0);
    }
    public void GoMenu()                        //wyswietlenie menu za pomocą button powrót 
    {
        SceneManager.LoadScene("MenuKulka");
    }

}
