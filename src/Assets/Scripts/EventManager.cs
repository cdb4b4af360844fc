/*
 * Advances German tutorial and story text in a host Text field as the player buys buildings.
 * Update polls UnlockManager's purchased1 to purchased8 flags and the Y/N keys, with a latch bool
 * per branch so each fires once; most branches call StopAllCoroutines before starting their own
 * coroutine. The Event1, Event2, Event3, Event3x1 and RandomText1 enumerators are created once in
 * Start and kept in fields. After the factory and tower purchases, a yes/no dialogue runs through
 * Event1 or Event2. A yes leads into the worker-order and password sequence of Event3, Event3x1
 * and Event3x2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class EventManager : MonoBehaviour
{
    public Text startText;

    //Zugriff auf Scripts
    public Item1 item1;
    public Item2 item2;
    public Item3 item3;
    public InputField inputField;

    public GameObject inputManagerObject;
    public GameObject inputPanel;
    public GameObject shopWindow;
    public Button buyButton8;
    public GameObject hostObject;

    public Sprite hostSprite1;
    public Sprite hostSprite2;

    public UnlockManager unlockManager;

    /// <summary>
    /// startText2started latches the first-purchase branch. endText2 is set when StartText2
    /// finishes and triggers the random-fact loop.
    /// </summary>
    bool startText2started;
    bool endText2;

    /// <summary>
    /// Pool for RandomTexts1. Random.Range with ints excludes the upper bound, so with three
    /// entries the index is 0, 1 or 2.
    /// </summary>
    string[] randomTexts1 = { "Ein Fluff lebt durchschnittlich so lange wie er glücklich ist und Fluffs sind immer glücklich!",
        "Die Fluffcoins, unsere Währung, gibt es schon seit es Fluffworld gibt!",
        "Jeder Fluff hat seine ganz eigene Fellfarbe in Flufftown!"};

    bool startRandom1;
    bool bakeryUnlock;
    bool mineUnlock;
    bool hospitalUnlock;
    bool bankUnlock;
    bool factoryUnlock;
    bool towerUnlock;
    bool akwUnlock;
    /// <summary>
    /// y1/n1 record the answer to the factory question and y2/n2 the answer to the tower question.
    /// inputY/inputN latch a key press until an event coroutine consumes it and clears it.
    /// </summary>
    public bool y1;
    public bool n1;
    public bool y2;
    public bool n2;
    public bool inputY;
    public bool inputN;
    /// <summary>
    /// Set by Event3x1 once all three item flags are true. It is never reset in this class.
    /// </summary>
    public bool allEventWorkers;

    /// <summary>
    /// These fields hold single enumerator instances. StartCoroutine on a stored instance that was
    /// stopped continues from its last yield rather than from the top, and one that already
    /// finished ends immediately.
    /// </summary>
    IEnumerator event1;
    IEnumerator event2;
    IEnumerator event3;
    IEnumerator event3x1;
    IEnumerator randomText1;

    void Start()
    {
        StartCoroutine(StartText());
        event1 = Event1();
        event2 = Event2();
        event3 = Event3();
        event3x1 = Event3x1();
        randomText1 = RandomText1();
    }

    void Update()
    {
        // Keys only count while inputManagerObject is active. UnlockFactory and UnlockTower switch
        // it on, and Event1 and Event2 switch it off after consuming an answer.
        if (Input.GetKeyDown(KeyCode.Y) && inputManagerObject.activeSelf)
        {
            inputY = true;
        }

        if (Input.GetKeyDown(KeyCode.N) && inputManagerObject.activeSelf)
        {
            inputN = true;
        }

        // The branches below follow the purchase order. Each calls StopAllCoroutines, which also
        // halts the stored random-fact loop until the unlock coroutine restarts it.
        if (unlockManager.purchased1 && !startText2started)
        {
            StopAllCoroutines();
            StartCoroutine(StartText2());
            startText2started = true;
        }

        // Starts the stored randomText1 instance, so later restarts elsewhere resume this same
        // loop.
        if (endText2 && !startRandom1)
        {
            StopAllCoroutines();
            StartCoroutine(randomText1);
            startRandom1= true;
        }

        if (!bakeryUnlock && unlockManager.purchased2)
        {
            StopAllCoroutines();
            StartCoroutine(UnlockBakery());
            bakeryUnlock = true;
        }
        if (!mineUnlock && unlockManager.purchased3)
        {
            StopAllCoroutines();
            StartCoroutine(UnlockMine());
            mineUnlock = true;
        }
        if (!hospitalUnlock && unlockManager.purchased4)
        {
            StopAllCoroutines();
            StartCoroutine(UnlockHospital());
            hospitalUnlock = true;
        }

        if (!bankUnlock && unlockManager.purchased5)
        {
            StopAllCoroutines();
            StartCoroutine(UnlockBank());
            bankUnlock = true;
        }

        if (!factoryUnlock && unlockManager.purchased6)
        {
            StopAllCoroutines();
            StartCoroutine(UnlockFactory());
            factoryUnlock = true;
        }

        if (!towerUnlock && unlockManager.purchased7)
        {
            StopAllCoroutines();
            StartCoroutine(UnlockTower());
            towerUnlock = true;
        }

        // Unlike the other purchase branches this one does not call StopAllCoroutines, so a
        // running Event1 or Event2 dialogue keeps polling; UnlockAKW only stops the random-fact
        // loop.
        if (!akwUnlock && unlockManager.purchased8)
        {
            StartCoroutine(UnlockAKW());
            akwUnlock = true;
        }



    }

    /// <summary>
    /// Each call stops event1 and event2 before showing a fact. So once the fact loop runs, any Y/N
    /// polling from the factory or tower question ends.
    /// </summary>
    public void RandomTexts1()
    {
        StopCoroutine(event1);
        StopCoroutine(event2);

        string randomString = randomTexts1[Random.Range(0, randomTexts1.Length)];
        startText.text = randomString;


    }

    /// <summary>
    /// The final instruction appears 43 seconds after start (3 + 25 + 15). It stays until the first
    /// purchase replaces this coroutine with StartText2.
    /// </summary>
    IEnumerator StartText()
    {
        yield return new WaitForSeconds(3);
        startText.text = "Willkommen bei Flufftopia! Ich bin Happy, dein Host!";
        yield return new WaitForSeconds(25);
        startText.text = "Zuerst einmal muss ich dich kurz einweisen.";
        yield return new WaitForSeconds(15);
        startText.text = "Bau doch mal dein erstes Gebäude! Klick dafür auf den Limonadenstand und baue ihn!"; 

    }

    IEnumerator StartText2()
    {
        StopCoroutine(StartText());
        startText.text = "Super, du hast einen Limonandenstand gebaut! Jetzt klick wieder auf den Stand und stelle einen Arbeiter ein.";
        yield return new WaitForSeconds(15);
        startText.text = "Wie du vielleicht siehst, wächst plötzlich dein Einkommen und je mehr Arbeiter dort arbeiten, desto mehr Fluffcoins verdienst du!";
        yield return new WaitForSeconds(15);
        startText.text = "Du kannst Gebäude upgraden, mehr Arbeiter zuweisen und sobald du genug Fluffcoins und Arbeiter hast, sogar neue Gebäude bauen!";
        yield return new WaitForSeconds(15);
        startText.text = "Wenn du willst, kannst du auch Arbeiter anheuern, geh dafür einfach auf den Shop!";
        yield return new WaitForSeconds(15);
        startText.text = "Aber ich will dich nicht damit langweilen, das findest du schon schnell genug heraus.";
        yield return new WaitForSeconds(15);
        startText.text = "Dein Ziel ist es, am Ende eine Fluffstatue bauen zu können, womit du zeigst, dass deine Flufftown es geschafft hat und den Titel Flufftopia verdient!";
        yield return new WaitForSeconds(15);
        startText.text = "Statt dir langweilige Sachen zu erzählen, erzähle ich dir lieber von den Fluffs, den Bewohnern und Arbeitern deiner Stadt.";
        yield return new WaitForSeconds(15);
        startText.text = "Es gibt dutzende Flufftowns in Fluffworld, insgesamt 6732 und es werden in dieser Sekunde weitere Flufftowns aufgebaut.";
        yield return new WaitForSeconds(15);
        startText.text = "Du bist einer der großen Visionäre, die diese Projekte möglich machen!";
        yield return new WaitForSeconds(15);
        // Reached after nine 15-second waits, about 135 seconds. Update then starts the
        // random-fact loop.
        endText2 = true; 
    }

    /// <summary>
    /// Endless loop showing one fact every 15 seconds. Only StopCoroutine on the stored randomText1
    /// or StopAllCoroutines ends it.
    /// </summary>
    IEnumerator RandomText1()
    {
        while (true)
        {
            RandomTexts1();
            yield return new WaitForSeconds(15);
        }
        
    }

    IEnumerator UnlockBakery()
    {
        StopCoroutine(RandomText1()); 
        // Update has already called StopAllCoroutines. The stored fact loop resumes after 30
        // seconds (5 + 10 + 15).
        yield return new WaitForSeconds(5);
        startText.text = "Oh, da ist etwas schiefgegangen, warte ich erledige das schnell."; 
        yield return new WaitForSeconds(10);
        startText.text = "Jetzt sollte alles funktionieren, tut mir leid, das System ist noch nicht perfekt.";
        yield return new WaitForSeconds(15);
        StartCoroutine(randomText1);
    }

    IEnumerator UnlockMine()
    {
        StopCoroutine(RandomText1());
        startText.text = "Super, du hast die Mine gebaut, jetzt wirst du noch mehr Fluffcoins produzieren!";
        yield return new WaitForSeconds(10);
        startText.text = "Mit jedem Minenarbeiter erhöht sich übrigens auch der Wert, den du pro Klick bekommst! Praktisch, nicht wahr?";
        yield return new WaitForSeconds(10);
        StartCoroutine(randomText1);
    }

    IEnumerator UnlockHospital()
    {
        StopCoroutine(RandomText1());
        startText.text = "Das Krankenhaus produziert zwar keine Fluffcoins, dafür werden hier aber hin und wieder neue Arbeiter in die Welt geflauscht!";
        yield return new WaitForSeconds(10);
        StartCoroutine(randomText1);

    }

    IEnumerator UnlockBank()
    {
        StopCoroutine(RandomText1());
        startText.text = "Die Bank profitiert von jedem Arbeiter, ganz egal wo er arbeitet!";
        yield return new WaitForSeconds(10);
        StartCoroutine(randomText1);

    }

    IEnumerator UnlockFactory()
    {
        StopCoroutine(RandomText1());
        startText.text = "Fleißige Arbeiter werden Fluffcoins jetzt wie am Fließband produzieren!";
        yield return new WaitForSeconds(5);
        startText.text = "Die Abgase tun den Arbeitern jedoch nicht gut. Ohne eine Reform des Gesundheitssystems sind sie nur halb so produktiv, wie sie sein könnten.";
        yield return new WaitForSeconds(5);
        // Asks for Y or N. After 0.1 seconds the input object is shown and event1 starts polling
        // for the answer.
        startText.text = "Hey, ich weiß, ich soll dir eigentlich liebe Fakten erzählen, aber kann ich mit dir über etwas reden? Drücke auf Y, wenn es in Ordnung ist, sonst drücke auf N.";

        yield return new WaitForSeconds(0.1f);
        inputManagerObject.SetActive(true);
        StartCoroutine(event1);
        StopCoroutine(UnlockFactory());
        
    }

    IEnumerator UnlockTower()
    {
        StopCoroutine(RandomText1());
        startText.text = "Jetzt wirst du noch schneller noch mehr fleißige Fluffs produzieren!";
        yield return new WaitForSeconds(2);
        startText.text = "Jetzt wirst du noch schneller noch mehr fleißige Fluffs bekommen!";
        yield return new WaitForSeconds(10);

        // y1 is only set by Event1 after the player answers the factory question with Y.
        if (y1)
        {
            StartCoroutine(randomText1);
        }

        // Because && binds before ||, this is true whenever y1 is false, and also when both y1 and
        // n1 are set. So an unanswered question or a no leads to the second request.
        if (n1 || !y1 && !n1)
        {
            startText.text = "Es wäre wirklich wichtig, dass wir miteinander reden. Bitte. Drücke y wenn das in Ordnung ist, ansonsten drücke N.";
            yield return new WaitForSeconds(0.1f);
            // The eighth buy button stays disabled until Event2 gets an answer; both of its
            // branches enable it again.
            buyButton8.interactable = false;
            inputManagerObject.SetActive(true);
            StartCoroutine(event2);
            StopCoroutine(UnlockTower());
        }





    }

    IEnumerator UnlockAKW()
    {
        StopCoroutine(randomText1);
        startText.text = "Das Kraftwerk bietet die beste Möglichkeit um Fluffcoins zu verdienen";
        yield return new WaitForSeconds(10);
        startText.text = "Es dauert nicht mehr lange bis deine Flufftown den Titel Flufftopia verdient!";
        yield return new WaitForSeconds(10);
        startText.text = "Das ist so ein spaßiger Ort, dass Arbeiter sich manchmal beim Versteckenspielen verlieren...";
        yield return new WaitForSeconds(10);
        startText.text = "Du hast im Shop aber die Möglichkeit sie weiterzubilden, damit das nicht mehr so oft passiert!";
        yield return new WaitForSeconds(10);
        StartCoroutine(randomText1);

    }

    /// <summary>
    /// Polls the latched keys every 0.1 seconds. A yes starts event3, which stops event1 and
    /// event2. A no starts the fact loop, whose first RandomTexts1 call stops them.
    /// </summary>
    IEnumerator Event1()
    {
         while (true)
        {
            if (inputY)
            {
                Debug.Log("YYYYY");
                y1 = true;
                inputY = false;
                inputManagerObject.SetActive(false);
                startText.text = "Danke. Ich brauche deine Hilfe. Du musst etwas für mich tun."; //Y-Antwort von Sweety
                yield return new WaitForSeconds(7);
                // Event3 runs up to its first yield inside this call, and its first steps stop
                // event1 and event2.
                StartCoroutine(event3);

            }
            if (inputN)
            {
                Debug.Log("NNNN");
                n1 = true;
                inputN = false;
                inputManagerObject.SetActive(false);
                startText.text = "Okay, tut mir leid, ich wollte dich nicht belästigen."; //N-Antwort von Sweety
                yield return new WaitForSeconds(5);
                // Resumes the stored fact loop. Its first step calls RandomTexts1, which stops
                // this coroutine.
                StartCoroutine(randomText1);
                Debug.Log("defdwefwe");

            }
            yield return new WaitForSeconds(0.1f);
            
        }
        
    }

    /// <summary>
    /// Same polling as Event1 but for the tower question. The no branch replaces the host with a
    /// second character instead of returning straight to facts.
    /// </summary>
    IEnumerator Event2()
    {
        while (true)
        {
            if (inputY)
            {
                Debug.Log("YYYY2");
                y2 = true; 
                inputY = false;
                inputManagerObject.SetActive(false);
                startText.text = "Danke. Ich brauche deine Hilfe. Du musst etwas für mich tun."; //Y-Antwort
                yield return new WaitForSeconds(7);
                buyButton8.interactable = true;
                StartCoroutine(event3);

            }
            if (inputN)
            {

                // The host text is blanked for 25 seconds (15 + 10) before the replacement
                // announcement.
                startText.text = "   ";
                n2 = true;
                inputN = false;
                inputManagerObject.SetActive(false);
                yield return new WaitForSeconds(15);
                yield return new WaitForSeconds(10);
                startText.text = "Entschuldige bitte, unser Host ist leider verhindert, aber wir haben für Ersatz gesorgt. Bühne frei für Host Sweety!"; //N-Antwort
                yield return new WaitForSeconds(3);
                // Image here is the UI Image through the alias at the top of the file. Only the
                // sprite changes, not the object.
                hostObject.GetComponent<Image>().sprite = hostSprite2;
                startText.text = "Hi! Die Störung tut mir leid. Ich hoffe wir werden trotzdem gute Freunde!";
                yield return new WaitForSeconds(10);
                buyButton8.interactable = true;
                StartCoroutine(randomText1);

            }
            yield return new WaitForSeconds(0.1f);

        }

    }

    /// <summary>
    /// Runs once with no loop. It shows the worker-order instructions and, after 10 seconds, starts
    /// the stored event3x1.
    /// </summary>
    IEnumerator Event3()
    {

        StopCoroutine(event1);
        StopCoroutine(event2);
        startText.text = "Ich darf dir nicht sagen, wieso, aber mache bitte folgendes:";
        yield return new WaitForSeconds(10);
        startText.text = "Stelle bitte in folgender Reihenfolge neue Arbeiter bei folgenden Gebäuden ein: Zuerst 8 in der Mine, dann 3 beim Limonadenstand und dann 7 bei der Bäckerei.";
        StartCoroutine(event3x1);
        
    }

    /// <summary>
    /// Polls every 0.1 seconds until all three item scripts report their event workers. Event3x2
    /// calls StopCoroutine on event3x1 on each of its own iterations, which ends this loop.
    /// </summary>
    IEnumerator Event3x1()
    {
        while (true) {

            StopCoroutine(event3);
            if (item1.limoAllEventWorkers && item2.bakeryAllEventWorkers && item3.mineAllEventWorkers)
            {
                StopCoroutine(event3);
                allEventWorkers = true; 
            }

            if (allEventWorkers)
            {
                startText.text = "Gut gemacht! Im Shop müsste gleich ein Eingabefeld erscheinen. Dort musst du ein Passwort eingeben.";
                yield return new WaitForSeconds(8);
                startText.text = "Es ist unglaublich wichtig, dass du das Passwort richtig eingibst.";
                yield return new WaitForSeconds(8);
                // The panel appears 16 seconds after the success message (8 + 8), and the password
                // text follows it.
                inputPanel.SetActive(true);
                startText.text = "Das Passwort lautet A4E2.";
                yield return new WaitForSeconds(5);
                StartCoroutine(Event3x2());
                yield return new WaitForSeconds(0.1f);
            }
           
            yield return new WaitForSeconds(0.1f);
        }

    }

    /// <summary>
    /// Polls InputField's flags every 0.1 seconds. A wrong password hides the shop, calls Delete on
    /// the GameController singleton, and quits after 10 seconds. A right password shows placeholder
    /// text and then waits 500 seconds before polling again.
    /// </summary>
    IEnumerator Event3x2()
    {
        while (true)
        {
            StopCoroutine(event3x1); 

            //falsches Passwort
            if (inputField.wrongPassword)
                {
                StopCoroutine(event3x1);
                shopWindow.SetActive(false); 
                startText.text = "Anscheinend kann ich dir nicht vertrauen."; 
                yield return new WaitForSeconds(10);
                GameController.gameController.Delete(); 
                Application.Quit();

            }
        
            //richtiges Passwort
            if (inputField.rightPassword)
            {
                startText.text = "Platzhalter Event4"; 
                yield return new WaitForSeconds(500);

            }



            yield return new WaitForSeconds(0.1f);
        }
    }

}
