/*
 * Runs a shooting round with moving balls: every second each ball is given a new random target,
 * and it slides there by interpolating on the shared timer. Update does all per-frame work,
 * including moving the background, advancing the timers and the score, retargeting and positioning
 * the balls, and resetting the explosion. Until ten hits it also handles clicks and refreshes the
 * displays. KlikKulka destroys a hit ball and calls Eksplozja. After ten hits, Update adds the
 * score to KalkulacjaWyniku.wynik_calkowity once, compares the total with MenuScript.best_score,
 * and stores a new best in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class L4_Wiele_Ruch : MonoBehaviour {
	
	private Rigidbody2D rb;

	private Vector3 startPosition_M, startPosition_M1, startPosition_M2, startPosition_M3, startPosition_M4, startPosition_M5, startPosition_M6, startPosition_M7, startPosition_M8, startPosition_M9;

	private Vector3 endPosition_M, endPosition_M1, endPosition_M2, endPosition_M3, endPosition_M4, endPosition_M5, endPosition_M6, endPosition_M7, endPosition_M8, endPosition_M9;
	private Vector3 startPosition_title, endPosition_title;
	private int liczba_kulek = 4;
	private float[] tablica_X = new float[5];
	private float[] tablica_Y = new float[5];
	private float timer;
	private float duration;
	private int x_pos, y_pos,x;
	private int pudlo;
	private int wynik;
	private int liczbaKlikniec;
	private int liczbaProb;
	private float czasGry, efektywnosc;
	private int eksplodowal;
	private float timer_eksplozji;
	
	private Vector3 startPosition, endPosition, explozja_initial_pos;
	private string napisBestScore = " ";
	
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
	public static float L4_suma_punktow;
	/// <summary>
	/// Guards the end-of-round block so the total is added and the best score checked only on the
	/// first frame after the round ends.
	/// </summary>
	private bool policzylemWynikCalkowity;
	public GameObject wynikGry;
	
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
		policzylemWynikCalkowity = false;
		
		//inicjalizacja MENU
		koniecButton.SetActive(false);
		
		explozja_initial_pos = eksplozja.transform.position;
		
		// Uses the stored "SetLiczbaProb" value when it exists, and 10 otherwise.
		if(PlayerPrefs.HasKey("SetLiczbaProb"))
		{
			liczbaProb = PlayerPrefs.GetInt("SetLiczbaProb");
		}
		else
		{
			liczbaProb = 10;
		}
		
		duration = 3.0f;
	}
	
	void Update()
	{
		PrzesunTlo();
		
		// These timers keep running after the round ends, so L4_suma_punktow keeps falling
		// afterwards; only the value taken in the first end frame goes into the total.
		timer += Time.deltaTime ;
		timer_eksplozji += Time.deltaTime ;
		
		czasGry += Time.deltaTime ;
		
		// Hits per second times 100, truncated; for example 5 hits in 20 s gives 25.
		L4_suma_punktow = (int)((wynik/czasGry)*100);

		
		// Once per second, each ball's previous target becomes its new start and it gets a fresh
		// random target between -6 and 8 on x and -4 and 4 on y. All start and end fields begin at
		// zero, so every ball sits at the origin for the first second.
		if(timer >= 1.0f)
		{
		startPosition_M = endPosition_M ;
		endPosition_M = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		startPosition_M1 = endPosition_M1 ;
		endPosition_M1 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		startPosition_M2 = endPosition_M2 ;
		endPosition_M2 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		startPosition_M3 = endPosition_M3 ;
		endPosition_M3 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		startPosition_M4 = endPosition_M4 ;
		endPosition_M4 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		
		startPosition_M5 = endPosition_M5 ;
		endPosition_M5 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		startPosition_M6 = endPosition_M6 ;
		endPosition_M6 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		startPosition_M7 = endPosition_M7 ;
		endPosition_M7 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		startPosition_M8 = endPosition_M8 ;
		endPosition_M8 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		startPosition_M9 = endPosition_M9 ;
		endPosition_M9 = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		timer = 0 ;
		}
		// timer runs from 0 to about 1 between retargets and serves as the interpolation factor,
		// so each ball reaches its target just as a new one is picked. After Destroy, Unity's
		// overloaded null check treats the ball as null, so destroyed balls are skipped.
		if(kulka!=null)
		kulka.transform.position = Vector3.Lerp(startPosition_M, endPosition_M, timer);
		
		if(kulka1!=null)
		kulka1.transform.position = Vector3.Lerp(startPosition_M1, endPosition_M1, timer);
		
		if(kulka2!=null)
		kulka2.transform.position = Vector3.Lerp(startPosition_M2, endPosition_M2, timer);
		
		if(kulka3!=null)
		kulka3.transform.position = Vector3.Lerp(startPosition_M3, endPosition_M3, timer);
		
		if(kulka4!=null)
		kulka4.transform.position = Vector3.Lerp(startPosition_M4, endPosition_M4, timer);
		
		if(kulka5!=null)
		kulka5.transform.position = Vector3.Lerp(startPosition_M5, endPosition_M5, timer);
		
		if(kulka6!=null)
		kulka6.transform.position = Vector3.Lerp(startPosition_M6, endPosition_M6, timer);
		
		if(kulka7!=null)
		kulka7.transform.position = Vector3.Lerp(startPosition_M7, endPosition_M7, timer);
		
		if(kulka8!=null)
		kulka8.transform.position = Vector3.Lerp(startPosition_M8, endPosition_M8, timer);
		
		if(kulka9!=null)
		kulka9.transform.position = Vector3.Lerp(startPosition_M9, endPosition_M9, timer);
		
		//EKSPLOZJA ARMATKI ZRESET
		if(eksplodowal ==1 && timer_eksplozji>=0.5f)
		{
			Debug.Log("RESET WYBUCHU");
			Eksplozja(explozja_initial_pos);
			eksplodowal = 0;
			timer_eksplozji = 0;
			
			endPosition_M = new Vector3(Random.Range(-6f, 8f), Random.Range(-4f, 4f),0);
		}
		
		// Clicks and live displays run only below ten hits; from then on the end branch runs every
		// frame.
		if(wynik<10)
		{
			display_time.GetComponent<Text>().text = ""+czasGry;
			
			Debug.Log("wynik = "+wynik);
			
			KlikKulka() ;
			WyswietlParametryGry() ;
		}
		else
		{
			koniecButton.SetActive(true);
			eksplozja.SetActive(false);
			if(!policzylemWynikCalkowity)
			{
				KalkulacjaWyniku.wynik_calkowity += L4_suma_punktow;
				policzylemWynikCalkowity = true;
				display_efektywnosc.GetComponent<Text>().text = ""+L4_suma_punktow;
				
				Debug.Log("KalkulacjaWyniku.wynik_calkowity) = "+KalkulacjaWyniku.wynik_calkowity);
				Debug.Log("MenuScript.best_score = "+MenuScript.best_score);
				Debug.Log("L4_suma_punktow = "+L4_suma_punktow);
				
				// A new best is written to PlayerPrefs and saved immediately; napisBestScore then
				// adds a line to the final text.
				if(KalkulacjaWyniku.wynik_calkowity>MenuScript.best_score)
				{
					PlayerPrefs.SetFloat("NajlepszyWynik_Calkowity",KalkulacjaWyniku.wynik_calkowity);
                    PlayerPrefs.Save();
					napisBestScore ="BEST SCORE !!!";
				}
				else
				{
					napisBestScore =" ";
				}
				
			}
			
			Debug.Log("napisBestScore = "+napisBestScore);
			// Rebuilt every frame after the end, with the total on the first line and the
			// best-score note on the second.
			wynikGry.GetComponent<Text>().text = "Total Score "+KalkulacjaWyniku.wynik_calkowity+" points "+"\n"+napisBestScore;
		}
	}
	
	public void WyswietlParametryGry()
	{
		if(wynik>=1)
		{
			// Hit ratio in percent, truncated, computed only after the first hit; for example 2
			// hits from 5 clicks gives 40.
			efektywnosc = (int)((wynik/(float)liczbaKlikniec)*100);
		}
		
		display_score.GetComponent<Text>().text = ""+wynik;
		display_pudlo.GetComponent<Text>().text = ""+KalkulacjaWyniku.wynik_calkowity;
		display_efektywnosc.GetComponent<Text>().text = ""+L4_suma_punktow;
		
	}
	
	public void Eksplozja(Vector3 pozycja_eksplozji)
	{
		// Places the explosion one unit above the given point and restarts its 0.5 s countdown.
		eksplozja.transform.position = pozycja_eksplozji + new Vector3(0,1f,0);
		eksplodowal = 1;
		timer_eksplozji = 0;
	}

	public void KlikKulka()
	{
		if(Input.GetMouseButtonDown(0))
		{
			liczbaKlikniec++;
			
			Ray raycast = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D raycastHit2d = Physics2D.Raycast(raycast.origin, raycast.direction);
			
			
			
			if(raycastHit2d.transform !=null)
			{
				
				if(raycastHit2d.transform.tag == "kulka")
				{
					Debug.Log("TRAFIONYYYYYYY");
					// Destroy takes effect at the end of the frame, so the transform is still
					// readable on the next lines.
					Destroy(raycastHit2d.transform.gameObject);
					
					Eksplozja(raycastHit2d.transform.position);
					zrodloDzwieku.PlayOneShot(bomb_explosion_dzwiek);
					wynik ++;
				}
			}
			else
			{
				// Counted only when the ray touches no collider; a hit on an untagged collider
				// counts as neither a hit nor a miss.
				pudlo++;
				zrodloDzwieku.PlayOneShot(strzal_dzwiek);
			}
			
		}
	}
	
	public void GenerujKulke()
	{
		// The integer Random.Range excludes its upper bound, so x ranges from -8 to 7 and y from
		// -4 to 3, and the copy is placed at z = 1.
		x_pos = Random.Range(-8, 8);
		y_pos = Random.Range(-4, 4);
		Instantiate(kulka, new Vector3(x_pos, y_pos, 1), Quaternion.identity) ;
	}
	
	public void koniecGryButton()
	{
		Debug.Log("ZAPISUJEMY DANE");
	}
	
	public void PrzesunTlo()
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

		// Moves against the sign of the direction values; each limit check above reverses one axis
		// once the background passes it.
		tlo_gry.transform.position -= new Vector3(kierunek_tlo_x*tlo_speed*Time.deltaTime, kierunek_tlo_y*tlo_speed*Time.deltaTime, 0);
	}
	
	public void GoMenu()
	{
        // Loads the scene named "MenuKulka".
        SceneManager.LoadScene("MenuKulka");
	}

}
