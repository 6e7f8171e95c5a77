/*
 * Moves an enemy one unit per second toward pelzak on each axis, comparing positions against
 * potwor. Whenever a bomba or pocisk hits it, the projectile is destroyed, a sound plays and
 * potwor returns to its start position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Obcy_L3 : MonoBehaviour
{
	public GameObject pelzak;
	public GameObject potwor;
	public AudioSource zrodloDzwieku_obcy;
	public AudioClip obcy_bum;
	int move_Speed = 1;
	private Vector3 potworStartPosition;

	// Use this for initialization
	void Start()
	{
		potworStartPosition = potwor.transform.position;

	}

	// Update is called once per frame
	void Update()
	{
		// Each axis is checked separately, so the enemy moves diagonally when off on both axes. It
		// stops on an axis only when the positions there are exactly equal.
		if (pelzak.transform.position.x < potwor.transform.position.x)
		{
			transform.position += new Vector3(-move_Speed * Time.deltaTime, 0.0f, 0.0f);
			transform.rotation = Quaternion.identity;
		}
		if (pelzak.transform.position.x > potwor.transform.position.x)
		{
			transform.position += new Vector3(move_Speed * Time.deltaTime, 0.0f, 0.0f);
			potwor.transform.rotation = new Quaternion(0, 180f, 0f, 0);
		}
		if (pelzak.transform.position.y < potwor.transform.position.y)
		{
			transform.position += new Vector3(0.0f, -move_Speed * Time.deltaTime, 0.0f);
		}
		if (pelzak.transform.position.y > potwor.transform.position.y)
		{
			transform.position += new Vector3(0.0f, move_Speed * Time.deltaTime, 0.0f);
		}
	}

	void OnCollisionEnter2D(Collision2D collision)
	{

		if (collision.gameObject.tag == "bomba" || collision.gameObject.tag == "pocisk")
		{
			Destroy(collision.gameObject);
			zrodloDzwieku_obcy.PlayOneShot(obcy_bum);
			potwor.transform.position = potworStartPosition;
		}
	}
}
