/*
 * Types the credits into textBox one character at a time, starting in Awake, and provides a button
 * handler that loads the scene at build index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class CreditsText : MonoBehaviour
{
  public Text textBox;

  public int currentlyDisplayingText;

  /// <summary>
  /// Every line is joined with + into one element, so the array has length 1 and
  /// currentlyDisplayingText must be 0 for AnimateText to index it.
  /// </summary>
  private string[] credits = {
    "Flufftopia\n" +
    "\n" +
    "Idea\n" +
    "Jonas Beispiel @DalroZa\n" +
    "Mira Muster @MiraCodes\n" +
    "\n" +
    "Programming\n" +
    "Mira Muster @MiraCodes\n" +
    "\n" +
    "Story\n" +
    "Jonas Beispiel @DalroZa\n" +
    "\n" +
    "Graphics\n" +
    "Mira Muster @MiraCodes\n" +
    "\n" +
    "Audio\n" +
    "Jonas Beispiel @DalroZa\n" +
    "Mira Muster @MiraCodes\n" +
    "\n" +
    "Localisation\n" +
    "Jonas Beispiel @DalroZa\n" +
    "Mira Muster @MiraCodes\n" +
    "Kai B. @KaiTests\n" +
    "Leo Castell\n" +
    "@leotranslates\n" +
    "\n" +
    "Testers\n" +
    "@TesterAnna\n" +
    "@TesterBen\n" +
    "@TesterCara\n" +
    "@KaiTests\n" +
    "@TesterDora\n" +
    "\n" +
    "A DalroZa Game\n" +
    "\n" +
    "@DalroZa\n" +
    "dalroza.example\n" +
    "protagonist@dalroza.example\n"
  };

  void Awake()
  {
    StartCoroutine(AnimateText());
  }

  private IEnumerator AnimateText()
  {
    // The loop counts up to Length inclusive so that the last step shows the full text; for
    // example, 200 characters take 201 steps of 0.07 seconds, about 14 seconds.
    for (int i = 0; i < (credits[currentlyDisplayingText].Length + 1); i++)
    {
      textBox.text = credits[currentlyDisplayingText].Substring(0, i);
      yield return new WaitForSeconds(0.07f);
    }
  }

  public void BackToMainMenu()
  {
    SceneManager.LoadScene(0);
  }

}
