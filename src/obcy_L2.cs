/*
 * Chases pelzak like obcy: each frame it moves this object one unit per second on each axis toward
 * pelzak, judged from potwor's position. It also turns to face the direction of travel. Start
 * records potwor's position, and a hit by a "bomba" or "pocisk" object destroys that object, plays
 * obcy_bum and returns potwor there.
 */
using UnityEngine;

public class obcy_L2 : MonoBehaviour
{

    public GameObject pelzak;
    public GameObject potwor;

    public AudioSource zrodloDzwieku_obcy;
    public AudioClip obcy_bum;


    private int move_Speed = 1;
    private Vector3 potworStartPosition;
    void Start()
    {
        potworStartPosition = potwor.transform.position;

    }


    void Update()
    {
        if (pelzak.transform.position.x < potwor.transform.position.x)
        {
            this.transform.position += new Vector3(-move_Speed * Time.deltaTime, 0, 0);
            // Moving left sets this object's rotation to the flipped quaternion.
            this.transform.rotation = new Quaternion(0, 180f, 0f, 0f);
        }
        if (pelzak.transform.position.x > potwor.transform.position.x)
        {
            this.transform.position += new Vector3(move_Speed * Time.deltaTime, 0, 0);
            // Moving right sets potwor's rotation to identity; when x positions are equal, neither
            // rotation changes.
            potwor.transform.rotation = Quaternion.identity;
        }

        if (pelzak.transform.position.y < potwor.transform.position.y)
        {
            // Vertical steps are independent of horizontal ones, so chasing a point that is off on
            // both axes moves diagonally.
            this.transform.position += new Vector3(0, -move_Speed * Time.deltaTime, 0);
        }
        if (pelzak.transform.position.y > potwor.transform.position.y)
        {
            this.transform.position += new Vector3(0, move_Speed * Time.deltaTime, 0);
        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "bomba" || collision.gameObject.tag == "pocisk")
        {
            // The projectile is destroyed before the reset, so one shot triggers one sound and one
            // return to start.
            Destroy(collision.gameObject);
            zrodloDzwieku_obcy.PlayOneShot(obcy_bum);
            potwor.transform.position = potworStartPosition;
        }


    }




}
