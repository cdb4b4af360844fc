/*
 * Keeps one menu music object alive across scene loads, destroys duplicate instances, and removes
 * itself once the active scene is game, credits or game2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuMusic : MonoBehaviour
{
  public static MainMenuMusic mainMenuMusic;

  void Awake()
  {
    if (mainMenuMusic == null)
    {
        DontDestroyOnLoad(gameObject);
        mainMenuMusic = this;
    }
    else if (mainMenuMusic != this)
    {
        Destroy(gameObject);
    }
  }

  void Update()
  {
    if (SceneManager.GetActiveScene().name == "game" || SceneManager.GetActiveScene().name == "credits" || SceneManager.GetActiveScene().name == "game2")
    {
      Destroy(gameObject);
    }
  }
}
