/*
 * Runs a timed shooting round in which up to ten balls are placed at random points and the player
 * clicks them until the hit count reaches liczbaProb. Start shows the balls and fixes the
 * explosion's resting spot, and Update then drives all per-frame work: the background drift,
 * timers, click handling and the score display. KlikKulka hides a hit ball and calls Eksplozja to
 * move the explosion object onto it, and Update moves it back after half a second. Once the round
 * ends, the rate score in L3_suma_punktow is added to KalkulacjaWyniku.wynik_calkowity exactly
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;


public class L3_Wiele_Static : MonoBehaviour {
	
	private Rigidbody2D rb;

	private Vector3 startPosition_M, startPosition_M1, startPosition_M2, startPosition_M3, startPosition_M4, startPosition_M5, startPosition_M6, startPosition_M7, startPosition_M8, startPosition_M9;

	private Vector3 endPosition_M, endPosition_M1, endPosition_M2, endPosition_M3, endPosition_M4, endPosition_M5, endPosition_M6, endPosition_M7, endPosition_M8, endPosition_M9;
	private Vector3 startPosition_title, endPosition_title;
	/// <summary>
	/// Placement area for the balls: Random.Range on floats gives x between -6 and 8 and y between
	/// -4 and 4.
	/// </summary>
	private float x1 = -6.0f, x2 = 8f, y1 = -4.0f, y2 = 4.0f;
	private int liczba_kulek = 4;
	private float[] tablica_X = new float[5];
	private float[] tablica_Y = new float[5];
	private float timer;
	private float duration;
	private int x;
	private int pudlo;
	private int wynik;
	private int liczbaKlikniec;
	private int liczbaProb, iteracja_gry, wynik_iteracji, liczba_iteracji;
	private float czasGry, efektywnosc;
	private int eksplodowal;
	private float timer_eksplozji;
	
	private Vector3 startPosition, endPosition, explozja_initial_pos;
	
	public GameObject kulka, kulka1, kulka2, kulka3, kulka4, kulka5, kulka6, kulka7, kulka8, kulka9;
	
	//MENU Start
	public GameObject koniecButton;
	public GameObject display_time;
	public GameObject display_score;
	public GameObject display_pudlo;
	public GameObject display_efektywnosc;
	public GameObject eksplozja;
	public AudioSource zrodloDzwieku;
	public AudioClip strzal_dzwiek;
	public AudioClip bomb_explosion_dzwiek;
	
	/// <summary>
	/// Static, so other scripts can read it without a reference to this component, and it keeps its
	/// value when a scene loads.
	/// </summary>
	public static float L3_suma_punktow;
	/// <summary>
	/// Set after the first end-of-round frame so the score is added to the running total only once,
	/// even though Update keeps taking the end branch every frame.
	/// </summary>
	private bool policzylemWynikCalkowity;
	
	//TLO
	public GameObject tlo_gry;
	private int kierunek_tlo_x = 1;
	private int kierunek_tlo_y = 1;
	private float tlo_speed = 0.7f;
	
	void Awake()
	{
		rb = GetComponent<Rigidbody2D>();
	}
	
	void Start()
	{
		iteracja_gry = 0 ;
		//inicjalizacja MENU
		koniecButton.SetActive(false);
		
		// Remembered here so Update can move the explosion back to this spot after each hit.
		explozja_initial_pos = eksplozja.transform.position;
		
		liczbaProb = 10;
		
		GenerujKulki();
		
		
	}
	
	void Update()
	{
		RuchTla();

		// The round lasts while hits are fewer than liczbaProb; timers, clicks and displays only
		// advance inside this branch.
		if(wynik<liczbaProb)
		{
		timer += Time.deltaTime ;
		timer_eksplozji += Time.deltaTime ;
		czasGry += Time.deltaTime ;
		
		// Hits per second times 100, truncated; for example 6 hits in 12 s gives (6/12)*100 = 50.
		// czasGry has already grown this frame, so the divisor is the elapsed time.
		L3_suma_punktow = (int)((wynik/czasGry)*100);
		
		
		display_time.GetComponent<Text>().text = ""+czasGry;
		
		KlikKulka() ;
		WyswietlParametryGry() ;
		
		//EKSPLOZJA ARMATKI ZRESET
		if(eksplodowal ==1 && timer_eksplozji>=0.5f)
		{
			Debug.Log("RESET WYBUCHU");
			Eksplozja(explozja_initial_pos);
			eksplodowal = 0;
			timer_eksplozji = 0;
			
			endPosition_M = new Vector3(Random.Range(-7f, 8f), Random.Range(-4f, 4f),0);
		}
		}
		else{
			koniecButton.SetActive(true);
			eksplozja.SetActive(false);
			kulka.SetActive(false);
			
			if(!policzylemWynikCalkowity)
			{
				// L3_suma_punktow is no longer recomputed after the round, so the value added is
				// the one from the last playing frame.
				KalkulacjaWyniku.wynik_calkowity += L3_suma_punktow;
				policzylemWynikCalkowity = true;
				
				
			}
		}
	}
	
	public void WyswietlParametryGry()
	{
		if(wynik>=1)
		{
			// Only computed once there is at least one hit; for example 3 hits from 4 clicks gives
			// 75.
			efektywnosc = (int)((wynik/(float)liczbaKlikniec)*100);
		}
		
		display_score.GetComponent<Text>().text = ""+wynik;
		// This field shows the cumulative score across levels, not the miss count.
		display_pudlo.GetComponent<Text>().text = ""+KalkulacjaWyniku.wynik_calkowity;
		display_efektywnosc.GetComponent<Text>().text = ""+L3_suma_punktow;
		
	}
	
	public void Eksplozja(Vector3 pozycja_eksplozji)
	{
		// Shifted one unit up from the given point.
		eksplozja.transform.position = pozycja_eksplozji + new Vector3(0,1f,0);
		eksplodowal = 1;
		timer_eksplozji = 0;
	}
	
	public void GenerujKulki()
	{
		if(kulka!=null)kulka.SetActive(true);
		
		if(kulka1!=null)kulka1.SetActive(true);
		if(kulka2!=null)kulka2.SetActive(true);
		if(kulka3!=null)kulka3.SetActive(true);
		if(kulka4!=null)kulka4.SetActive(true);
		if(kulka5!=null)kulka5.SetActive(true);
		if(kulka6!=null)kulka6.SetActive(true);
		if(kulka7!=null)kulka7.SetActive(true);
		if(kulka8!=null)kulka8.SetActive(true);
		if(kulka9!=null)kulka9.SetActive(true);

		
		
		
		// Each ball that is assigned gets an independent random spot, so balls may overlap.
		if(kulka!=null)kulka.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		
		if(kulka1!=null)kulka1.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		if(kulka2!=null)kulka2.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		if(kulka3!=null)kulka3.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		if(kulka4!=null)kulka4.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		if(kulka5!=null)kulka5.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		if(kulka6!=null)kulka6.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		if(kulka7!=null)kulka7.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		if(kulka8!=null)kulka8.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
		if(kulka9!=null)kulka9.transform.position = new Vector3(Random.Range(x1, x2), Random.Range(y1, y2),0);
	}

	public void KlikKulka()
	{
		if(Input.GetMouseButtonDown(0))
		{
			liczbaKlikniec++;
			
			Ray raycast = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D raycastHit2d = Physics2D.Raycast(raycast.origin, raycast.direction);
			
			
			
			// Clicking empty space counts as a miss. A collider without the "kulka" tag counts as
			// neither a hit nor a miss, though the click still raises liczbaKlikniec.
			if(raycastHit2d.transform !=null)
			{
				
				if(raycastHit2d.transform.tag == "kulka")
				{
					Debug.Log("TRAFIONYYYYYYY = "+raycastHit2d);
					// A deactivated ball's collider is no longer hit by the raycast, so each ball
					// can score only once.
					raycastHit2d.transform.gameObject.SetActive(false);
					
					Eksplozja(raycastHit2d.transform.position);
					zrodloDzwieku.PlayOneShot(bomb_explosion_dzwiek);
					
					wynik ++;
				}
			}
			else
			{
				pudlo++;
				zrodloDzwieku.PlayOneShot(strzal_dzwiek);
			}
			
		}
	}
	
	public void koniecGryButton()
	{
		Debug.Log("ZAPISUJEMY DANE");
	}

	public void RuchTla()
	{
		if(tlo_gry.transform.position.x>9.01f)
		{
			kierunek_tlo_x = kierunek_tlo_x*(-1);
		}
		if(tlo_gry.transform.position.x < -8.9f)
		{
			kierunek_tlo_x = kierunek_tlo_x*(-1);
		}
		if(tlo_gry.transform.position.y>6.01f)
		{
			kierunek_tlo_y = kierunek_tlo_y*(-1);
		}
		if(tlo_gry.transform.position.y < -5.9f)
		{
			kierunek_tlo_y = kierunek_tlo_y*(-1);
		}
		
		// The position is subtracted, so a direction of 1 moves the background toward negative
		// coordinates, and each limit check above reverses it.
		tlo_gry.transform.position -= new Vector3(kierunek_tlo_x*tlo_speed*Time.deltaTime, kierunek_tlo_y*tlo_speed*Time.deltaTime, 0);
	}
	
	public void GoMenu()
	{
        SceneManager.LoadScene("MenuKulka");
	}

}
