/*
 * Controls an English host that opens one story message object per building purchase and fills the
 * gaps with random facts. For each stage, Update shows that stage's object and hides the previous
 * one when the matching UnlockManager purchase flag is set. This happens once, guarded by the
 * stage's started and played flags. When a stage's played flag turns true, Update restarts the
 * random-fact coroutine. The played flags are public and never assigned in this class. startEventA
 * and startEventB raise two extra events; EventA sets startEventB. msgObj shows the purple sprite
 * while a new event waits and the white one during facts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventManagerNew : MonoBehaviour
{
    public static EventManagerNew eventMan; 
    public UnlockManager unlockManager; 
    public Text hostText; 
    public Button buyButton7;
    public Button buyButton8;
    public GameObject shopWindow; 
    public GameObject altShopWindow;
    public GameObject shopButton;
    public GameObject hostObj;

    public Sprite hostpanel1;
    public Sprite hostpanel4;
    /// <summary>
    /// Latch for the fact loop. Stage starts clear it after StopAllCoroutines so the next played
    /// flag can restart the loop.
    /// </summary>
    public bool randomTextactive;

    /// <summary>
    /// A stage's started flag means its object was shown. Its played flag, from outside this class,
    /// means it finished and lets the next fact loop start.
    /// </summary>
    public bool event1started; 
    public bool event2started;
    public bool event3started;
    public bool event4started;
    public bool event5started;
    public bool event6started;
    public bool event7started;
    public bool event8started;

    public bool event1played; 
    public bool event2played;
    public bool event3played;
    public bool event4played;
    public bool event5played;
    public bool event6played;
    public bool event7played;
    public bool event8played;
    public bool eventAplayed;
    public bool eventBplayed;
    public bool eventCplayed;

    public bool startEventA;
    public bool startEventB;
    public bool startEventC;
    public bool eventAstarted;
    public bool eventBstarted;
    public bool eventCstarted;
    public bool sweetyEnding;
    public bool inactiveSilverFluff; 

    public GameObject event1Obj;
    public GameObject event2Obj;
    public GameObject event3Obj;
    public GameObject event4Obj;
    public GameObject event5Obj;
    public GameObject event6Obj;
    public GameObject event7Obj;
    public GameObject event8Obj;
    public GameObject eventAObj;

    public GameObject msgObj;
    public Sprite msgWhite; 
    public Sprite msgPurple; 

    public GameObject silverFluff; 

    /// <summary>
    /// OnEnable runs each time the object is enabled, so the first event object is shown again on
    /// every re-enable until event1played is set.
    /// </summary>
    void OnEnable()
    {
        if (!event1played)
        {
            msgObj.GetComponent<Image>().sprite = msgPurple;
            event1Obj.SetActive(true);
        }
    }
    void Update()
    {
        // Facts run between stage 1 finishing and stage 2 starting. The same played-to-started
        // pattern repeats for each later stage.
        if (event1played && !event2started && !randomTextactive)
        {
            randomTextactive = true;
            StartCoroutine(RandomText1());
        }

        // Starting a stage hides the previous event object, stops the fact loop, and resets its
        // latch so the next played flag restarts it.
        if (!event2started && unlockManager.purchased2 && !event2played)
        {
            event1Obj.SetActive(false);
            event2started = true;
            StopAllCoroutines();
            randomTextactive = false;
            msgObj.GetComponent<Image>().sprite = msgPurple;
            event2Obj.SetActive(true);
        }

        if (event2played && !event3started && !randomTextactive)
        {
            randomTextactive = true;
            StartCoroutine(RandomText1());
        }
        if (!event3started && unlockManager.purchased3 && !event3played)
        {
            event2Obj.SetActive(false);
            event3started = true;
            StopAllCoroutines();
            randomTextactive = false;
            msgObj.GetComponent<Image>().sprite = msgPurple;
            event3Obj.SetActive(true);
        }

        if (event3played && !event4started && !randomTextactive)
        {
            randomTextactive = true;
            StartCoroutine(RandomText1());
        }
        if (!event4started && unlockManager.purchased4 && !event4played)
        {
            event3Obj.SetActive(false);
            event4started = true;
            StopAllCoroutines();
            randomTextactive = false;
            msgObj.GetComponent<Image>().sprite = msgPurple;
            event4Obj.SetActive(true);
        }

        if (event4played && !event5started && !randomTextactive)
        {
            randomTextactive = true;
            StartCoroutine(RandomText1());
        }
        if (!event5started && unlockManager.purchased5 && !event5played)
        {
            event4Obj.SetActive(false);
            event5started = true;
            StopAllCoroutines();
            randomTextactive = false;
            msgObj.GetComponent<Image>().sprite = msgPurple;
            event5Obj.SetActive(true);
        }

        if (event5played && !event6started && !randomTextactive)
        {
            randomTextactive = true;
            StartCoroutine(RandomText1());
        }
        if (!event6started && unlockManager.purchased6 && !event6played)
        {
            event5Obj.SetActive(false);
            event6started = true;
            StopAllCoroutines();
            randomTextactive = false;
            msgObj.GetComponent<Image>().sprite = msgPurple;
            event6Obj.SetActive(true);
        }

        if (event6played && !event7started && !randomTextactive)
        {
            randomTextactive = true;
            StartCoroutine(RandomText1());
            
        }

        // Event A disables buy buttons 7 and 8, and nothing in this class enables them again.
        if (startEventA && !eventAstarted && !eventAplayed)
        {
            buyButton7.interactable = false;
            buyButton8.interactable = false;
            eventAstarted = true;
            StopAllCoroutines();
            randomTextactive = false;
            msgObj.GetComponent<Image>().sprite = msgPurple;
            eventAObj.SetActive(true);
        }

        // Unlike the stage starts, this branch stops coroutines but leaves randomTextactive as it
        // was. If it was true, the fact loop stays off until a later stage start resets it.
        // inactiveSilverFluff also blocks silver fluff spawns from the fact loop.
        if (startEventB && !eventBstarted && !eventBplayed)
        {
            eventBstarted = true;
            StopAllCoroutines();
            shopWindow.SetActive(false);
            altShopWindow.SetActive(true);
            shopButton.GetComponent<Shopbuttonscript>().activateAlt = true;
            hostText.text = "Okay, now I need you to solve this problem. After that, we should get access to the mainframe so you can help me to get out of here.";
            inactiveSilverFluff = true;
        }

        if (!event7started && unlockManager.purchased7 && !event7played)
        {
            event6Obj.SetActive(false);
            event7started = true;
            StopAllCoroutines();
            randomTextactive = false;
            msgObj.GetComponent<Image>().sprite = msgPurple;
            event7Obj.SetActive(true);
        }

        if (event7played && !event8started && !randomTextactive)
        {
            randomTextactive = true;
            StartCoroutine(RandomText1());
        }

        if (!event8started && unlockManager.purchased8 && !event8played)
        {
            event7Obj.SetActive(false);
            event8started = true;
            StopAllCoroutines();
            randomTextactive = false;
            msgObj.GetComponent<Image>().sprite = msgPurple;
            event8Obj.SetActive(true);
        }

        // After stage 8 finishes, facts keep cycling unless sweetyEnding is already true.
        if (event8played && !sweetyEnding && !randomTextactive)
        {
            randomTextactive = true;
            StartCoroutine(RandomText1());
        }

    }



    /// <summary>
    /// Fact pool for RandomText. The index is uniform over the array's length, since Random.Range
    /// with ints excludes the upper bound.
    /// </summary>
    string[] randomTexts1 = { "Approximately, Fluffs live as long as they are happy. And they are always happy!",
        "Our currency, the Fluffcoin, has existed for as long as there has been a Fluffworld.",
        "Every single Fluff is sporting his very own fur color.",
        "All beds in Flufftopia take part in a yearly competition to determine which of them is the most comfortable.",
        "In Flufftopia, there are certificates for being best friends. Everyone gets one!",
        "In Flufftopia, everyone is friends with everyone else.",
        "The swimming pools in Flufftopia are filled with hot chocolate!",
        "In Flufftopia, there’s free ice cream every single day! 24/7!",
        "Only Fluffs know how to transcend the boundaries of space and time. The secret is love.",
        "Flufftopia is also the home town of the annual cuddle-festival! Free blankets for everyone!",
        "When the fluffs are hungry their pancakes make pancakes for them!",
        "The only law in Flufftown is to be cute!",
        "There are only 3 subjects in fluffschool: Cuteness, sweets and friendship!",
        "The most popular movies in Flufftown are Fluffception, The Fluffy Knight and Fluffatar.",
        "Fluffs love to dress up. They simply change their fur.",
        "In Flufftopia everything is seasoned with sugar.",
        "There are no Dentists in Flufftopia!",
        "The secret ingredient for fluffcake is love!",
        "Every time when it's a Fluffs birthday, the whole town gets a day off!",
        "Every time it rains the trees in Fluffworld start to dance.",
        "There are no boxes for complaints at work, only ones for praises.",
        "Every week all Fluffs do participate in a praise-tournament.",
        "One of the largest attractions of Flufftopia is the unicorn petting farm.",
        "Fluffs make out meetings for their dreams so that they don‘t get lonely while sleeping.",
        "The fluff that manages to be the fastest at cuddling everyone gets an award at the annual cuddle contest.",
        "According to legends, the sun invented smiling on the day that fluffworld came into existence.",
        "Scientists recently came to prove that the clouds above fluffworld taste like cotton candy.",
        "The small silver fluff is very shy. But I heard that it‘s very generous once you manage to befriend it.",
        "All books in Flufftopia have very soft fur.",
        "Flufftopia smells like warmth and security.",
        "There are chocolate bars hidden within the school books to keep the students motivated.",
        "Flufftopia is financed by taxes: three kisses and one hug a day!",
        "On Fluffstagram the Fluffs like to show how they make other fluffs happy.",
        "Whenever there's a marriage the fountain gets filled with fluffonade!",
        "Flufftatos are Fluffworlds most important basic food.",
        "The houses in flufftown clean themselves to ease each fluff's work load.",
        "The fluffcoins squeak in joy everytime they are used for payments!",
        "The lumberfluffs always thank the trees before cutting them down."
    };

    public void RandomText()
    {
        string randomString = randomTexts1[Random.Range(0, randomTexts1.Length)];
        hostText.text = randomString;

    }

    /// <summary>
    /// Each cycle takes about 12 seconds: an optional 0.3-second host-sprite flicker while
    /// event7played is false, a white message sprite and a new fact, then 2 seconds, a spawn roll,
    /// and 10 more seconds.
    /// </summary>
    public IEnumerator RandomText1()
    {
        while (true)
        {

            if (!event7played)
            {
                hostObj.GetComponent<Image>().sprite = hostpanel4;
                yield return new WaitForSeconds(0.3f);
                hostObj.GetComponent<Image>().sprite = hostpanel1;
            }

            msgObj.GetComponent<Image>().sprite = msgWhite;
            RandomText();
            yield return new WaitForSeconds(2);
            // Random.Range(0, 34) yields 0 to 33, so the silver fluff appears with a 1 in 34
            // chance per cycle unless inactiveSilverFluff is set.
            int randomNum = Random.Range(0, 34); 
            if (randomNum == 5 && !inactiveSilverFluff)
            {
                silverFluff.SetActive(true); 
            }             
            yield return new WaitForSeconds(10);
        }

    }




   
}
