/*
 * Each method takes no arguments and loads one scene by name, which lets UI events call it
 * directly. ExxitGame calls Application.Quit, which has no effect when run inside the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScenes : MonoBehaviour
{
    public void GoToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
    public void GoToLevel_6()
    {
        SceneManager.LoadScene("Level_6");
    }

    public void GoToLevel_5()
    {
        SceneManager.LoadScene("Level_5");
    }
    public void GoToLevel_4()
    {
        SceneManager.LoadScene("Level_4");
    }
    public void GoToLevel_3()
    {
        SceneManager.LoadScene("Level_3");
    }
    public void GoToLevel_2()
    {
        SceneManager.LoadScene("Level_2");
    }
    public void GoToLevel_1()
    {
        SceneManager.LoadScene("Level_1");
    }

    public void ExxitGame()
    {
        Application.Quit();
    }


}
