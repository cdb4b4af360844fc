/*
 * Keeps one music object alive across scene loads: the first instance persists and later copies
 * destroy themselves. It removes itself in the start or credits scene, or once blackAnim's
 * EndUIChange.changeMusic is set, in which case it activates changedMusic first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMusicScript : MonoBehaviour
{
  public static GameMusicScript gameMusicScript;
  public GameObject blackAnim;
  public GameObject changedMusic;

  void Awake()
  {
    if (gameMusicScript == null)
    {
        DontDestroyOnLoad(gameObject);
        gameMusicScript = this;
    }
    else if (gameMusicScript != this)
    {
        Destroy(gameObject);
    }
  }

  void Update()
  {
    if (SceneManager.GetActiveScene().name == "start" || SceneManager.GetActiveScene().name == "credits")
    {
      Destroy(gameObject);
    }
    if (blackAnim.GetComponent<EndUIChange>().changeMusic == true)
    {
      changedMusic.SetActive(true);
      Destroy(gameObject);
    }
  }
}
