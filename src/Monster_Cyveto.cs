/*
 * Moves one enemy in two modes. For its first 7 seconds it drifts diagonally, turning its heading
 * whenever it hits an object tagged trawa, klejnot, sciana or Zalien. After that it steers toward
 * pelzak one axis at a time. A hit from an object tagged bomba or pocisk destroys both objects and
 * plays the explosion clip.
 */
using Unity;
using UnityEngine;

public class Monster_Cyveto : MonoBehaviour
{

    public GameObject pelzak;
	public GameObject potwor;
	public AudioSource zrodloDzwieku_obcy;
    public AudioClip obcy_bum;
	private int move_Speed = 1;
	private int kierunek_x = 1;
	private int kierunek_y = 1;
	private Vector3 potworStartPosition;
	private int rotacja;
	/// <summary>
	/// Counts seconds of updates and is never reset, so once it passes 7 the chase mode lasts for
	/// the rest of this object's life.
	/// </summary>
	private float czas;


	void Start()
	{
		potworStartPosition = potwor.transform.position;
	}


    void Update()
    {
		czas += Time.deltaTime;
		if (czas > 7f)
		{
			// The axes are compared separately, so while both coordinates differ the chase moves
			// diagonally at move_Speed on each axis.
			if (pelzak.transform.position.x < potwor.transform.position.x)
			{
				transform.position = transform.position + new Vector3(-1 * move_Speed * Time.deltaTime, 0, 0);
				transform.rotation = new Quaternion(0, 180, 0, 0);
			}
			if (pelzak.transform.position.x > potwor.transform.position.x)
			{
				transform.position = transform.position + new Vector3(1 * move_Speed * Time.deltaTime, 0, 0);
				potwor.transform.rotation = Quaternion.identity;
			}
			if (pelzak.transform.position.y < potwor.transform.position.y)
			{
				transform.position = transform.position + new Vector3(0, -1 * move_Speed * Time.deltaTime);
			}
			if (pelzak.transform.position.y > potwor.transform.position.y)
			{
				transform.position = transform.position + new Vector3(0, 1 * move_Speed * Time.deltaTime);
			}
		}
		else
		{
			transform.position = transform.position + new Vector3(kierunek_x * move_Speed * Time.deltaTime, kierunek_y * move_Speed * Time.deltaTime, 0);
			transform.rotation = Quaternion.Euler(0, rotacja, 0);
		}
		

    }


	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "bomba" || collision.gameObject.tag == "pocisk")
		{
			Destroy(collision.gameObject);
            zrodloDzwieku_obcy.PlayOneShot(obcy_bum);
			Destroy(gameObject);
			
		}
		if (collision.gameObject.tag == "trawa" || collision.gameObject.tag == "klejnot" || collision.gameObject.tag == "sciana")
		{
			// These three lines turn the heading a quarter turn: (1,1) becomes (-1,1), then
			// (-1,-1), then (1,-1), then (1,1) again. rotacja is 0 while kierunek_x is 1 and 180
			// while it is -1, and the drift branch of Update applies it.
			kierunek_y = kierunek_y * kierunek_x;
			kierunek_x = kierunek_x * -1 * kierunek_y;
			kierunek_y = kierunek_y * -1 * kierunek_x;
			rotacja = 90 - 90 * kierunek_x;
		}
		if (collision.gameObject.tag == "Zalien")
		{
			kierunek_y = kierunek_y * kierunek_x;
			kierunek_x = kierunek_x * -1 * kierunek_y;
			kierunek_y = kierunek_y * -1 * kierunek_x;
			rotacja = 90 - 90 * kierunek_x;
		}
	}

}
