/*
 * Runs the factory's income. Once UnlockManager.purchased6 is set, HireWorker moves free workers
 * from the shared pool into workersCount. A coroutine adds the gold for each tick to click.gold
 * every 0.1 seconds, and ShopManager flags purchased5, purchased7, purchased16 and purchased12
 * choose one of four tiers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item6 : MonoBehaviour
{
  public Click click;
  public Workers workers;
  public UnlockManager unlockManager;
  public ShopManager shopManager;

  public Text guiWorkerDisplay;
  public float workersCount = 0f;

  public Text gpsText;
  public float item6gps;
  public float item6Multiplier = 5f;
  public float item6Multiplier2 = 10f;
  public float item6Multiplier3 = 100f;

  void Start()
  {
    StartCoroutine(AutoTick());
  }

  void Update()
  {
    guiWorkerDisplay.text = "Workers: " + workersCount;
    gpsText.text = "Fluffcoinfactory: " + item6gps * 10 + " Fluffcoins / Sec";
  }
////////////////////Workers///////////////////////
  public void HireWorker()
  {
    if (unlockManager.purchased6 == true)
    {
      // A hire needs at least one whole free worker; otherwise nothing changes.
      if (workers.freeWorkersCount >= 1f)
      {
        workersCount++;
        workers.freeWorkersCount--;
      }
    }
  }
/////////////////////Gold per item, with/out upgrade///////////////////////
  public float getGoldPerSec1(float number1, float number2)
  {
    // This half rate applies only before purchased5: 20 workers give 20 * 5 / 2 = 50, which
    // becomes 5 gold per tick after the division by 10.
    return number1 * number2 / 2;
  }

  public float getGoldPerSec2(float number1, float number2)
  {
    return number1 * number2;
  }
////////////////////Automatic economy///////////////////////
  public void AutoGoldPerSec()
  {
    // Tiers for 20 workers: purchased5 alone gives 20 * 5 / 10 = 10 per tick, adding purchased7
    // gives 20, adding purchased16 gives 200, and purchased12 doubles that to 400.
    if (shopManager.purchased5 == true && shopManager.purchased7 == true && shopManager.purchased16 == true)
    {
      if (shopManager.purchased12 == false)
      {
        item6gps = getGoldPerSec2(workersCount, item6Multiplier3)/10;
        click.gold += item6gps;
      }
      if (shopManager.purchased12 == true) //Upgrade 3
      {
        item6gps = getGoldPerSec2(workersCount, item6Multiplier3)*2/10;
        click.gold += item6gps;
      }
    }
    else if (shopManager.purchased5 == true && shopManager.purchased7 == true)
    {
      item6gps = getGoldPerSec2(workersCount, item6Multiplier2)/10;
      click.gold += item6gps;
    }
    else if (shopManager.purchased5 == true)
    {
      item6gps = getGoldPerSec2(workersCount, item6Multiplier)/10;
      click.gold += item6gps;
    }
    else
    {
      item6gps = getGoldPerSec1(workersCount, item6Multiplier)/10;
      click.gold += item6gps;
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
}
