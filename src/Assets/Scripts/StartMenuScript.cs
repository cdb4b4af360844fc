/*
 * Button handlers for the start menu: each one loads a scene by name, replacing the current scene,
 * or opens a web page. StartOptions saves the current scene's name first, so
 * SettingsScript.ReturnButton can load it back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMenuScript : MonoBehaviour
{
    public void StartStoryMode()
    {
        SceneManager.LoadScene("game", LoadSceneMode.Single);
        //story mode
    }
    public void StartEndlessMode()
    {
        SceneManager.LoadScene("endless", LoadSceneMode.Single);
        //endless mode
    }
    public void StartOptions()
    {
        PlayerPrefs.SetString("lastLoadedScene", SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("Options", LoadSceneMode.Single);
        //Options
    }

    public void StartCredits()
    {
        SceneManager.LoadScene("credits", LoadSceneMode.Single);
    }

    public void StartWebsite()
    {
        Application.OpenURL("http://studio.example");
    }

    public void StartOtherGames()
    {
        Application.OpenURL("https://games.studio.example/");
    }

    public void Quit()
    {
        // Writes 0 under the reset preference before quitting; Unity saves PlayerPrefs when the
        // application quits.
        PlayerPrefs.SetInt("reset", 0);
        Application.Quit();
    }
}
