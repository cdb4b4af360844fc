/*
 * Shows a randomly chosen message from texts in randomDisplay at start and then every 30 seconds.
 * Random.Range with int bounds excludes the upper bound, so any index from 0 to Length - 1 can be
 * drawn, and repeats can occur.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RandomText : MonoBehaviour
{
 	public Text randomDisplay;

 	private string[] texts = new string[] {
 		"Hallo! Ich bin ein random Text D:",
 		"Ich bin 1 zufällige Nachricht.",
 		"Ich mag dich!",
 		"Du bist toll! <3",
 		"Ich brauch mehr Nachrichten ololol",
 		"Ich bin ein Hirschmann.",
 		"ICH MAG DICH SEHR BRUDI!",
 		"Random Random Random",
 		"Krasser Scheiß."
 	};

 	void Start()
 	{
 		StartCoroutine(AutoText());
 	}

 	public void randomText()
 	{
 		string randomText = texts[Random.Range(0, texts.Length)];
 		randomDisplay.text = randomText;
 	}

 	IEnumerator AutoText()
 	{
 		while (true)
 		{
 			randomText();
 			yield return new WaitForSeconds(30f);
 		}
  }
}
