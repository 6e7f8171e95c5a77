/*
 * When it touches an object tagged "trawa", it multiplies its rotation by a fixed quaternion and
 * moves itself 0.1 units down.
 */
using UnityEngine;

public class KulaStrzal : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "trawa")
        {
            this.transform.rotation *= new Quaternion(1f, 1f, 0, 0);
            this.transform.position += new Vector3(0f, -0.1f, 0f);
        }
    }

}
