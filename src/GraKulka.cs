/*
 * Runs a click-the-ball round. Start sets the attempt limit, and Update adds frame time to
 * czasGry. While the click count is below that limit, Update calls KlikKulka, which raycasts each
 * left click, tallies hits and misses and places the ball. Once the limit is reached the ball is
 * hidden and the finish button is shown; koniecGryButton then writes the round's results to
 * PlayerPrefs under the _new keys and loads the Stats scene.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GraKulka : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        koniecButton.SetActive(false);
        // The limit comes from the SetLiczbaProb preference when it is set, otherwise 10.
        if (PlayerPrefs.HasKey("SetLiczbaProb"))
        {
            liczbaProb = PlayerPrefs.GetInt("SetLiczbaProb");
        }
        else
        {
            liczbaProb = 10;
        }
    }

    public void KlikKulka()
    {
        // Every left click counts toward the limit; a click on a collider not tagged kulka adds to
        // neither wynik nor pudło.
        if (Input.GetMouseButtonDown(0))
        { liczbaKlikniec += 1;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
            if (hit.transform != null)
            {

                if (hit.transform.tag == "kulka")
                {
                    startPosition = transform.position;                                 //pozycja poczatakowa kulki
                    endPosition = (new Vector3(UnityEngine.Random.Range(-8f, 8f), UnityEngine.Random.Range(-4f, 4f), 0));        //ostatnia pozycja kulki
                    wynik += 1;
                }
            }
            else
            {
                pudło += 1;
            }
        }


        // Lerp clamps t to 1, and 100 / deltaTime exceeds 1, so the ball is put straight at
        // endPosition, which stays the zero vector until the first hit.
        kulka.transform.position = Vector3.Lerp(transform.position, endPosition, 100 / Time.deltaTime);          // tak porusza się kulka z podanej wczesniej pozycji endPosition, Czasem trwania na danej pozycji

    }

    public void GenerujKulke()
    {
        // Integer Range excludes the maximum, so x is -8..7 and y is -4..3, with z fixed at 1.
        x_pos = UnityEngine.Random.Range(-8, 8);
        y_pos = UnityEngine.Random.Range(-4, 4);
        Instantiate(kulka, new Vector3(x_pos, y_pos, 1), Quaternion.identity);        //stwórz losowy x.y
    }

    // Update is called once per frame
    void Update()
    {

        czasGry += Time.deltaTime;

        if (liczbaKlikniec >= liczbaProb)
        {
            kulka.SetActive(false);
            koniecButton.SetActive(true);
        }
        else
        {
            KlikKulka();
        }
    }
    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    int x_pos;
    int y_pos;

    int pudło;
    int wynik;

    int liczbaKlikniec;
    int liczbaProb;
    float czasGry;

    private Rigidbody2D rb;
    private Vector3 startPosition;
    private Vector3 endPosition;

    public GameObject kulka;
    public GameObject koniecButton;


    public void koniecGryButton()           // finish, przechodzi sie do stat i wyświetlenie wyników
    {

        Debug.Log("ZAPISUJEMY DANE");
        // The stored date has a newline between the date and the time.
        PlayerPrefs.SetString("DataGry_new", System.DateTime.Now.ToString("dd MM, yyyy \n HH:mm:ss"));
        PlayerPrefs.SetInt("Wynik_new", wynik);
        PlayerPrefs.SetInt("NieTrafione_new", pudło);
        PlayerPrefs.SetInt("LiczbaProb_new", liczbaKlikniec);
        PlayerPrefs.SetFloat("CzasGry_new", czasGry);
        PlayerPrefs.Save();
        Debug.Log("DataGry " + System.DateTime.Now.ToString("HH:mm, dd M, yyyy"));
        Debug.Log("Wynik " + wynik);
        Debug.Log("NieTrafione " + pudło);
        Debug.Log("LiczbaProb " + liczbaKlikniec);
        Debug.Log("CzasGry " + czasGry);


        SceneManager.LoadScene("Stats");
    }

    public void GoMenu()                        //wyswietlenie menu za pomocą button powrót 
    {
        SceneManager.LoadScene("MenuKulka");
    }

}
