/*
 * Runs a gem-collecting level. Start hides the end buttons, stores the spawn point, lays grass
 * tiles and scatters gems and stones on free cells. Update then handles Cancel, moves the player,
 * fires on Jump and checks for completion, in that order so shots start from this frame's
 * position. Collisions clear grass, count gems into punkty and cost a life on alien contact. The
 * level ends when punkty reaches liczba_klejnotow, or in game over below one life.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level_3 : MonoBehaviour
{


	// Wprowadzenie do gry

	public GameObject Klejnot_fiolet;
	public GameObject Klejnot_niebieski;
	public GameObject Klejnot_zloty;
	public GameObject Klejnot_czerwony;
	public GameObject kamien;

	public GameObject KulaStrzalOrg;
	public GameObject pelzak;
	public GameObject kamienCzyszczacy;
	public GameObject koniec_button;
	public GameObject GameOver_button;
	private GameObject KulaStrzal;
	public GameObject Live1,Live2,Live3;
	public AudioSource zrodloDzwieku;
	public AudioSource zrodloDzwieku_klejnot;
	public AudioClip pelzanieDzwiek;
	public AudioClip klejnot_sound;
	public AudioClip lost_live;
	public AudioClip level_complete;
	public AudioClip strzal;
	public GameObject trawa;

	int kierunek;
	int move_Speed;
	int x, y, z;
	float xA, yA;
	float x1, y1, x0, y0;
	int pozX, pozY;
	int pozXT, pozYT;
	int punkty;
	int liczba_klejnotow;
	int kulaSpeed;
	int lives;
	float czas;
	/// <summary>
	/// A cell set to 1 already holds a gem or stone.
	/// </summary>
	int[,] pozycje_kleinotow = new int[20, 8];

	private Vector3 pelzak_init_position;
	private Vector3 pozKamien;
	private Vector3 pelzakPosition;

	// Use this for initialization
	void Start()
	{
		koniec_button.SetActive(false);
		GameOver_button.SetActive(false);

		pelzak_init_position = transform.position;

		punkty = 0;
		liczba_klejnotow = 0;

		kulaSpeed = 5;
		lives = 3;

		move_Speed = 2;
		Generuj_WszystkiePola();
		// This must set liczba_klejnotow before the first Update. Left at 0, it would equal punkty
		// and end the level at once.
		GenerujKlejnoty();
	}

	// Update is called once per frame
	void Update()
	{

		if (Input.GetButtonDown("Cancel"))
		{
			GoToMenu();
		}
		x0 = -10.071f;
		y0 = -4.796f;
		x1 = -10.072f;
		y1 = -4.397f;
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
		// Tiles sit on a 0.2-unit grid spanning -11.0 to 10.8 in x and -4.2 to 4.0 in y; z is the
		// unset field, so 0.
		for (y = -21; y < 21; y += 1)
		{
			yA = 0.2f * y;
			for (x = -55; x < 55; x += 1)
			{
				xA = 0.2f * x;
				// Rows 0 to 2 and columns 0 to 2 stay empty, leaving a bare cross through the
				// origin.
				if (y != 0 && y != 1 && y != 2 && y != 2 && x != 0 && x != 1 && x != 2)
				{
					Instantiate(trawa, new Vector3(xA, yA, z), Quaternion.identity);
				}
			}
		}
	}

	void KryteriaKoncaPoziomu()
	{
		if (punkty >= liczba_klejnotow)
		{
			if (!zrodloDzwieku.isPlaying)
			{
				zrodloDzwieku.PlayOneShot(level_complete);
			}
			koniec_button.SetActive(true);
			pelzak.SetActive(false);
			// Lerp at t = 1 returns its second colour, and later branches overwrite earlier ones.
			// At czas 3.5 the button ends blue; past 4 it turns cyan and czas restarts, so it
			// cycles cyan, green, yellow, blue.
			czas += Time.deltaTime;
			if (czas > 1.0f)
			{
				koniec_button.GetComponent<Image>().color = Color.Lerp(Color.red, Color.green, 1f);
			}

			if (czas > 2.0f)
			{
				koniec_button.GetComponent<Image>().color = Color.Lerp(Color.green, Color.yellow, 1f);
			}
			if (czas > 3.0f)
			{
				koniec_button.GetComponent<Image>().color = Color.Lerp(Color.yellow, Color.blue, 1f);
			}
			if (czas > 4.0f)
			{
				koniec_button.GetComponent<Image>().color = Color.Lerp(Color.blue, Color.cyan, 1f);
				czas = 0;
			}
		}
	}

	public void Strzelanie()
	{
		if (Input.GetButtonDown("Jump"))
		{
			// The shot spawns 0.2 units toward the facing side. kierunek is 0 before any
			// horizontal input, so early shots start at the player's x.
			KulaStrzal = Instantiate(KulaStrzalOrg,
				pelzakPosition + new Vector3(0.2f * kierunek, 0.02f, 0f),
				transform.rotation * new Quaternion(0, 1, 0f, 0));
			KulaStrzal.GetComponent<Rigidbody2D>().velocity = transform.right * -kulaSpeed;
			zrodloDzwieku.PlayOneShot(strzal);
		}
	}

	void GenerujKlejnoty()
	{
		// Losuje wolne pole na planszy
		Vector3 losuj()
		{
			do
			{
				// Integer Range excludes the upper bound, so pozX is -9 to 8 and pozY -3 to 2,
				// giving indices 0 to 17 and 1 to 6 of the grid.
				pozX = UnityEngine.Random.Range(-9, 9);
				pozY = UnityEngine.Random.Range(-3, 3);
				pozXT = pozX + 9;
				pozYT = pozY + 4;
			} while (pozycje_kleinotow[pozXT, pozYT] == 1);
			pozycje_kleinotow[pozXT, pozYT] = 1;
			return new Vector3(pozX, pozY, 0);
		}

		for (int i = 1; i < 6; i++)
		{
			Instantiate(Klejnot_fiolet, losuj(), Quaternion.identity);
			Instantiate(Klejnot_niebieski, losuj(), Quaternion.identity);
			Instantiate(Klejnot_zloty, losuj(), Quaternion.identity);
			Instantiate(Klejnot_czerwony, losuj(), Quaternion.identity);
			// The count ends at 20 after five passes of four gems; the three stones below take
			// cells but are not counted.
			liczba_klejnotow = i * 4;
		}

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
		void chodzenieDzwiek()
		{
			if (!zrodloDzwieku.isPlaying)
			{
				zrodloDzwieku.PlayOneShot(pelzanieDzwiek);
			}
		}

		if (Input.GetAxis("Horizontal") > 0.01f)
		{
			transform.rotation = new Quaternion(0, 180f, 0f, 0);
			kierunek = 1;
			chodzenieDzwiek();
		} 
		else if (Input.GetAxis("Horizontal") < -0.01f)
		{
			transform.rotation = Quaternion.identity;
			kierunek = -1;
			chodzenieDzwiek();
		}

		// Movement needs the other axis to be exactly zero, so diagonal input turns the player
		// without moving it.
		if (Input.GetAxis("Horizontal") > 0 && Input.GetAxis("Vertical") == 0)
		{
			transform.position += new Vector3(move_Speed * Time.deltaTime, 0.0f, 0.0f);
			chodzenieDzwiek();
		}
		if (Input.GetAxis("Horizontal") < 0 && Input.GetAxis("Vertical") == 0)
		{
			transform.position += new Vector3(-move_Speed * Time.deltaTime, 0.0f, 0.0f);
			chodzenieDzwiek();
		}
		if (Input.GetAxis("Vertical") > 0 && Input.GetAxis("Horizontal") == 0)
		{
			transform.position += new Vector3(0.0f, move_Speed * Time.deltaTime, 0.0f);
			chodzenieDzwiek();
		}
		if (Input.GetAxis("Vertical") < 0 && Input.GetAxis("Horizontal") == 0)
		{
			transform.position += new Vector3(0.0f, -move_Speed * Time.deltaTime, 0.0f);
			chodzenieDzwiek();
		}

		pelzakPosition = transform.position;

	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "trawa")
		{
			Destroy(collision.gameObject);
		}

		if (collision.gameObject.tag == "klejnot")
		{
			Destroy(collision.gameObject);
			punkty += 1;
			zrodloDzwieku_klejnot.PlayOneShot(klejnot_sound);
		}

		if (collision.gameObject.tag == "alien")
		{
			lives -= 1;
			zrodloDzwieku_klejnot.PlayOneShot(lost_live);
			Debug.Log("Lives = " + lives);
			// Each hit lets one life icon fall from the player's position: Live3 at 2 lives, Live2
			// at 1, and Live1 at 0, which also shows game over instead of respawning.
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
