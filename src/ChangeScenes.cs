/*
 * Parameterless public methods, each loading one scene by its fixed name through
 * SceneManager.LoadScene, which in its default single mode unloads the current scene; each name
 * must match a scene in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScenes : MonoBehaviour
{

    public void Cwiczenia_GraKulka()
    {
        SceneManager.LoadScene("Cwiczenia_GraKulka");
    }

    public void GoToInfoMenu()
    {
        SceneManager.LoadScene("Info");
    }

    public void UstawieniaMenu()
    {
        SceneManager.LoadScene("ustawienia");
    }


	public void GoTo_L3_Wiele_Static()
	{
		SceneManager.LoadScene("L3_Wiele_Static");
	}

	public void GoTo_L1_Jedna_Static()
	{
		SceneManager.LoadScene("L1_Jedna_Static");
	}
	public void GoTo_L2_Jedna_Ruch()
	{
		SceneManager.LoadScene("L2_Jedna_Ruch");
	}

	public void GoTo_L4_Wiele_Ruch()
	{
		SceneManager.LoadScene("L4_Wiele_Ruch");
	}

}
