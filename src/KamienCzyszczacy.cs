/*
 * When it hits an object tagged "trawa", it destroys both that object and itself.
 */
using UnityEngine;

public class KamienCzyszczacy : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "trawa")
        {
            Destroy(collision.gameObject);
            Destroy(this.gameObject);
        }
    }
}
