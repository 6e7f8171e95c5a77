/*
 * Animates the two title texts and launches flares on a shared timer. Update accumulates czas and
 * changes title colors at 0.2 s and 0.5 s. At 0.5 s it also resets the timer and calls Flara, so
 * the cycle repeats about every half second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public GameObject tytul, tytul2;
    public GameObject flaraOrg;
    private GameObject flara, flara2;
    private float czas;


    void Start()
    {

    }


    void Update()
    {
        Debug.Log("czas=" + czas);
        czas += Time.deltaTime;
        // Color.Lerp with t 1.0 returns its second color: blue for tytul and green for tytul2,
        // swapped at 0.5 s.
        if (czas > 0.2f)
        {
            tytul.GetComponent<Text>().color = Color.Lerp(Color.red, Color.blue, 1.0f);
            tytul2.GetComponent<Text>().color = Color.Lerp(Color.yellow, Color.green, 1.0f);
        }
        if (czas > 0.5f)
        {
            tytul.GetComponent<Text>().color = Color.Lerp(Color.yellow, Color.green, 1.0f);
            tytul2.GetComponent<Text>().color = Color.Lerp(Color.red, Color.blue, 1.0f);
            czas = 0;
            Flara();
        }

    }

    public void Flara()
    {
        // Two flares start at (0, -1) and get opposite velocities of 10 units per second along
        // this object's right axis. The flara_menu script on each flare removes it when it hits
        // "sciana".
        flara = Instantiate(flaraOrg, new Vector3(0, -1, 0), this.transform.rotation * new Quaternion(0, 1f, 0, 0));
        flara2 = Instantiate(flaraOrg, new Vector3(0, -1, 0), this.transform.rotation * new Quaternion(0, 1f, 0, 0));
        flara.GetComponent<Rigidbody2D>().velocity = this.transform.right * 10;
        flara2.GetComponent<Rigidbody2D>().velocity = this.transform.right * -10;
    }


}
