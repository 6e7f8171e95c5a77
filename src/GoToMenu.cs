/*
 * Public handlers that load the MenuKulka, Stats or L5_Cykliczna scene, quit the application, or
 * clear the stored best total score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GoToMenu_()
    {
        SceneManager.LoadScene("MenuKulka");
    }

    public void GoStatsMenu_()
    {
        SceneManager.LoadScene("Stats");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void ResetBestScore()
    {
        // Overwrites the best total with 0 and saves PlayerPrefs at once instead of waiting for
        // quit.
        PlayerPrefs.SetFloat("NajlepszyWynik_Calkowity", 0);
        PlayerPrefs.Save();

    }

    public void GoTo_Level5()
    {
		SceneManager.LoadScene("L5_Cykliczna");
    }
}
