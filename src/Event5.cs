/*
 * Shows a single host line when the bank unlocks. After 10 s it resets the host panel, sets
 * event5played on eventMan's EventManagerNew and disables its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event5 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockBank());
    }

    IEnumerator UnlockBank()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "The bank benefits from all Fluffs, no matter where they are working.";
        yield return new WaitForSeconds(10f);
        // The host text is not changed here, so the bank line stays visible after this object is
        // disabled.
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        eventMan.GetComponent<EventManagerNew>().event5played = true;
        yield return new WaitForSeconds(0.1f);
        this.gameObject.SetActive(false);
    }
}
