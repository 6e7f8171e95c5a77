/*
 * Tilts the projectile and lowers it 0.2 units each time it touches grass.
 */
using UnityEngine;

public class Weapon_L3 : MonoBehaviour {
	void OnCollisionEnter2D(Collision2D collision)
	{
		
		if (collision.gameObject.tag == "trawa")
		{
			transform.rotation *= new Quaternion(0, 0, 1,1);
			transform.position += new Vector3(0.0f, -0.2f, 0.0f);
		}
	}
}
