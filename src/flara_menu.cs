/*
 * Destroys its own object on its first collision with an object tagged "sciana".
 */
using UnityEngine;

public class flara_menu : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "sciana")
        {
            Destroy(this.gameObject);
        }
    }

}
