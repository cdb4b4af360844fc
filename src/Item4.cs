/*
 * Computes the bank's income from the whole workforce. Update sums workersCount over Item1, Item2,
 * Item3, Item6 and Item8, and a coroutine adds allWorkers times 0.2 to click.gold every 0.1
 * seconds. The factor becomes 0.4 once ShopManager.purchased6 is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item4 : MonoBehaviour
{
  public Item1 item1;
  public Item2 item2;
  public Item3 item3;
  public Item6 item6;
  public Item8 item8;

  public float allWorkers;

  public Click click;
  public Workers workers;
  public ShopManager shopManager;

  public Text guiWorkerDisplay;

  public float item4gps;
  public Text gpsText;
  public float item4Multiplier = 0.2f;
  public float item4Multiplier2 = 0.4f;

  void Start()
  {
    StartCoroutine(AutoTick());
  }

  void Update()
  {
    // The label is written before allWorkers is recomputed, so it shows the previous frame's
    // total.
    guiWorkerDisplay.text = "Overall workers: " + allWorkers;
    allWorkers = item1.workersCount + item2.workersCount + item3.workersCount + item6.workersCount + item8.workersCount;
    gpsText.text = "Bank: " + item4gps * 10 + " Fluffcoins / Sec";
  }
///////////////////////Gold per item///////////////////////
  public float getGoldPerSec(float number1, float number2)
  {
    return number1 * number2;
  }
///////////////////////Automatic economy///////////////////////
  public void AutoGoldPerSec()
  {
    if (shopManager.purchased6 == false)
    {
      // There is no division by 10 here: 300 workers give 300 * 0.2 = 60 gold per tick, which the
      // label shows as 600 per second.
      item4gps = getGoldPerSec(allWorkers, item4Multiplier);
      click.gold += item4gps;
    }
    if (shopManager.purchased6 == true) //Bank upgrade 1
    {
      item4gps = getGoldPerSec(allWorkers, item4Multiplier2);
      click.gold += item4gps;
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
