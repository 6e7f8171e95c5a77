/*
 * Destroys any object tagged "trawa" it collides with, leaving itself intact.
 */
using UnityEngine;

public class klejnot : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "trawa")

        {
            Destroy(collision.gameObject);
        }
    }
}
