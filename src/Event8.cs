/*
 * Shows four timed host lines when the plant unlocks. After 40 s it sets event8played on
 * eventMan's EventManagerNew and, 0.1 s later, disables its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event8 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per component, so this sequence plays only on the first activation.
        StartCoroutine(UnlockAKW());
    }

    IEnumerator UnlockAKW()
    {
        hostText.text = "the flufftomic plant is the best way to get Fluffcoins.";
        yield return new WaitForSeconds(10f);
        hostText.text = "It’s such a fun place to work, sometimes the workers get lost when playing hide and seek!";
        yield return new WaitForSeconds(10f);
        hostText.text = "In the shop, you can buy them some colourful suits which make them easier to find.";
        yield return new WaitForSeconds(10f);
        hostText.text = "It won't take much longer to transform your Flufftown into a Flufftopia! You’re doing great!";
        yield return new WaitForSeconds(10f);
        // Reached after four 10 s lines. The last line stays on hostText after this object is
        // disabled.
        eventMan.GetComponent<EventManagerNew>().event8played = true;
        yield return new WaitForSeconds(0.1f);
        this.gameObject.SetActive(false);
    }
}
