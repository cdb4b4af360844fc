/*
 * Runs two coroutines started in Start. Every 0.1 seconds, workersCount times 20, divided by 10,
 * goes to click.gold; the factor is 200 once ShopManager.purchased17 is set and doubles with
 * purchased12. Every 10 seconds LooseWorkers removes a random number of workers, halved once
 * purchased9 is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item8 : MonoBehaviour
{
  public Click click;
  public Workers workers;
  public UnlockManager unlockManager;
  public ShopManager shopManager;

  public Text guiWorkerDisplay;

  public float workersCount = 0f;

  public float randomNumber;

  public Text gpsText;
  public float item8gps;
  public float item8Multiplier = 20f;
  public float item8Multiplier2 = 200f;


  void Start()
  {
    StartCoroutine(AutoTick());
    StartCoroutine(WorkerLoss());
  }

  void Update()
  {
    guiWorkerDisplay.text = "Workers: " + workersCount;
    gpsText.text = "Flufftomic plant: " + item8gps * 10 + " Fluffcoins / Sec";
  }
////////////////////Workers///////////////////////
  public void HireWorker()
  {
    if (unlockManager.purchased8 == true)
    {
      if (workers.freeWorkersCount >= 1f)
      {
        workersCount++;
        workers.freeWorkersCount--;
      }
    }
  }
////////////////////Gold per item///////////////////////
  public float getGoldPerSec(float number1, float number2)
  {
    return number1 * number2;
  }
///////////////////Automatic economy///////////////////////
  public void AutoGoldPerSec()
  {
    if (shopManager.purchased17 == true) //Upgrade
    {
      if (shopManager.purchased12 == false)
      {        
        // Example: 10 workers with purchased17 give 10 * 200 / 10 = 200 gold per tick, or 2000 per
        // second.
        item8gps = getGoldPerSec(workersCount, item8Multiplier2)/10;
        click.gold += item8gps;
      }
      if (shopManager.purchased12 == true) //Upgrade 3
      {
        item8gps = getGoldPerSec(workersCount, item8Multiplier2)*2/10;
        click.gold += item8gps;
      }
    }
    else
    {
      item8gps = getGoldPerSec(workersCount, item8Multiplier)/10;
      click.gold += item8gps;
    }
  }
/////////////////////Worker loss///////////////////////
  public void LooseWorkers()
  {
    if (shopManager.purchased9 == false)
    {
      // Random.Range with int bounds returns 0 to 9, stored here as a float. The loss applies only
      // if at least that many workers remain, so the count cannot go below zero.
      randomNumber = Random.Range(0, 10);
      if (workersCount >= randomNumber)
      {
        workersCount -= randomNumber;
      }
    }
    if (shopManager.purchased9 == true) //Upgrade
    {
      randomNumber = Random.Range(0, 10);
      if (workersCount >= randomNumber)
      {
        // The cast applies before the division, so this halves by integer division: a draw of 7
        // removes 3. The check above still compares against the full 7, so 5 workers lose nothing.
        workersCount -= (int)randomNumber/2;
      }
    }
  }
///////////////////Auto Tick////////////////////////
  IEnumerator AutoTick()
  {
    while(true)
    {
      AutoGoldPerSec();
      yield return new WaitForSeconds(0.1f);
    }
  }
/////////////////////Worker Tick///////////////////////
  IEnumerator WorkerLoss()
  {
    while (true)
    {
      LooseWorkers();
      yield return new WaitForSeconds(10f);
    }
  }
}
