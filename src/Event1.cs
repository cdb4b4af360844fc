/*
 * Runs the opening tutorial dialogue for the host and then hands off to the event manager. Start
 * plays a timed intro; Update watches unlockManager.purchased1 and, the first time it is true,
 * cancels the intro and plays a second, longer sequence. That sequence sets event1played on the
 * EventManagerNew component of eventMan and later disables this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event1 : MonoBehaviour
{
    public Text hostText;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;
    public UnlockManager unlockManager;
    public GameObject eventMan;
    public Sprite bgWhite;
    public GameObject hostObj;
    /// <summary>
    /// Keeps the switch in Update one-shot. Without it, StartText2 would restart every frame while
    /// purchased1 stays true.
    /// </summary>
    bool text2started = false;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartText());
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame. The purchase can happen during the intro, for example at 5 s, in
        // which case the intro is cut off after its first line.
        if (!text2started && unlockManager.purchased1)
        {
            // Stops StartText if it is still running so its later lines cannot overwrite the text
            // of StartText2.
            StopAllCoroutines();
            text2started = true;
            StartCoroutine(StartText2());
        }
    }

    /// <summary>
    /// Shows three lines, at 2 s, 10 s and 20 s after Start. The last one stays on screen until the
    /// purchase is detected.
    /// </summary>
    IEnumerator StartText()
    {
        yield return new WaitForSeconds(2f);
        hostText.text = "Welcome to Flufftopia! I'm Happy and I will be your host today!";
        yield return new WaitForSeconds(8f);
        hostText.text = "First of all, I’m gonna have to show you the basic mechanics: To get coins, just click on the piggy bank beneath me.";
        yield return new WaitForSeconds(10f);
        hostText.text = "Just try to build your first building! You will need 80 Fluffcoins for that.";
    }

    IEnumerator StartText2()
    {
        // hostSprite is swapped to hostpanel3 for the first line and back to hostpanel1 10 s
        // later.
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "Great, you built the lemonade stand! Click on it and hire a worker!";
        yield return new WaitForSeconds(10f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = "As you might have noticed, there’s a steady growth in your income now. And with every worker, this growth gets faster.";
        yield return new WaitForSeconds(10f);
        hostText.text = "You can upgrade buildings, hire more workers, and, when you have acquired enough fluffcoins and workers, you can even buy new buildings!";
        yield return new WaitForSeconds(10f);
        hostText.text = "You can also hire new workers in the shop.";
        yield return new WaitForSeconds(5f);
        hostText.text = "Your goal is to build a Fluffidol. With it, your Flufftown will be qualified to earn the title of Flufftopia.";
        yield return new WaitForSeconds(10f);
        hostText.text = "But instead of boring you with all this technical stuff, I’m going to tell you about the Fluffs. The residents and workers of your town.";
        yield return new WaitForSeconds(10f);
        // Changes the separate hostObj image, not hostSprite.
        hostObj.GetComponent<Image>().sprite = bgWhite;
        hostText.text = "There are many Flufftowns in Fluffworld, 8370 to be exact. And there are new ones being built every second! You are one of the visionaries who make this project possible!";
        yield return new WaitForSeconds(12f);
        // Set after 10+10+10+5+10+10+12 = 67 s of dialogue. The object stays active 20 s more
        // before it deactivates itself, which also ends this coroutine.
        eventMan.GetComponent<EventManagerNew>().event1played = true;
        yield return new WaitForSeconds(20f);
        this.gameObject.SetActive(false);
    }
}
