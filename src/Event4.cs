/*
 * Plays the hospital-unlock dialogue, then a spoken countdown ending in fireworks and a sound.
 * Afterwards it sets event4played on eventMan's EventManagerNew and disables its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event4 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public GameObject fireworks;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;
    public AudioSource sound;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockHospital());
    }

    IEnumerator UnlockHospital()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "The hospital doesn't produce any Fluffcoins. But occasionally new Fluffs are fluffed into the world here!";
        yield return new WaitForSeconds(8f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = "And because you made it this far I will start a firework – just for you!";
        yield return new WaitForSeconds(10f);
        // The countdown texts change at 1 s steps. Fireworks appear 0.5 s after "Go!", 25.5 s
        // after Start (8 + 10 + 4 + 1 + 1 + 1 + 0.5).
        hostText.text = "Ready?";
        yield return new WaitForSeconds(4f);
        hostText.text = "3";
        yield return new WaitForSeconds(1f);
        hostText.text = "2";
        yield return new WaitForSeconds(1f);
        hostText.text = "1";
        yield return new WaitForSeconds(1f);
        hostText.text = "Go!";
        yield return new WaitForSeconds(0.5f);
        // Disabling this object later does not hide fireworks, which is a separate object.
        fireworks.SetActive(true);
        sound.Play();
        yield return new WaitForSeconds(4f);
        // Set 4 s after the fireworks start, so the sound has that long before this object
        // deactivates.
        eventMan.GetComponent<EventManagerNew>().event4played = true;
        yield return new WaitForSeconds(0.1f);
        this.gameObject.SetActive(false);
    }
}
