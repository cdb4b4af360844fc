/*
 * Adds free workers to the shared Workers pool by chance every 5 seconds, drawing an integer from
 * 0 to 99. ShopManager.purchased4 and purchased11 choose one of three odds tables.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item5 : MonoBehaviour //Hospital
{
  public Click click;
  public Workers workers;
  public ShopManager shopManager;

  public Text guiWorkerDisplay;
  public int randomNumber = 0;

  void Start()
  {
    StartCoroutine(AutoTick());
  }
///////////////////////Random Workers///////////////////////
  public void RandomNumber()
  {
    // Random.Range with int bounds excludes 100. A draw of 0 to 15 (16%) adds one worker, 16 to 20
    // (5%) adds two, and the rest add none.
    randomNumber = Random.Range(0, 100);
    if (randomNumber <= 15)
    {
      workers.freeWorkersCount++;
    }
    if (randomNumber <= 20 && randomNumber >= 16)
    {
      workers.freeWorkersCount = workers.freeWorkersCount + 2;
    }
  }
/////////////////////Random Workers Upgrade 1///////////////////////
  public void RandomNumber2()
  {
    randomNumber = Random.Range(0, 100);
    if (randomNumber <= 15)
    {
      workers.freeWorkersCount = workers.freeWorkersCount + 2;
    }
    if (randomNumber <= 20 && randomNumber >= 16)
    {
      workers.freeWorkersCount = workers.freeWorkersCount + 4;
    }
  }
/////////////////////Random Workers Upgrade 2///////////////////////
  public void RandomNumber3()
  {
    randomNumber = Random.Range(0, 100);
    // In this table, 0 to 30 (31%) adds four workers and 31 to 40 (10%) adds eight.
    if (randomNumber <= 30)
    {
      workers.freeWorkersCount = workers.freeWorkersCount + 4;
    }
    if (randomNumber <= 40 && randomNumber >= 31)
    {
      workers.freeWorkersCount = workers.freeWorkersCount + 8;
    }
  }
/////////////////////Auto Tickspeed///////////////////////
  IEnumerator AutoTick()
  {
    while(true)
    {
      // The three conditions exclude each other, so exactly one table runs per tick.
      if (shopManager.purchased4 == false)
      {
        RandomNumber();
      }
      if (shopManager.purchased4 == true && shopManager.purchased11 == false)
      {
        RandomNumber2();
      }
      if (shopManager.purchased4 == true && shopManager.purchased11 == true)
      {
        RandomNumber3();
      }
      yield return new WaitForSeconds(5f);
    }
  }
}
