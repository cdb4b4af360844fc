/*
 * Manages the upgrade shop. Update checks worker counts, click totals and UnlockManager flags
 * every frame; when a condition is first met, it shows the matching buy button and a temporary
 * message. Each PurchasedUpgrade method spends click.gold, sets its purchasedN flag and hides its
 * button, and the Item scripts read these flags to choose their income or worker tiers. The
 * unlockN latches stop an unlock from firing twice, and purchased10 ends the game by showing
 * winObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
  /// <summary>
  /// Only PurchasedUpgrade10 activates this.
  /// </summary>
  public GameObject winObject;

  public Item1 limo;
  public Item2 bakery;
  public Item3 mine;
  public Item4 bank;
  public Item5 hospital;
  public Item6 factory;
  public Item7 tower;
  public Item8 akw;
//Buttons
  public GameObject button1;
  public GameObject button2;
  public GameObject button3;
  public GameObject button4;
  public GameObject button5;
  public GameObject button6;
  public GameObject button7;
  public GameObject button8;
  public GameObject button9;
  public GameObject button10;
  public GameObject button11;
  public GameObject button12;
  public GameObject button13;
  public GameObject button14;
  public GameObject button15;
  public GameObject button16;
  public GameObject button17;
  public GameObject button18;
  public GameObject button19;
  public GameObject button20;
  public GameObject einblendung; //Unlockmessage
  public UnlockManager unlockManager;
  public Click click;
  /// <summary>
  /// The Item scripts read these flags: purchased2, 14 and 12 in Item2; purchased3, 15 and 12 in
  /// Item3; purchased6 in Item4; purchased4 and 11 in Item5; purchased5, 7, 16 and 12 in Item6;
  /// purchased8 in Item7; and purchased17, 12 and 9 in Item8.
  /// </summary>
  public bool purchased1 = false, purchased2 = false, purchased3 = false, purchased4 = false, purchased5 = false;//Booleans for upgrades (limo, bakery, mine, hospital, factory)
  public bool purchased6 = false, purchased7 = false, purchased8 = false, purchased9 = false, purchased10 = false;//Booleans for upgrades (bank, factory, tower, akw, books)
  public bool purchased11 = false, purchased12 = false;//Booleans for hospital and limo
  public bool purchased13 = false, purchased14 = false, purchased15 = false, purchased16 = false, purchased17 = false;//Booleans for limo, bakery, mine, factory, akw
  /// <summary>
  /// purchased18 and purchased19 also change the sprite of the click object's Image, and
  /// purchased18 must be set before button19 can appear.
  /// </summary>
  public bool purchased18 = false, purchased19 = false, purchased20 = false; //For clicking upgrades
  /// <summary>
  /// One latch per button. Each is set when its unlock first fires, so the button and message are
  /// not shown again; nothing in this class resets them.
  /// </summary>
  private bool unlock1 = false, unlock2 = false, unlock3 = false, unlock4 = false, unlock5 = false, unlock6 = false, unlock7 = false, unlock8 = false, //Unlockstuff
  unlock9 = false, unlock10 = false, unlock11 = false, unlock12 = false, unlock13 = false, unlock14 = false, unlock15 = false, unlock16 = false, unlock17 = false, unlock18 = false, unlock19 = false, unlock20 = false;
  public Sprite pigSilver;
  public Sprite pigGold;

//Main Upgrades
  public float cost1 = 300f;
  /// <summary>
  /// The costs are public and serialized, so values set in the Inspector replace these
  /// initializers. Each costN belongs to PurchasedUpgradeN and buttonN.
  /// </summary>
  public float cost2 = 1500f;
  public float cost3 = 5000f;
  public float cost4 = 40000f;
  public float cost5 = 35000f;
  public float cost6 = 50000f;
  public float cost7 = 100000f;
  public float cost8 = 400000f;
  public float cost9 = 1000000f;
  public float cost10 = 10000000f;
//Limo, Hospital
  public float cost11 = 80000f;
  public float cost12 = 5000000f;
//Limo, Bakery, Mine, Factory, AKW
  public float cost13 = 50000f;
  public float cost14 = 75000f;
  public float cost15 = 100000f;
  public float cost16 = 1000000f;
  public float cost17 = 2000000f;
//Clickupgrades
  public float cost18 = 70000f;
  public float cost19 = 500000f;
  public float cost20 = 20000f;

  /// <summary>
  /// Each block tests its condition together with its latch, so a met condition fires once and
  /// later frames skip it.
  /// </summary>
  void Update()
  {
//Worker Unlocks
    if (limo.workersCount >= 20 && unlock1 == false) //Limo
    {
      button1.SetActive(true);
      unlock1 = true;
      StartCoroutine(Einblendung());
    }
    if (bakery.workersCount >= 20 && unlock2 == false) //Bakery
    {
      button2.SetActive(true);
      unlock2 = true;
      StartCoroutine(Einblendung());
    }
    if (mine.workersCount >= 20 && unlock3 == false) //Mine
    {
      button3.SetActive(true);
      unlock3 = true;
      StartCoroutine(Einblendung());
    }
    // Unlocks 4, 5, 8, 9 and 10 depend on UnlockManager flags, which are separate from this
    // class's purchased flags with the same numbers.
    if (unlockManager.purchased4 == true && unlockManager.purchased5 == true && unlock4 == false) //Hospital
    {
      button4.SetActive(true);
      unlock4 = true;
      StartCoroutine(Einblendung());
    }
    if (unlockManager.purchased6 == true && unlock5 == false) //Factory
    {
      button5.SetActive(true);
      unlock5 = true;
      StartCoroutine(Einblendung());
    }
    // Item4's allWorkers counts workers across five buildings, so 300 in any mix unlocks button6.
    if (bank.allWorkers >= 300 && unlock6 == false) //Bank
    {
      button6.SetActive(true);
      unlock6 = true;
      StartCoroutine(Einblendung());
    }
    // Button7 also requires purchased5, so 20 Item6 workers alone do not show it.
    if (factory.workersCount >= 20 && unlock7 == false && purchased5 == true) //Airport
    {
      button7.SetActive(true);
      unlock7 = true;
      StartCoroutine(Einblendung());
    }
    if (bank.allWorkers >= 500 && unlockManager.purchased7 == true && unlock8 == false) //Tower
    {
      button8.SetActive(true);
      unlock8 = true;
      StartCoroutine(Einblendung());
    }
    if (unlockManager.purchased8 == true && unlock9 == false) //AKW
    {
      button9.SetActive(true);
      unlock9 = true;
      StartCoroutine(Einblendung());
    }
    // Requires UnlockManager's purchased1 through purchased8 all set. Button10 leads to the
    // winning purchase.
    if (unlockManager.purchased1 == true && unlockManager.purchased2 == true && unlockManager.purchased3 == true && unlockManager.purchased4 == true && unlockManager.purchased5 == true && unlockManager.purchased6 == true && unlockManager.purchased7 == true && unlockManager.purchased8 == true && unlock10 == false) //Toilet Paper
    {
      button10.SetActive(true);
      unlock10 = true;
      StartCoroutine(Einblendung());
    }
    // Button11 appears as soon as upgrade 4 is bought; buying it moves Item5 to its third odds
    // table.
    if (purchased4 == true && unlock11 == false) //Hospital Upgrade 2
    {
      button11.SetActive(true);
      unlock11 = true;
      StartCoroutine(Einblendung());
    }
    // Button12 appears only after purchased13 through purchased17 are all bought.
    if (purchased13 == true && purchased14 == true && purchased15 == true && purchased16 == true && purchased17 == true && unlock12 == false) //Upgrade 3
    {
      button12.SetActive(true);
      unlock12 = true;
      StartCoroutine(Einblendung());
    }
    // Blocks 13 to 17 each need a prior purchase (1, 2, 3, 7 and 9 in turn) plus a worker count:
    // 50 for the limo and 100 for the others.
    if (limo.workersCount >= 50 && unlock13 == false && purchased1 == true) //Uprade 1
    {
      button13.SetActive(true);
      unlock13 = true;
      StartCoroutine(Einblendung());
    }
    if (bakery.workersCount >= 100 && unlock14 == false && purchased2 == true) //Uprade 1
    {
      button14.SetActive(true);
      unlock14 = true;
      StartCoroutine(Einblendung());
    }
    if (mine.workersCount >= 100 && unlock15 == false && purchased3 == true) //Uprade 1
    {
      button15.SetActive(true);
      unlock15 = true;
      StartCoroutine(Einblendung());
    }
    if (factory.workersCount >= 100 && unlock16 == false && purchased7 == true) //Upgrade 1
    {
      button16.SetActive(true);
      unlock16 = true;
      StartCoroutine(Einblendung());
    }
    if (akw.workersCount >= 100 && unlock17 == false && purchased9 == true) //Uprade 1
    {
      button17.SetActive(true);
      unlock17 = true;
      StartCoroutine(Einblendung());
    }
//Click Unlocks
    if (click.timesClicked >= 1000 && unlock18 == false) //Click Upgrade 1
    {
      button18.SetActive(true);
      unlock18 = true;
      StartCoroutine(Einblendung());
    }
    // The click upgrades form a chain: button18 appears at 1000 clicks, button19 at 2500 clicks
    // after purchased18, and button20 after 100 limo workers with purchased13.
    if (click.timesClicked >= 2500 && unlock19 == false && purchased18 == true) //Click Upgrade 2
    {
      button19.SetActive(true);
      unlock19 = true;
      StartCoroutine(Einblendung());
    }
    if (limo.workersCount >= 100 && purchased13 == true && unlock20 == false) //Click Upgrade 3
    {
      button20.SetActive(true);
      unlock20 = true;
      StartCoroutine(Einblendung());
    }
  }
///////////////////////Upgrades///////////////////////
//Limo
  public void PurchasedUpgrade1()
  {
    // Every purchase follows this pattern. It needs gold at least equal to the cost and the flag
    // still false, so a second call after buying does nothing. For example, 300 gold buys this
    // upgrade and leaves 0, while 299 changes nothing.
    if (click.gold >= cost1 && purchased1 == false)
    {
      click.gold -= cost1;
      purchased1 = true;
      button1.SetActive(false);
    }
  }
//Bakery
  public void PurchasedUpgrade2()
  {
    // These methods check only gold and the purchase flag; whether a purchase is offered depends
    // on its button being active.
    if (click.gold >= cost2 && purchased2 == false)
    {
      click.gold -= cost2;
      purchased2 = true;
      button2.SetActive(false);
    }
  }
//Mine
  public void PurchasedUpgrade3()
  {
    if (click.gold >= cost3 && purchased3 == false)
    {
      click.gold -= cost3;
      purchased3 = true;
      button3.SetActive(false);
    }
  }
//Hospital
  public void PurchasedUpgrade4()
  {
    if (click.gold >= cost4 && purchased4 == false)
    {
      click.gold -= cost4;
      purchased4 = true;
      button4.SetActive(false);
    }
  }
//Factory+
  public void PurchasedUpgrade5()
  {
    if (click.gold >= cost5 && purchased5 == false)
    {
      click.gold -= cost5;
      purchased5 = true;
      button5.SetActive(false);
    }
  }
//Bank
  public void PurchasedUpgrade6()
  {
    if (click.gold >= cost6 && purchased6 == false)
    {
      click.gold -= cost6;
      purchased6 = true;
      button6.SetActive(false);
    }
  }
//Factory
  public void PurchasedUpgrade7()
  {
    if (click.gold >= cost7 && purchased7 == false)
    {
      click.gold -= cost7;
      purchased7 = true;
      button7.SetActive(false);
    }
  }
//Tower
  public void PurchasedUpgrade8()
  {
    if (click.gold >= cost8 && purchased8 == false)
    {
      click.gold -= cost8;
      purchased8 = true;
      button8.SetActive(false);
    }
  }
//AKW
  public void PurchasedUpgrade9()
  {
    if (click.gold >= cost9 && purchased9 == false)
    {
      click.gold -= cost9;
      purchased9 = true;
      button9.SetActive(false);
    }
  }
//Books
//Important: This is last upgrade, which makes you win the game
  public void PurchasedUpgrade10()
  {
    // Besides the usual steps, this purchase activates winObject.
    if (click.gold >= cost10 && purchased10 == false)
    {
      click.gold -= cost10;
      purchased10 = true;
      button10.SetActive(false);
      winObject.SetActive(true); //Scene: You won!
    }
  }
//Hospital
  public void PurchasedUpgrade11()
  {
    if (click.gold >= cost11 && purchased11 == false)
    {
      click.gold -= cost11;
      purchased11 = true;
      button11.SetActive(false);
    }
  }
//Limo, Bakery, Mine, Factory, AKW
  public void PurchasedUpgrade12()
  {
    // This purchase doubles the top tier of Item2, Item3, Item6 and Item8, each of which
    // multiplies by 2 when purchased12 is set.
    if (click.gold >= cost12 && purchased12 == false)
    {
      click.gold -= cost12;
      purchased12 = true;
      button12.SetActive(false);
    }
  }
//Limo
  public void PurchasedUpgrade13()
  {
    if (click.gold >= cost13 && purchased13 == false)
    {
      click.gold -= cost13;
      purchased13 = true;
      button13.SetActive(false);
    }
  }
//Bakery
  public void PurchasedUpgrade14()
  {
    if (click.gold >= cost14 && purchased14 == false)
    {
      click.gold -= cost14;
      purchased14 = true;
      button14.SetActive(false);
    }
  }
//Mine
  public void PurchasedUpgrade15()
  {
    if (click.gold >= cost15 && purchased15 == false)
    {
      click.gold -= cost15;
      purchased15 = true;
      button15.SetActive(false);
    }
  }
//Factory
  public void PurchasedUpgrade16()
  {
    if (click.gold >= cost16 && purchased16 == false)
    {
      click.gold -= cost16;
      purchased16 = true;
      button16.SetActive(false);
    }
  }
//AKW
  public void PurchasedUpgrade17()
  {
    if (click.gold >= cost17 && purchased17 == false)
    {
      click.gold -= cost17;
      purchased17 = true;
      button17.SetActive(false);
    }
  }
//Click
  public void PurchasedUpgrade18()
  {
    if (click.gold >= cost18 && purchased18 == false)
    {
      click.gold -= cost18;
      purchased18 = true;
      // The click object's Image gets pigSilver, and buying upgrade 19 later replaces it with
      // pigGold.
      click.GetComponent<Image>().sprite = pigSilver;
      button18.SetActive(false);
    }
  }
//Click 2
  public void PurchasedUpgrade19()
  {
    if (click.gold >= cost19 && purchased19 == false)
    {
      click.gold -= cost19;
      purchased19 = true;
      click.GetComponent<Image>().sprite = pigGold;
      button19.SetActive(false);
    }
  }
//Click 3
  public void PurchasedUpgrade20()
  {
    if (click.gold >= cost20 && purchased20 == false)
    {
      click.gold -= cost20;
      purchased20 = true;
      button20.SetActive(false);
    }
  }
//////////////////////Unlocks///////////////////////
  IEnumerator Einblendung()
  {
    // Shows the unlock message for 10 seconds. Every run shares the one einblendung object, so
    // when unlocks fire close together, the earliest run's timer hides the message for all of
    // them.
    einblendung.SetActive(true);
    yield return new WaitForSeconds(10f);
    einblendung.SetActive(false);
  }
///////////////////////Sound////////////////////////
  public void playSound()
  {
  }
}
