/*
 * Tilts and lowers a projectile 0.2 units on grass; two colliding pocisk projectiles destroy each
 * other.
 */
using UnityEngine;

public class pocisk_L5 : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D collision)
	{
		
		if (collision.gameObject.tag == "trawa")
		{
			transform.rotation *= new Quaternion(-1, -1, 0, 0);
			transform.position += new Vector3(0.0f, -0.2f, 0.0f);
		}
		if (collision.gameObject.tag == "pocisk")
		{
			Destroy(collision.gameObject);
			Destroy(gameObject);
		}
	}
}
