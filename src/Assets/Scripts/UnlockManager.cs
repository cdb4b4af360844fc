/*
 * Locks eight buildings behind buy buttons. Update shows each button the first time its condition
 * holds: gold for the first, a worker on the previous building for the second to fourth, and the
 * previous purchase for the fifth to eighth. Each PurchasedItem handler spends the gold, marks the
 * item bought, removes its button, hides the paired "in" object and shows the building object.
 * PlaySound is a separate handler that plays the unlock clip through the given mixer group.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class UnlockManager : MonoBehaviour
{
    //Objects
    public GameObject limo, bakery, mine, hospital, bank, factory, tower, akw, inlimo,
        inbakery, inmine, inhospital, inbank, infactory, intower, inakw, buybutton1, buybutton2,
        buybutton3, buybutton4, buybutton5, buybutton6, buybutton7, buybutton8;
    //Costs
    public float cost1 = 50;
    /// <summary>
    /// These are serialized public fields, so values saved in the scene replace these defaults.
    /// </summary>
    public float cost2 = 500;
    public float cost3 = 1200;
    public float cost4 = 8000;
    public float cost5 = 20000;
    public float cost6 = 100000;
    public float cost7 = 600000;
    public float cost8 = 1000000;
    // Unlock bools
    private bool unlock1, unlock2, unlock3, unlock4, unlock5, unlock6, unlock7, unlock8;
    // Purchase bools
    public bool purchased1, purchased2, purchased3, purchased4, purchased5, purchased6, purchased7, purchased8;

    /// <summary>
    /// Provides the gold balance that Update reads and the purchase handlers reduce.
    /// </summary>
    public Click click;

    public AudioClip unlockSound;

    public AudioMixerGroup mixer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //unlocking of buy buttons
        if(click.gold >= 1 && !unlock1)
        {
            // Setting the unlock flag makes each button appear only once, so a button already
            // destroyed by a purchase is never touched again.
            buybutton1.SetActive(true);
            unlock1 = true;
        }
        // limo needs an Item1 component. Its workersCount can be read even while limo is inactive,
        // because GetComponent also works on inactive objects.
        if(limo.GetComponent<Item1>().workersCount >= 1 && !unlock2)
        {
            buybutton2.SetActive(true);
            unlock2 = true;
        }
        if(bakery.GetComponent<Item2>().workersCount >= 1 && !unlock3)
        {
            buybutton3.SetActive(true);
            unlock3 = true;
        }
        if (mine.GetComponent<Item3>().workersCount >= 1 && !unlock4)
        {
            buybutton4.SetActive(true);
            unlock4 = true;
        }
        // From the fifth button on, the trigger is buying the previous item rather than staffing
        // it; for example, buybutton5 appears on the first Update after PurchasedItem4 succeeds.
        if (purchased4 && !unlock5)
        {
            buybutton5.SetActive(true);
            unlock5 = true;
        }
        if (purchased5 && !unlock6)
        {
            buybutton6.SetActive(true);
            unlock6 = true;
        }
        if (!unlock7 && purchased6)
        {
            buybutton7.SetActive(true);
            unlock7 = true;
        }
        if (!unlock8 && purchased7)
        {
            buybutton8.SetActive(true);
            unlock8 = true;
        }
        
    }

    public void PlaySound()
    {
        // Each call adds a new AudioSource and destroys it after the clip's length, so overlapping
        // unlocks each play fully on their own source.
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = unlockSound;
        audioSource.outputAudioMixerGroup = mixer;
        audioSource.Play();
        Destroy(audioSource, unlockSound.length);
    }

    public void PurchasedItem1()
    {
        // purchased1 prevents a second charge: with 120 gold and cost1 at 50, the first call
        // leaves 70 and a second call changes nothing.
        if (click.gold >= cost1 && purchased1 == false)
        {
            click.gold -= cost1;
            purchased1 = true;
            // Destroy takes effect only at the end of the frame, so the SetActive call on the next
            // line still reaches the button.
            Destroy(buybutton1);
            buybutton1.SetActive(false);
            inlimo.SetActive(false);
            limo.SetActive(true);
        }
    }
    public void PurchasedItem2()
    {
        if (click.gold >= cost2 && purchased2 == false)
        {
            click.gold -= cost2;
            purchased2 = true;
            Destroy(buybutton2);
            buybutton2.SetActive(false);
            inbakery.SetActive(false);
            bakery.SetActive(true);
        }
    }
    public void PurchasedItem3()
    {
        if (click.gold >= cost3 && purchased3 == false)
        {
            click.gold -= cost3;
            purchased3 = true;
            Destroy(buybutton3);
            buybutton3.SetActive(false);
            inmine.SetActive(false);
            mine.SetActive(true);
        }
    }
    public void PurchasedItem4()
    {
        if (click.gold >= cost4 && purchased4 == false)
        {
            click.gold -= cost4;
            purchased4 = true;
            Destroy(buybutton4);
            buybutton4.SetActive(false);
            inhospital.SetActive(false);
            hospital.SetActive(true);
        }
    }
    public void PurchasedItem5()
    {
        if (click.gold >= cost5 && purchased5 == false)
        {
            click.gold -= cost5;
            purchased5 = true;
            Destroy(buybutton5);
            buybutton5.SetActive(false);
            inbank.SetActive(false);
            bank.SetActive(true);
        }
    }
    public void PurchasedItem6()
    {
        if (click.gold >= cost6 && purchased6 == false)
        {
            click.gold -= cost6;
            purchased6 = true;
            Destroy(buybutton6);
            buybutton6.SetActive(false);
            infactory.SetActive(false);
            factory.SetActive(true);
        }
    }
    public void PurchasedItem7()
    {
        if (click.gold >= cost7 && purchased7 == false)
        {
            click.gold -= cost7;
            purchased7 = true;
            Destroy(buybutton7);
            buybutton7.SetActive(false);
            intower.SetActive(false);
            tower.SetActive(true);
        }
    }
    public void PurchasedItem8()
    {
        if (click.gold >= cost8 && purchased8 == false)
        {
            click.gold -= cost8;
            purchased8 = true;
            Destroy(buybutton8);
            buybutton8.SetActive(false);
            inakw.SetActive(false);
            akw.SetActive(true);
        }
    }
}
