/*
 * Adds free workers to the shared Workers pool every 10 seconds: 3 per tick, or 10 once
 * ShopManager.purchased8 is set. It has no workers of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item7 : MonoBehaviour //Tower
{
  public Click click;
  public Workers workers;
  public ShopManager shopManager;

  public Text guiWorkerDisplay;

  public float workerMultiplier = 3f;
  public float workerMultiplier2 = 10f;

  void Start()
  {
    StartCoroutine(AutoTick());
  }
////////////////////Worker spawn rate///////////////////////
  public void AutoWorkerPerSec()
  {
    if (shopManager.purchased8 == false)
    {
      workers.freeWorkersCount += workerMultiplier;
    }
    if (shopManager.purchased8 == true) //Tower upgrade 1
    {
      workers.freeWorkersCount += workerMultiplier2;
    }
  }
////////////////////Auto Tick////////////////////////////
  IEnumerator AutoTick()
  {
    while(true)
    {
      AutoWorkerPerSec();
      // Over a minute this adds 18 workers, or 60 with the upgrade.
      yield return new WaitForSeconds(10f);
    }
  }
}
