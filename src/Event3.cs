/*
 * Plays two host lines when the mine unlocks, swapping the host panel between them. It sets
 * event3played on eventMan's EventManagerNew after 20 s and then disables its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event3 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockMine());
    }

    IEnumerator UnlockMine()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "Great, you’ve built the mine! Now you’ll get even more Fluffcoins!";
        yield return new WaitForSeconds(10f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = "With every worker in the mine you get more Fluffcoins per click. Awesome, isn't it?";
        yield return new WaitForSeconds(10f);
        // Reached only if the object stays active for the full 20 s. Disabling it earlier stops
        // the coroutine and leaves the flag unset.
        eventMan.GetComponent<EventManagerNew>().event3played = true;
        yield return new WaitForSeconds(0.1f);
        this.gameObject.SetActive(false);
    }
}
