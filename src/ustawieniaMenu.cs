/*
 * Lets the player change the allowed click count in steps of ten and toggle sound, holding both in
 * static fields and writing them to PlayerPrefs only when returning to the menu scene. The game
 * scene reads SetLiczbaProb, and the menu reads Dzwiek.
 */
using UnityEngine;
using UnityEngine.UI;

public class ustawieniaMenu : MonoBehaviour
{
    public static int LiczbaProb = 10;
    public static int dzwiek;
    public GameObject liczbaProb_disp;
    public GameObject dzwiek_button_on;
    public GameObject dzwiek_button_off;

 


    void Start()
    {
        
        // Missing keys fall back to 10 clicks and sound on; a dzwiek value other than 0 or 1
        // leaves both buttons as the scene set them.
        if (PlayerPrefs.HasKey("SetLiczbaProb"))
            LiczbaProb = PlayerPrefs.GetInt("SetLiczbaProb", 0); 
        else  LiczbaProb = 10;

        if (PlayerPrefs.HasKey("Dzwiek"))
            dzwiek = PlayerPrefs.GetInt("Dzwiek", 0); 
        else                         dzwiek = 1;
        
        Debug.Log ("dzwiek START === " + dzwiek);
        Debug.Log ("proby START === " + LiczbaProb);
        if (dzwiek == 1)
        {
            dzwiek_button_on.SetActive (true);
            dzwiek_button_off.SetActive(false);
        }
        else if (dzwiek == 0)
        {
            dzwiek_button_on.SetActive (false);
            dzwiek_button_off.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        liczbaProb_disp.GetComponent<Text>().text = "" + LiczbaProb;
    }

    /// <summary>
    /// Keeps the count from dropping below 10: 20 becomes 10 and 10 stays 10, while plus10 has no
    /// upper limit.
    /// </summary>
    public void minus10() 
    {

        if (LiczbaProb <= 10)
            LiczbaProb = 10;
        else LiczbaProb -= 10;

    }

    public void plus10()
    {
        LiczbaProb += 10;
    }

    /// <summary>
    /// Swaps which button is visible and flips the flag; the change lives only in the static field
    /// until GoToMenu_frmUstawienia saves it.
    /// </summary>
    public void dzwiek_OnOff()
    {
        Debug.Log ("dzwiekUstawienia_ENTER === " + dzwiek);
        if (dzwiek == 1)
        {
            dzwiek_button_on.SetActive (false);
            dzwiek_button_off.SetActive(true);
            dzwiek = 0;
            Debug.Log ("UU dzwiek == 1");

        }
        else if (dzwiek == 0)
        {
            dzwiek_button_on.SetActive (true);
            dzwiek_button_off.SetActive(false);
            dzwiek = 1;
            Debug.Log ("UU dzwiek == 0");
        }
        Debug.Log ("dzwiekUstawienia_KONIEC=== " + dzwiek);
    }

    public void GoToMenu_frmUstawienia()
    {
        PlayerPrefs.SetInt("SetLiczbaProb", LiczbaProb);
        PlayerPrefs.SetInt("Dzwiek", dzwiek);
        PlayerPrefs.Save();
        UnityEngine.SceneManagement.SceneManager.LoadScene("MenuKulka");
    }


}
