/*
 * Runs the bakery's income. HireWorker moves one worker from the shared Workers pool into
 * workersCount, and a coroutine adds workersCount times a tier multiplier, divided by 10, to
 * click.gold every 0.1 seconds. The ShopManager flags purchased2, purchased14 and purchased12
 * choose the tier, and hires made while the event runs count toward bakeryAllEventWorkers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item2 : MonoBehaviour
{
  public Click click;
  public Workers workers;
  public UnlockManager unlockManager;
  public ShopManager shopManager;
  public EventManagerNew eventManager;
  public Item1 item1;

  public Text guiWorkerDisplay;
  public float workersCount = 0f;

  public float eventWorkers = 0f;
  public bool bakeryAllEventWorkers = false;

  public Text gpsText;
  public float item2gps;
  public float item2Multiplier = 0.5f;
  public float item2Multiplier2 = 1f;
  public float item2Multiplier3 = 10f;

  void OnEnable()
  {
    // Unity halts a behaviour's coroutines when its GameObject is deactivated, so starting the
    // loop here restarts the income each time the object is enabled again.
    StartCoroutine(AutoTick());
  }

  void Update()
  {
    guiWorkerDisplay.text = "Workers: " + workersCount;
    // item2gps is the amount per tick, so multiplying by 10 shows the rate per second at ten ticks
    // a second.
    gpsText.text = "Bakery: " + item2gps * 10 + " Fluffcoins / Sec";
  }
///////////////////////Workers///////////////////////
  public void HireWorker()
  {
    if (unlockManager.purchased2 == true)
    {
      if (workers.freeWorkersCount >= 1f)
      {
        workersCount++;
        workers.freeWorkersCount--;
        // A hire counts for the event only while Item1's limoAllEventWorkers is already set.
        if (eventManager.eventAstarted == true && item1.limoAllEventWorkers == true)
        {
          EventWorkers(); //Bakeries heads
        }
      }
    }
  }
///////////////////////Gold per item///////////////////////
  public float getGoldPerSec(float number1, float number2)
  {
    return number1 * number2;
  }
///////////////////////Automatic economy///////////////////////
  public void AutoGoldPerSec()
  {
    if (shopManager.purchased2 == true && shopManager.purchased14 == true)
    {
      if (shopManager.purchased12 == false)
      {
        item2gps = getGoldPerSec(workersCount, item2Multiplier3)/10;
        click.gold += item2gps;
      }
      if (shopManager.purchased12 == true) //Upgrade 3
      {
        // With purchased12 the top tier doubles: 20 workers give 20 * 10 * 2 / 10 = 40 gold per
        // tick, shown as 400 per second.
        item2gps = getGoldPerSec(workersCount, item2Multiplier3)*2/10;
        click.gold += item2gps;
      }
    }
    else if (shopManager.purchased2 == true) //Bakery upgrade 1
    {
      item2gps = getGoldPerSec(workersCount, item2Multiplier2)/10;
      click.gold += item2gps;
    }
    else
    {
      item2gps = getGoldPerSec(workersCount, item2Multiplier)/10;
      click.gold += item2gps;
    }
  }
  IEnumerator AutoTick()
  {
    while(true)
    {
      AutoGoldPerSec();
      yield return new WaitForSeconds(0.1f);
    }
  }
///////////////////////Events///////////////////////
  public void EventWorkers()
  {
    eventWorkers++;
    if (eventWorkers >= 7)
    {
      bakeryAllEventWorkers = true;
    }
  }
}
