/*
 * Pause window buttons: Continue hides escWindow and clears isActive on onOff's ESConoff, and Exit
 * loads the start scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


  public class ESC : MonoBehaviour
  {
    public GameObject escWindow;
    public GameObject onOff;

    public void Continue()
    {
      onOff.GetComponent<ESConoff>().isActive = false;
      escWindow.SetActive(false);
    }

    public void Exit()
    {
      SceneManager.LoadScene("start");
    }
  }
