/*
 * Plays the factory-unlock dialogue and then asks the player a yes/no question using the Y and N
 * keys. While it runs, buybutton7 and buybutton8 are locked. UnlockFactory shows the lines and
 * raises text1over; Update then starts YesNo1 once and records key presses as latched flags.
 * YesNo1 polls those flags: Y sets startEventA on eventMan's EventManagerNew and leaves the
 * buttons locked, while N sets event6played and unlocks both buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event6 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public Button buybutton7;
    public Button buybutton8;
    /// <summary>
    /// Raised as the last step of UnlockFactory. Before that, Y and N presses are ignored.
    /// </summary>
    bool text1over = false;
    bool yesnoStarted = false;
    /// <summary>
    /// inputY and inputN latch a key press, so a press between two 0.1 s polls of YesNo1 is not
    /// lost.
    /// </summary>
    bool inputY = false;
    bool inputN = false;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockFactory());
        // The buttons stay non-interactable unless the player answers N.
        buybutton7.interactable = false;
        buybutton8.interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(text1over && !yesnoStarted)
        {
            // Clears any coroutine still on this component before the prompt loop starts, so only
            // YesNo1 drives the text from here.
            StopAllCoroutines();
            StartCoroutine(YesNo1());
            yesnoStarted = true;
        }
        // GetKeyDown is true only in the frame the key goes down, so holding Y counts as one
        // press.
        if (Input.GetKeyDown(KeyCode.Y) && text1over)
        {
            inputY = true;
        }
        if (Input.GetKeyDown(KeyCode.N) && text1over)
        {
            inputN = true;
        }
    }

    IEnumerator UnlockFactory()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "Now, the workers will produce Fluffcoins even faster!";
        yield return new WaitForSeconds(8f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = "But the fumes are unhealthy for the workers. Without a reliable health care reform, they are only half as productive.";
        yield return new WaitForSeconds(8f);
        hostText.text = "I know, I’m only supposed to tell you nice things, but could we talk about something else? Press Y if you’re okay with that, press N if not.";
        yield return new WaitForSeconds(0.1f);
        text1over = true;
    }

    IEnumerator YesNo1()
    {
        while (true)
        {
            // Y is checked first, so if both keys are pressed within one poll window, the Y path
            // runs.
            if (inputY)
            {
                Debug.Log("YYYYY");
                hostText.text = "Thank you. I need your help. You have to do something for me.";
                yield return new WaitForSeconds(7f);
                eventMan.GetComponent<EventManagerNew>().startEventA = true;
                // Deactivating the object ends this coroutine; the yield break also stops the loop
                // explicitly.
                this.gameObject.SetActive(false);
                yield break;
            }         
            if (inputN)
            {
                Debug.Log("NNNN");
                hostText.text = "Okay, sorry. I didn’t mean to bother you.";
                yield return new WaitForSeconds(5f);
                eventMan.GetComponent<EventManagerNew>().event6played = true;
                buybutton7.interactable = true;
                buybutton8.interactable = true;
                // Deactivating the object stops this coroutine, so the loop does not run again.
                this.gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
