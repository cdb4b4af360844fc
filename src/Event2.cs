/*
 * Shows a brief "glitch" when the bakery unlocks, then has the host apologize. From Start, one
 * coroutine plays a sound while it swaps the bakery's RawImage through glitch textures, hides the
 * bakery, restores it with the normal texture, and then sets event2played on eventMan's
 * EventManagerNew before disabling this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event2 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public Texture glitch1;
    public Texture glitch2;
    public Texture glitch3;
    public Texture normal;
    public GameObject bakery;
    public AudioSource sound;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per component, so re-activating this object later does not replay the
        // glitch.
        StartCoroutine(UnlockBakery());
    }

    IEnumerator UnlockBakery()
    {
        // Clears the host text to a single space while the glitch plays.
        hostText.text = " ";
        sound.Play();
        // 15 texture swaps, each held for 0.1 s, give 1.5 s of glitching with the sound playing
        // throughout.
        bakery.GetComponent<RawImage>().texture = glitch1;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch1;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch1;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch1;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        sound.Stop();
        // The bakery stays hidden for 5 s during the apology line.
        bakery.SetActive(false);
        hostText.text = "Oh, something must have gone wrong. Wait a second, let me fix that for you.";
        yield return new WaitForSeconds(5f);
        bakery.SetActive(true);
        // Restores the normal texture. Without this, the bakery would keep the last glitch frame,
        // glitch2.
        bakery.GetComponent<RawImage>().texture = normal;
        yield return new WaitForSeconds(3f);
        hostText.text = "Now everything should work just fine. I’m sorry for that, the system still isn’t perfect.";
        yield return new WaitForSeconds(6f);
        // Set 15.5 s after Start (1.5 + 5 + 3 + 6).
        eventMan.GetComponent<EventManagerNew>().event2played = true;
        yield return new WaitForSeconds(0.1f);
        this.gameObject.SetActive(false);
    }
}
