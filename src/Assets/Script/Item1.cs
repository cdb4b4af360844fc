/*
 * Gives one producer passive gold income. Start launches a coroutine that calls AutoGoldPerSec
 * every 0.1 seconds. That method multiplies workersCount by a rate picked from ShopManager
 * purchase flags and adds the result to click.gold. HireWorker moves workers out of the shared
 * Workers pool into this producer, but only once UnlockManager allows it; while event A runs, a
 * hire can also count toward eventWorkers. Update redraws the worker count and the rate every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item1 : MonoBehaviour
{
    public Click click;
    public Workers workers;
    public UnlockManager unlockManager;
    public ShopManager shopManager;
    public EventManagerNew eventManager;
    public Item3 item3;
    public Text guiWorkerDisplay;
    /// <summary>
    /// These are rates per worker per second. When a field is set in the Inspector, that value
    /// replaces the initializer. AutoGoldPerSec divides each rate by 10 because it runs ten times a
    /// second.
    /// </summary>
    public float item1Multiplier = 0.2f;
    public float item1Multiplier2 = 0.4f;
    public float item1Multiplier3 = 4f;
    public float item1Multiplier4 = 400f;
    public float workersCount;
    public float eventWorkers;
    public float item1gps;
    public bool limoAllEventWorkers = false;
    public Text gpsText;

    void Start()
    {
        StartCoroutine(AutoTick());
    }

    void Update()
    {
        guiWorkerDisplay.text = "Workers: " + workersCount;
        // item1gps is the amount added per 0.1 s tick, so multiplying by 10 gives the rate per
        // second. For example, 5 workers at 0.2 give 0.1 per tick, which is shown as 1.
        gpsText.text = "Lemonade stand: " + (item1gps * 10f) + " Fluffcoins / Sec";
    }

    public void HireWorker()
    {
        if (unlockManager.purchased1 == true)
        {
            if(workers.freeWorkersCount >= 1f)
            {
                workersCount += 1f;
                workers.freeWorkersCount -= 1f;
                if(eventManager.eventAstarted == true)
                {
                    if (item3.mineAllEventWorkers == true)
                    {
                        EventWorkers();
                    }
                }
            }
        }
    }

    public float getGoldPerSec(float number1, float number2)
    {
        return (number1 * number2);
    }

    public void AutoGoldPerSec()
    {
        // The tiers are tested from the strongest down, so purchased20 wins over all the others.
        // purchased12 doubles only the top two tiers. For example, 3 workers with purchased20 and
        // purchased12 give 3*400*2/10 = 240 per tick.
        if (shopManager.purchased20 == true)
        {
            if (shopManager.purchased12 == false)
            {
                item1gps = getGoldPerSec(workersCount, item1Multiplier4) / 10f;
                click.gold += item1gps;
            }
            else if (shopManager.purchased12 == true)
            {
                item1gps = getGoldPerSec(workersCount, item1Multiplier4) * 2f / 10f;
                click.gold += item1gps;
            }
        }
        else if (shopManager.purchased1 == true && shopManager.purchased13 == true)
        {
            if (shopManager.purchased12 == false)
            {
                item1gps = getGoldPerSec(workersCount, item1Multiplier3) / 10f;
                click.gold += item1gps;
            }
            else if (shopManager.purchased12 == true)
            {
                item1gps = getGoldPerSec(workersCount, item1Multiplier3) * 2f / 10f;
                click.gold += item1gps;
            }
        }
        else if (shopManager.purchased1 == true)
        {
            item1gps = getGoldPerSec(workersCount, item1Multiplier2) / 10f;
            click.gold += item1gps;
        }
        else
        {
            item1gps = getGoldPerSec(workersCount, item1Multiplier) / 10f;
            click.gold += item1gps;
        }
    }

    public void EventWorkers()
    {
        eventWorkers++;
        // Only hires made while event A runs with item3.mineAllEventWorkers set reach this
        // counter. The flag latches at the third such hire, and nothing in this class clears it.
        if (eventWorkers >= 3f)
        {
            limoAllEventWorkers = true;
        }
    }

    private IEnumerator AutoTick()
    {
        while (true)
        {
            AutoGoldPerSec();
            yield return new WaitForSeconds(0.1f);
        }
    }
}
