/*
 * Plays the tower-unlock dialogue and then a yes/no prompt on the Y and N keys, with buybutton8
 * locked in the meantime. UnlockTower shows the lines and raises text1over; Update then starts
 * YesNo2 once and latches key presses into inputY and inputN. YesNo2 polls those flags every 0.1
 * s. Y sets startEventA on eventMan's EventManagerNew and disables this object. N plays a static
 * flicker on the host image, hides it, shows an announcement, swaps in hostSprite2 as the new
 * host, re-enables buybutton8 and sets event7played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event7 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public GameObject hostObj;
    /// <summary>
    /// The replacement host image shown after the N answer. It stays on hostObj after this object
    /// is disabled.
    /// </summary>
    public Sprite hostSprite2;
    public Button buybutton8;
    /// <summary>
    /// Four noise frames used only in the N branch to flicker the host image before it is hidden.
    /// </summary>
    public Sprite rausch1;
    public Sprite rausch2;
    public Sprite rausch3;
    public Sprite rausch4;
    /// <summary>
    /// Set by UnlockTower after its prompt is shown. It both enables key capture and triggers the
    /// start of YesNo2 in Update.
    /// </summary>
    bool text1over = false;
    /// <summary>
    /// Makes the start of YesNo2 one-shot. Without it, the coroutine would restart every frame and
    /// never get past its first wait.
    /// </summary>
    bool yesnoStarted = false;
    bool inputY = false;
    bool inputN = false;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UnlockTower());
        // Stays non-interactable on the Y path, because only the N branch turns it back on.
        buybutton8.interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (text1over && !yesnoStarted)
        {
            // Leaves YesNo2 as the only coroutine on this component from here on.
            StopAllCoroutines();
            StartCoroutine(YesNo2());
            yesnoStarted = true;
        }
        // Presses before text1over is set are dropped. A press after it sets the flag permanently,
        // since nothing clears it.
        if (Input.GetKeyDown(KeyCode.Y) && text1over)
        {
            inputY = true;
        }
        if (Input.GetKeyDown(KeyCode.N) && text1over)
        {
            inputN = true;
        }
    }

    IEnumerator UnlockTower()
    {
        hostText.text = "Now you will get Fluffs even faster.";
        yield return new WaitForSeconds(8f);
        // The prompt appears 8 s after Start and key capture opens 0.1 s later.
        hostText.text = "We should talk, it’s very important. Please. Press Y if it’s okay. Otherwise press N.";
        yield return new WaitForSeconds(0.1f);
        text1over = true;
    }

    IEnumerator YesNo2()
    {
        while (true)
        {
            // Y is tested before N, so pressing both within one 0.1 s poll window takes the Y
            // path.
            if (inputY)
            {
                Debug.Log("YYYY2");
                hostText.text = "Thank you. I need your help. You have to do something for me.";
                yield return new WaitForSeconds(7f);
                // The Y answer does not unlock buybutton8 or set event7played.
                eventMan.GetComponent<EventManagerNew>().startEventA = true;
                this.gameObject.SetActive(false);
                yield break;
            }
            if (inputN)
            {
                // Clears the text for 2 s before the flicker starts.
                hostText.text = "   ";
                yield return new WaitForSeconds(2f);
                // 23 sprite swaps with 22 waits of 0.05 s give about 1.1 s of flicker, mostly
                // through rausch2 to rausch4 with rausch1 every fifth frame.
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                // Hidden in the same frame as the last swap, so that last rausch2 frame is never
                // seen.
                hostObj.SetActive(false);
                yield return new WaitForSeconds(1f);
                // The text uses rich-text italics. It is shown while hostObj is hidden, for 8 s.
                hostText.text = "<i>Sorry, our host has to tend to important business matters. But we have found a perfect replacement for him. Introducing Host Sweety!</i>";
                yield return new WaitForSeconds(8f);
                hostObj.SetActive(true);
                // The host image comes back with hostSprite2 instead of the original sprite.
                hostObj.GetComponent<Image>().sprite = hostSprite2;
                hostText.text = "Hi! I’m sorry for any inconveniences. I’m sure we will become good friends.";
                yield return new WaitForSeconds(10f);
                // Unlocked 10 s after the new host appears, about 22 s after N is first seen.
                buybutton8.interactable = true;
                eventMan.GetComponent<EventManagerNew>().event7played = true;
                // Deactivating the object ends this coroutine, so the surrounding loop does not
                // repeat the branch.
                this.gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
