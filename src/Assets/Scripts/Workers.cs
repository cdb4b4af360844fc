/*
 * Runs the worker pool. Hiring spends gold, adds free workers and raises the price exponentially
 * from the base cost, while a timer adds one free worker every 10 seconds. Two hiring upgrades
 * appear once enough workers have been bought, and when bought they raise how many workers each
 * hire gives. Update refreshes both labels every frame, and each hire also shows a random worker
 * picture.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class Workers : MonoBehaviour
{
    public Text freeWorkers;
    public Text workerCost;
    
    public Click click;

    public float freeWorkersCount;
    public float cost;
    public float baseCost;
    /// <summary>
    /// Total workers hired through BuyWorker, including the extra workers from upgrades; it sets
    /// both the price and the upgrade thresholds.
    /// </summary>
    public float boughtWorkers;

    //Sprite and pictures
    public Sprite worker1, worker2, worker3, worker4, worker5, worker6,
        worker7, worker8, worker9, worker10, worker11, worker12,
        worker13, worker14, worker15;
    public GameObject workerSprite;
    public int randomNumber;

    //Upgrades def. + sprites
    public GameObject shopButtonUpgrade, shopButtonUpgrade2;
    private bool boughtUpgrade, unlockUpgrade, boughtUpgrade2, unlockUpgrade2;
    public float upgradeCost;
    public float upgradeCost2;

    private void Start()
    {
        // The method is found by its name string, so renaming WorkersPerMinute stops the timer
        // without any compile error. The first call comes 10 s after Start, then one every 10 s.
        InvokeRepeating("WorkersPerMinute", 10f, 10f);        
        // Saves the Inspector value of cost as the base price before any hire changes cost.
        baseCost = cost;
    }

    void Update()
    {
        freeWorkers.text = "Free workers: " + freeWorkersCount.ToString();        
        workerCost.text = "Hire worker\nCost: " + cost.ToString();

        if(boughtWorkers >= 20 && !unlockUpgrade)
        {
            unlockUpgrade = true;
            shopButtonUpgrade.SetActive(true);
        }

        // The second upgrade also needs the first one bought; for example, at 45 hires without the
        // first upgrade, its button stays hidden until the first upgrade is bought.
        if(boughtWorkers >= 40 && !unlockUpgrade2 && boughtUpgrade)
        {
            unlockUpgrade2 = true;
            shopButtonUpgrade2.SetActive(true);
        }
    }

    private void WorkersPerMinute()
    {
        freeWorkersCount += 1f;
    }

    public void BuyWorker()
    {
        if(click.gold >= cost)
        {
            click.gold -= cost;
            // Upgrade 2 is checked first, so if both upgrades are owned, each hire gives 5
            // workers, not 2.
            if(boughtUpgrade2)
            {
                freeWorkersCount += 5;
                boughtWorkers += 5f;
            }
            else if(boughtUpgrade)
            {
                freeWorkersCount += 2f;
                boughtWorkers += 2f;
            }
            else
            {
                freeWorkersCount += 1f;
                boughtWorkers += 1f;
            }
            // Price is baseCost × 1.15^boughtWorkers, rounded; for example, baseCost 10 after 3
            // hires gives 10 × 1.521 = 15.2, shown as 15. Upgraded hires raise the exponent by 2
            // or 5 at once.
            cost = Mathf.Round(baseCost * Mathf.Pow(1.15f, boughtWorkers));

            // Integer Range leaves out 16, giving 1 to 15, one value per sprite field.
            randomNumber = Random.Range(1, 16);
            if (randomNumber == 1)
            {
                workerSprite.GetComponent<Image>().sprite = worker1;
            }
            if (randomNumber == 2)
            {
                workerSprite.GetComponent<Image>().sprite = worker2;
            }
            if (randomNumber == 3)
            {
                workerSprite.GetComponent<Image>().sprite = worker3;
            }
            if (randomNumber == 4)
            {
                workerSprite.GetComponent<Image>().sprite = worker4;
            }
            if (randomNumber == 5)
            {
                workerSprite.GetComponent<Image>().sprite = worker5;
            }
            if (randomNumber == 6)
            {
                workerSprite.GetComponent<Image>().sprite = worker6;
            }
            if (randomNumber == 7)
            {
                workerSprite.GetComponent<Image>().sprite = worker7;
            }
            if (randomNumber == 8)
            {
                workerSprite.GetComponent<Image>().sprite = worker8;
            }
            if (randomNumber == 9)
            {
                workerSprite.GetComponent<Image>().sprite = worker9;
            }
            if (randomNumber == 10)
            {
                workerSprite.GetComponent<Image>().sprite = worker10;
            }
            if (randomNumber == 11)
            {
                workerSprite.GetComponent<Image>().sprite = worker11;
            }
            if (randomNumber == 12)
            {
                workerSprite.GetComponent<Image>().sprite = worker12;
            }
            if (randomNumber == 13)
            {
                workerSprite.GetComponent<Image>().sprite = worker13;
            }
            if (randomNumber == 14)
            {
                workerSprite.GetComponent<Image>().sprite = worker14;
            }
            if (randomNumber == 15)
            {
                workerSprite.GetComponent<Image>().sprite = worker15;
            }

        }
    }

    public void buyWorkerUpgrade()
    {
        if(click.gold >= upgradeCost)
        {
            shopButtonUpgrade.SetActive(false);
            click.gold -= upgradeCost;
            boughtUpgrade = true;
        }
    }

    public void buyWorkerUpgrade2()
    {
        if (click.gold >= upgradeCost2)
        {
            shopButtonUpgrade2.SetActive(false);
            click.gold -= upgradeCost2;
            boughtUpgrade2 = true;
        }
    }
}
