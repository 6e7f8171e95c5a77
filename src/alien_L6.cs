/*
 * Drives an alien that bounces diagonally for its first 7 seconds and then chases pelzak on each
 * axis. Bullets or bombs shrink potwor a little per hit and cycle through eight hit sounds. Walls,
 * grass, gems and other aliens turn its bounce direction.
 */
using UnityEngine;

public class alien_L6 : MonoBehaviour {
	public GameObject pelzak;
	public GameObject potwor;
	public AudioSource zrodloDzwieku_obcy;
	public AudioClip Dz_tr_1;
	public AudioClip Dz_tr_2;
	public AudioClip Dz_tr_3;
	public AudioClip Dz_tr_4;
	public AudioClip Dz_tr_5;
	public AudioClip Dz_tr_6;
	public AudioClip Dz_tr_7;
	public AudioClip Dz_tr_8;

	int move_Speed = 1;
	private Vector3 potworStartPosition;
	int rotacja;
	int kierunek_x = 1;
	int kierunek_y = 1;
	int potworZniszczony;
	/// <summary>
	/// Total seconds since the start; once past 7, the chase branch runs for good.
	/// </summary>
	float czas;
	int nr_trafienia;
	// Use this for initialization
	void Start () {
		potworZniszczony = 0;
		potworStartPosition = potwor.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		czas += Time.deltaTime; 

		if (czas > 7.0f) {
			if (pelzak.transform.position.x < potwor.transform.position.x)
			{
				transform.position += new Vector3(-move_Speed*Time.deltaTime, 0.0f, 0.0f);
				transform.rotation = new Quaternion(0, 180f, 0f, 0);
			}
			if (pelzak.transform.position.x > potwor.transform.position.x)
			{	
				transform.position += new Vector3(move_Speed*Time.deltaTime, 0.0f, 0.0f);
				potwor.transform.rotation = Quaternion.identity;
			}
			if (pelzak.transform.position.y < potwor.transform.position.y)
			{
				transform.position += new Vector3(0.0f, -move_Speed*Time.deltaTime, 0.0f);
			}
			if (pelzak.transform.position.y > potwor.transform.position.y)
			{
				transform.position += new Vector3(0.0f, move_Speed*Time.deltaTime, 0.0f);
			}	
		}
		else
		{
			transform.position += new Vector3(kierunek_x*move_Speed*Time.deltaTime, kierunek_y*move_Speed*Time.deltaTime, 0.0f);
			transform.rotation = Quaternion.Euler(0, rotacja, 0);
		}

		
	}

	void OnCollisionEnter2D(Collision2D collision)
	{

		if (collision.gameObject.tag == "bomba" || collision.gameObject.tag == "pocisk")
		{
			nr_trafienia += 1;
			Destroy(collision.gameObject);
			if (nr_trafienia == 1) { zrodloDzwieku_obcy.PlayOneShot (Dz_tr_1); }
			if (nr_trafienia == 2) { zrodloDzwieku_obcy.PlayOneShot (Dz_tr_2); }
			if (nr_trafienia == 3) { zrodloDzwieku_obcy.PlayOneShot (Dz_tr_3); }
			if (nr_trafienia == 4) { zrodloDzwieku_obcy.PlayOneShot (Dz_tr_4); }
			if (nr_trafienia == 5) { zrodloDzwieku_obcy.PlayOneShot (Dz_tr_5); }
			if (nr_trafienia == 6) { zrodloDzwieku_obcy.PlayOneShot (Dz_tr_6); }
			if (nr_trafienia == 7) { zrodloDzwieku_obcy.PlayOneShot (Dz_tr_7); }
			// The count wraps to 0 after the eighth sound, so hits 9 to 16 replay clips 1 to 8.
			if (nr_trafienia == 8) { zrodloDzwieku_obcy.PlayOneShot (Dz_tr_8);  nr_trafienia = 0; }

			// Shrinks by 0.01 per hit. From scale 0.5 it takes about 51 hits before x goes below 0
			// and potworZniszczony is set.
			potwor.transform.localScale -= new Vector3 (0.01f, 0.01f, 0f);
			if(potwor.transform.localScale.x < 0.0f){
				potworZniszczony = 1;
			}
		}
		if (collision.gameObject.tag == "trawa" || collision.gameObject.tag == "klejnot" || collision.gameObject.tag == "sciana")
		{
			// Oba to zamienia kierunki x i y jeśli trafi w ścianę. Owzględniając 4 rogi/kwadranty
			kierunek_y = kierunek_y * kierunek_x;
			kierunek_x = kierunek_x * -1 * kierunek_y; 
			kierunek_y = kierunek_y * -1 * kierunek_x;
			// rotacja is 0 when moving right and 180 when moving left, applied as a Y rotation
			// during the bounce phase.
			rotacja = 90 - 90 * kierunek_x;
		}
		// Another alien triggers the same turn as a wall.
		if (collision.gameObject.tag == "Zalien")
		{
			kierunek_y = kierunek_y * kierunek_x;
			kierunek_x = kierunek_x * -1 * kierunek_y;
			kierunek_y = kierunek_y * -1 * kierunek_x;
			rotacja = 90 - 90 * kierunek_x;
		}
	}
}
