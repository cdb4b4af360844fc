/*
 * Opens Options on top of the running scene and first saves that scene's name, so
 * SettingsScript.ReturnButton only has to unload Options again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenuScript : MonoBehaviour
{
    public void StartOptions()
    {
        PlayerPrefs.SetString("lastLoadedScene", SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("Options", LoadSceneMode.Additive);
    }
}
