/*
 * Drives the main menu: it drifts the background back and forth, glides a decorative ball to a new
 * random point each second, applies the saved sound setting, shows the saved best total, and
 * switches scenes from button handlers. best_score is static and is read by the game scene when it
 * decides whether a total is a new best.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour
{
    public GameObject kulka_menu;
    public GameObject tytul;
    float timer;
    private Vector3 startPosition_M;
    private Vector3 endPosition_M;
    private Vector3 startPosition_title;
    private Vector3 endPosition_title;
 
    public GameObject tlo_gry;
    private int kierunek_tlo_x = 1;
    private int kierunek_tlo_y = 1;
    private float tlo_speed = 0.5f;
    public GameObject BestScore_string;
    public static float best_score;

    void Start()
    {
        // Caps rendering at 30 frames per second; the saved sound flag (1 by default) becomes the
        // listener volume, so 0 mutes everything.
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep; // Disable screen off
        AudioListener.volume = PlayerPrefs.GetInt("Dzwiek", 1);
        startPosition_title = transform.position;
        endPosition_title = startPosition_title + new Vector3(1, 1, 0);
        // When no best total was saved, best_score keeps its current static value, which starts at
        // 0.
        if (PlayerPrefs.HasKey("NajlepszyWynik_Calkowity") == true)
            {
                best_score = PlayerPrefs.GetFloat("NajlepszyWynik_Calkowity");
                BestScore_string.GetComponent<Text>().text = "Najlepszy wynik to \n" + best_score;
            }
    }

    // Update is called once per frame
    void Update()
    {
       
        // Uses the same drift and bounds as the game scene, at 0.5 units per second.
        if (tlo_gry.transform.position.x > 9.01f)
             kierunek_tlo_x *= -1;
        if (tlo_gry.transform.position.x < -8.9f)
             kierunek_tlo_x *= -1;
        
        if (tlo_gry.transform.position.y > 6.01f)
             kierunek_tlo_y *= -1;
        if (tlo_gry.transform.position.y < -5.9f)
             kierunek_tlo_y *= -1;

        tlo_gry.transform.position -= new Vector3(kierunek_tlo_x*tlo_speed*Time.deltaTime, kierunek_tlo_y*tlo_speed*Time.deltaTime, 0);

  
        
       timer += Time.deltaTime;
       // Every second the ball's old target becomes its start, a new random target is drawn and
       // timer restarts; both points are zero until the first swap, so the ball sits at the origin
       // for the first second.
       if (timer >= 1.0f)
       {
            startPosition_M = endPosition_M;
            startPosition_title = endPosition_title;
            endPosition_M = new Vector3(UnityEngine.Random.Range(-8f, 8f), UnityEngine.Random.Range(-4f, 4f), 0);
            endPosition_title = new Vector3(UnityEngine.Random.Range(-120, 20), UnityEngine.Random.Range(140, 145), 0);
            timer = 0;
        }
                
        // timer runs from 0 to 1 over each second and serves as the lerp fraction; at 0.5 the ball
        // is halfway between the two points.
        kulka_menu.transform.position = Vector3.Lerp(startPosition_M, endPosition_M, timer);
    }

    /// <summary>
    /// Each button handler loads a scene by name, and that name must match a scene included in the
    /// build.
    /// </summary>
    public void Cwiczenia_GraKulka()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Cwiczenia_GraKulka");
    }

    public void GoToInfoMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Info");
    }
    public void UstawieniaMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("ustawienia");
    }

    public void GoTo_L3_Wiele_Static()
    {
       UnityEngine.SceneManagement.SceneManager.LoadScene("L3_Wiele_Static");
    }
    public void GoTo_L1_Jedna_Static()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("L1_Jedna_Static");
    }

    public void GoTo_L2_Jedna_Ruch()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("L2_Jedna_Ruch");
    }
    public void GoTo_L4_Wiele_Ruch()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("L4_Wiele_Ruch");
    }

}
