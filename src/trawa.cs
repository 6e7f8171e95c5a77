/*
 * Removes its own tile when it is touched by an object tagged "klejnot" or "kamienCzyszcczacy".
 */
using UnityEngine;

public class trawa : MonoBehaviour
{

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "klejnot" || collision.gameObject.tag == "kamienCzyszcczacy")
        {
               Destroy(this.gameObject);
        }
    }
}
