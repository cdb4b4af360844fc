/*
 * Runs the mine's income. HireWorker moves a free worker from the shared pool into workersCount,
 * and a coroutine started in Start adds workersCount times a tier multiplier, divided by 10, to
 * click.gold every 0.1 seconds. Update also recomputes item3WorkerMultiplier every frame from the
 * same ShopManager flags: purchased3, purchased15 and purchased12.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item3 : MonoBehaviour
{
  public Click click;
  public Workers workers;
  public UnlockManager unlockManager;
  public ShopManager shopManager;
  public EventManagerNew eventManager;

  public Text guiWorkerDisplay;
  public float workersCount = 0f;
  public float item3WorkerMultiplier = 0f;

  public float eventWorkers = 0f;
  public bool mineAllEventWorkers = false;

  public Text gpsText;
  public float item3gps;
  public float item3Multiplier = 1f;
  public float item3Multiplier2 = 2f;
  public float item3Multiplier3 = 5f;

  void Start()
  {
    StartCoroutine(AutoTick());
  }

  void Update()
  {
    guiWorkerDisplay.text = "Workers: " + workersCount;
    WorkerMultiplier();
    gpsText.text = "Mine: " + item3gps * 10 + " Fluffcoins / Sec";
  }
///////////////////////Workers///////////////////////
  public void HireWorker()
  {
    if (unlockManager.purchased3 == true)
    {
      if (workers.freeWorkersCount >= 1f)
      {
        workersCount++;
        workers.freeWorkersCount--;
        // Any hire during the event counts toward mineAllEventWorkers; unlike the bakery, no
        // condition on another building applies.
        if (eventManager.eventAstarted == true)
        {
          EventWorkers(); //Mine heads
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
    if (shopManager.purchased3 == true && shopManager.purchased15 == true)
    {
      if (shopManager.purchased12 == false)
      {
        // Example: with purchased3 and purchased15 set, 20 workers give 20 * 5 / 10 = 10 gold per
        // tick, or 100 per second.
        item3gps = getGoldPerSec(workersCount, item3Multiplier3)/10;
        click.gold += item3gps;
      }
      if (shopManager.purchased12 == true) //Upgrade 3
      {
        item3gps = getGoldPerSec(workersCount, item3Multiplier3)*2/10;
        click.gold += item3gps;
      }
    }
    else if (shopManager.purchased3 == true) //Mine upgrade 1
    {
      item3gps = getGoldPerSec(workersCount, item3Multiplier2)/10;
      click.gold += item3gps;
    }
    else
    {
      item3gps = getGoldPerSec(workersCount, item3Multiplier)/10;
      click.gold += item3gps;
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
///////////////////////Multiplier///////////////////////
  public void WorkerMultiplier()
  {
    // Follows the same tiers as AutoGoldPerSec but without the division by 10, and the two lower
    // tiers use the literal factors 1 and 0.5; for example, 20 workers give 20, or 10 in the base
    // tier.
    if (shopManager.purchased3 == true && shopManager.purchased15 == true)
    {
      if (shopManager.purchased12 == false)
      {
        item3WorkerMultiplier = workersCount * item3Multiplier3;
      }
      if (shopManager.purchased12 == true) //Upgrade 3
      {
        item3WorkerMultiplier = workersCount * item3Multiplier3 * 2;
      }
    }
    else if (shopManager.purchased3 == true) //Mine upgrade 1
    {
      item3WorkerMultiplier = workersCount * 1f;
    }
    else
    {
      item3WorkerMultiplier = workersCount * 0.5f; //Standard
    }
  }
///////////////////////Events///////////////////////
  public void EventWorkers()
  {
    eventWorkers++;
    // The eighth counted hire sets the flag, and later hires leave it true.
    if (eventWorkers >= 8)
    {
      mineAllEventWorkers = true;
    }
  }
}
