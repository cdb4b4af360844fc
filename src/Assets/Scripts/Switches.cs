/*
 * Runs a timed control-panel sequence. Public toggle methods flip bool fields and swap the
 * matching button sprite, while Update watches the fields. Once trigger1, trigger2 and trigger3
 * are all true, Update shows the password input. Once Input has matched the password, it hides the
 * timer and runs End, which reveals loadingBar later. HostText, restarted by OnEnable, sets the
 * opening instructions. The triggerSet and endStarted flags make each Update step run only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Switches : MonoBehaviour
{
    public Text hostText;
    public GameObject inputPanel;
    public GameObject inputObj;
    public bool rightPassword = false;
    public GameObject loadingBar;
    public bool surveillance = true;
    public bool power = true;
    public float background = 1f;
    public bool systemcheck = true;
    public float fluffyness = 10f;
    public bool lights = true;
    public bool access = false;
    public bool ausnahmen = false;
    public bool trigger1 = false;
    public bool trigger2 = false;
    public bool trigger3 = false;
    public bool trigger4 = false;
    public bool rightNumber = false;
    public GameObject butSurveillance;
    public GameObject butAccess;
    public GameObject butSystemcheck;
    public GameObject butLights;
    public GameObject butTrigger1;
    public GameObject butTrigger2;
    public GameObject butTrigger3;
    public GameObject butAusnahmen;
    public Text randomNumber;
    public GameObject endText;
    public GameObject backgroundObj;
    public GameObject timer;
    public Sprite butOn;
    public Sprite butOff;
    public Sprite bg1;
    public Sprite bg2;
    public Sprite bg3;
    public Text fluffText;
    public GameObject endBlack;
    /// <summary>
    /// Update sets these latches so the input reveal and End each happen once, even though Update
    /// keeps seeing the same conditions afterwards.
    /// </summary>
    public bool triggerSet = false;
    public bool endStarted = false;
    public GameObject event1;

    /// <summary>
    /// This runs on every enable, so re-enabling the panel restarts the host text and hides event1
    /// again.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(HostText());
        event1.SetActive(false);
    }

    void Update()
    {
        if(triggerSet == false)
        {
            // trigger3 comes only from MoreFluff, and trigger1 and trigger2 from their toggle
            // methods. trigger4, surveillance, access and the other toggles play no part in this
            // check.
            if(trigger1 == true && trigger2 == true && trigger3 == true)
            {
                triggerSet = true;
                hostText.text = "Thanks! The only thing left to do for you is to fill in the password from before. Hurry up!";
                inputObj.SetActive(true);
                inputPanel.SetActive(true);
            }
        }
        
        if (endStarted == false)
        {
            // This branch checks only rightPassword, not triggerSet. Input sets rightPassword and
            // nothing here clears it, so the endStarted latch is what stops End from restarting
            // every frame.
            if(rightPassword == true)
            {
                timer.SetActive(false);
                endStarted = true;
                StartCoroutine(End());
            }
        }
    }

    public void ChangeSurveillance()
    {
        if (surveillance == true)
        {
            surveillance = false;
            butSurveillance.GetComponent<Image>().sprite = butOff;
        }
        else if (surveillance == false)
        {
            surveillance = true;
            butSurveillance.GetComponent<Image>().sprite = butOn;
        }
    }

    public void ChangeAccess()
    {
        if (access == true)
        {
            access = false;
            butAccess.GetComponent<Image>().sprite = butOff;
        }
        else if (access == false)
        {
            access = true;
            butAccess.GetComponent<Image>().sprite = butOn;
        }
    }

    public void ChangeBackground()
    {
        // Cycles through 1, 2, 3 and back to 1, showing bg2, bg3 and bg1 in turn. Only whole
        // values are ever assigned, so the float comparisons are exact. If the Inspector sets any
        // other value, no branch matches and the call does nothing.
        if (background == 1f)
        {
            background = 2f;
            backgroundObj.GetComponent<Image>().sprite = bg2;
        }
        else if (background == 2f)
        {
            background = 3f;
            backgroundObj.GetComponent<Image>().sprite = bg3;
        }
        else if (background == 3f)
        {
            background = 1f;
            backgroundObj.GetComponent<Image>().sprite = bg1;
        }
    }

    public void ChangeSystemCheck()
    {
        if (systemcheck == true)
        {
            systemcheck = false;
            butSystemcheck.GetComponent<Image>().sprite = butOff;
        }
        else if (systemcheck == false)
        {
            systemcheck = true;
            butSystemcheck.GetComponent<Image>().sprite = butOn;
        }
    }

    public void MoreFluff()
    {
        // The integer Random.Range excludes its maximum, so x is 1 to 4, each equally likely. Only
        // x = 1 sets trigger3. Every call rewrites trigger3 and trigger4, so a later press can
        // clear trigger3 again until Update has latched triggerSet.
        int x = Random.Range(1, 5);
        if (x == 1)
        {
            fluffText.text = "3712";
            trigger3 = true;
            trigger4 = false;
        }
        if (x == 2)
        {
            fluffText.text = "7591";
            trigger3 = false;
            trigger4 = false;
        }
        if (x == 3)
        {
            fluffText.text = "3346";
            trigger3 = false;
            trigger4 = true;
        }
        if (x == 4)
        {
            fluffText.text = "1679";
            trigger3 = false;
            trigger4 = false;
        }
    }

    public void RandomNumber()
    {
        // With the integer overload the result runs from 1000 to 9998. It is stored in the float
        // fluffyness and shown as a whole number.
        fluffyness = Random.Range(1000, 9999);
        randomNumber.text = fluffyness.ToString();
    }

    public void ChangeLights()
    {
        if (lights == true)
        {
            lights = false;
            butLights.GetComponent<Image>().sprite = butOff;
        }
        else if (lights == false)
        {
            lights = true;
            butLights.GetComponent<Image>().sprite = butOn;
        }
    }

    public void Trigger1()
    {
        if (trigger1 == false)
        {
            trigger1 = true;         
            butTrigger1.GetComponent<Image>().sprite = butOff;
        }

        else if (trigger1 == true)
        {
            trigger1 = false;
            butTrigger1.GetComponent<Image>().sprite = butOn;
        }
    }

    public void Trigger2()
    {
        if (trigger2 == false)
        {
            trigger2 = true;
            butTrigger2.GetComponent<Image>().sprite = butOn;
        }

        else if (trigger2 == true)
        {
            trigger2 = false;
            butTrigger2.GetComponent<Image>().sprite = butOff;
        }
    }

    public void Ausnahmen()
    {
        if (ausnahmen == false)
        {
            ausnahmen = true;
            butAusnahmen.GetComponent<Image>().sprite = butOn;
        }

        else if (ausnahmen == true)
        {
            ausnahmen = false;
            butAusnahmen.GetComponent<Image>().sprite = butOff;
        }
    }

    public void Input(string input)
    {
        // ToLower makes the comparison ignore letter case. A wrong entry leaves rightPassword as
        // it was rather than setting it to false.
        if (input.ToLower() == "22ee")
        {
            rightPassword = true;
        }
    }

    private IEnumerator End()
    {
        // The input is hidden at once; the loading bar appears two seconds later.
        inputPanel.SetActive(false);
        yield return new WaitForSeconds(2f);
        loadingBar.SetActive(true);
    }

    private IEnumerator HostText()
    {
        // Shows the first instruction, then replaces it after five seconds. Update's trigger text
        // also writes hostText, so whichever write runs last is the one shown.
        hostText.text = "You need to hurry, there isn’t much time left. Click the arrow on the bottom right corner two times.";
        yield return new WaitForSeconds(5f);
        hostText.text = "Disable the safety, turn the Systemcode to 3712 and enable the emergency.";
    }
}
