/*
 * Runs a scripted host sequence in English. On start it shows worker-hiring instructions. Once all
 * three item scripts raise their event-worker flags, it opens a password panel. Update polls flags
 * on the item scripts and on the InputField component, and each branch stops every running
 * coroutine first so only the newest stage writes to the host text. A right password sets
 * EventManagerNew's startEventB and then deactivates this object. A wrong password hides the shop
 * and quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventA : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan; 
    public GameObject inputPanel; 
    public GameObject shopWindow; 
    public GameObject shopButton; 
    public GameObject shopButtonClose; 

    public Item1 item1; 
    public Item2 item2;
    public Item3 item3; 

    void Start()
    {
        StartCoroutine(WorkerInstruction());
    }

    /// <summary>
    /// One-shot latches for the three Update branches. Without them a branch would restart its
    /// coroutine every frame while its polled flag stays true.
    /// </summary>
    private bool passwordStarted; 
    private bool rPassStarted; 
    private bool wPassStarted; 

    void Update()
    {
        if (item1.limoAllEventWorkers && item2.bakeryAllEventWorkers && item3.mineAllEventWorkers && !passwordStarted)
        {
            StopAllCoroutines();
            passwordStarted = true; 
            StartCoroutine(Password());
        }

        // GetComponent is looked up every frame. Both password flags are set by InputField.Input
        // and are never cleared there, so each branch can fire at most once.
        if (inputPanel.GetComponent<InputField>().rightPassword && !rPassStarted)
        {
            StopAllCoroutines();
            rPassStarted = true; 
            StartCoroutine(RightPassword());
        }

        if (inputPanel.GetComponent<InputField>().wrongPassword && !wPassStarted)
        {
            StopAllCoroutines();
            wPassStarted = true; 
            StartCoroutine(WrongPassword());
        }
    }

    IEnumerator WorkerInstruction()
    {
        hostText.text = "I can’t tell you why, but please, do the following:";
        yield return new WaitForSeconds(8); 
        // The coroutine ends here and the text stays until Password overwrites it.
        hostText.text = "Please hire workers in this particular order: Firstly 8 to the mine, 3 to the lemonade stand and then 7 to the bakery.";

    }

    IEnumerator Password()
    {
        // The shop button stays disabled for the 14 seconds (8 + 6) before the password is shown,
        // and is re-enabled once it appears.
        shopButton.GetComponent<Button>().interactable = false;
        hostText.text = "Well done! Soon, there should appear an input panel in the shop soon. Click on it and enter a password.";
        yield return new WaitForSeconds(8);
        inputPanel.SetActive(true);
        hostText.text = "It’s really important to get the password right.";
        yield return new WaitForSeconds(6);
        hostText.text = "The password is \n22ee.";    
        shopButton.GetComponent<Button>().interactable = true;
        // The close button is left non-interactable; nothing in this class turns it back on.
        shopButtonClose.GetComponent<Button>().interactable = false;
    }

    IEnumerator RightPassword()
    {
        // Setting startEventB makes EventManagerNew swap to the alternate shop on its next Update.
        eventMan.GetComponent<EventManagerNew>().startEventB = true;
        shopButton.GetComponent<Shopbuttonscript>().activateAlt = true;
        yield return new WaitForSeconds(1);
        // Deactivating the GameObject stops this component's Update calls and its coroutines, so
        // no further polling happens.
        this.gameObject.SetActive(false); 
    }

    IEnumerator WrongPassword()
    {
        shopWindow.SetActive(false);
        hostText.text = "Apparently, I can’t trust you."; 
        yield return new WaitForSeconds(8);
        // Application.Quit does nothing inside the editor, so there the game keeps running with
        // the shop hidden.
        Application.Quit();   

        
    }

}
