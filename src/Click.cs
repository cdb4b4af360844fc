/*
 * Holds the Fluffcoin balance. Each Clicked call adds a per-click amount, and Update writes the
 * rounded balance to the display on every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Click : MonoBehaviour
{
  public Text goldDisplay;
  public Item3 mine;
  public ShopManager shopManager;
  public float gold;
  public float goldperclick = 1f;
  public int timesClicked;

  void Update()
  {
    goldDisplay.text = "Fluffcoins: " + Mathf.Round(gold);
  }
///////////////////////Piggy bank///////////////////////
  public void Clicked()
  {
    timesClicked++;
    // Worked example: with goldperclick 1 and a mine bonus of 2, both click upgrades give (1 + 2)
    // × 2 × 2 = 12 coins per click.
    float amount = goldperclick + mine.item3WorkerMultiplier; //Mine workers
    if (shopManager.purchased18 == true) //Click Upgrade 1
    {
      amount *= 2;
    }
    if (shopManager.purchased19 == true) //Click Upgrade 2
    {
      amount *= 2;
    }
    gold += amount;
  }
}
