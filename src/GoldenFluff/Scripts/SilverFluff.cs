/*
 * A clickable bonus pickup. Each time it is enabled, it moves to one of five marker positions with
 * a random tilt. Clicking it adds a gold bonus whose range grows with the events eventMan reports
 * as played. After a click, it hides its image and button, shows a message for five seconds, then
 * restores them and deactivates itself, ready to be enabled again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SilverFluff : MonoBehaviour
{
    public Click click;
    public EventManagerNew eventMan;
    public GameObject pos1, pos2, pos3, pos4, pos5, messageObj;
    public Text message;
    private int randomNum, randomPos;
    public int bonus;
    

    private void OnEnable()
    {
        randomPos = Random.Range(1, 6);
        // Rotate in StartPositions is relative, so the angle is set to zero first; without this,
        // the tilt from earlier appearances would add up.
        transform.eulerAngles = new Vector3(0f, 0f, 0f);
        StartPositions();
    }

    public void SilverFluffClick()
    {
        StartCoroutine(SilverFluffFunction());
    }

    IEnumerator SilverFluffFunction()
    {
        // The branches are checked in order and the first match wins; for example, with events 1
        // to 3 played but not 5, the third branch gives 500 to 1499 gold, because the integer
        // upper bound is left out. If no branch matches, no gold is added and bonus keeps its last
        // value.
        if (eventMan.event1played && !eventMan.event2played)
        {
            bonus = Random.Range(100, 190);
            click.gold += bonus;
        }
        else if (eventMan.event2played && !eventMan.event3played)
        {
            bonus = Random.Range(200, 400);
            click.gold += bonus;
        }
        else if (eventMan.event3played && !eventMan.event5played)
        {
            bonus = Random.Range(500, 1500);
            click.gold += bonus;
        }
        else if(eventMan.event5played && !eventMan.event6played)
        {
            bonus = Random.Range(2000, 4000);
            click.gold += bonus;
        }
        else if (eventMan.event6played && !eventMan.event7played)
        {
            bonus = Random.Range(5000, 10000);
            click.gold += bonus;
        }
        else if(eventMan.event7played && !eventMan.event8played)
        {
            bonus = Random.Range(50000, 100000);
            click.gold += bonus;
        }
        else if(eventMan.event8played)
        {
            bonus = Random.Range(300000, 700000);
            click.gold += bonus;
        }

        // Disabling the Button component, rather than the GameObject, blocks further clicks while
        // the message shows and keeps this coroutine running.
        this.gameObject.GetComponent<Image>().enabled = false;
        this.gameObject.GetComponent<Button>().enabled = false;
        messageObj.SetActive(true);
        message.text = "The Silver Fluff gifts you \n" + bonus + "\n Fluffcoins!";
        yield return new WaitForSeconds(5f);
        messageObj.SetActive(false);
        // Image and Button are turned back on before the object is deactivated, so the next
        // OnEnable shows a pickup that can be clicked.
        this.gameObject.GetComponent<Image>().enabled = true;
        this.gameObject.GetComponent<Button>().enabled = true;
        this.gameObject.SetActive(false);
        
    }

    public void StartPositions()
    {


        if (randomPos == 1)
        {
            this.gameObject.transform.position = pos1.transform.position;
            transform.Rotate(0f, 0f, Random.Range(-25f, 25f));
        }

        if (randomPos == 2)
        {
            this.gameObject.transform.position = pos2.transform.position;
            transform.Rotate(0f, 0f, Random.Range(-25f, 25f));
        }

        if (randomPos == 3)
        {
            this.gameObject.transform.position = pos3.transform.position;
            transform.Rotate(0f, 0f, Random.Range(-25f, 25f));
        }

        if (randomPos == 4)
        {
            this.gameObject.transform.position = pos4.transform.position;
            transform.Rotate(0f, 0f, Random.Range(-25f, 25f));
        }

        if (randomPos == 5)
        {
            this.gameObject.transform.position = pos5.transform.position;
            transform.Rotate(0f, 0f, Random.Range(-25f, 25f));
        }
    }

    

}
