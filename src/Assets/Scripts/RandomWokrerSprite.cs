/*
 * When it starts, gives the Image on this GameObject one of twelve worker sprites, picked at
 * random, so several copies of this object can show different pictures. firstWorker is set after
 * the pick and guards against a second pick.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomWokrerSprite : MonoBehaviour
{
    public Sprite worker1;
    public Sprite worker2;
    public Sprite worker3;
    public Sprite worker4;
    public Sprite worker5;
    public Sprite worker6;
    public Sprite worker7;
    public Sprite worker8;
    public Sprite worker9;
    public Sprite worker10;
    public Sprite worker11;
    public Sprite worker12;
    public Click click;
    public Workers workers;
    private bool firstWorker;
    private int randomNumber;

    private void Start()
    {
        if(!firstWorker)
        {
            // Integer Random.Range leaves out its upper bound, so this gives 1 to 12, one value
            // per sprite field; for example, 7 selects worker7. Adding a thirteenth sprite would
            // need the bound raised to 14.
            randomNumber = UnityEngine.Random.Range(1, 13);
            if (randomNumber == 1)
        {
            // Needs an Image component on this same GameObject; without one, GetComponent returns
            // null and setting the sprite throws.
            this.gameObject.GetComponent<Image>().sprite = worker1;
        }
        if (randomNumber == 2)
        {
            this.gameObject.GetComponent<Image>().sprite = worker2;
        }
        if (randomNumber == 3)
        {
            this.gameObject.GetComponent<Image>().sprite = worker3;
        }
        if (randomNumber == 4)
        {
            this.gameObject.GetComponent<Image>().sprite = worker4;
        }
        if (randomNumber == 5)
        {
            this.gameObject.GetComponent<Image>().sprite = worker5;
        }
        if (randomNumber == 6)
        {
            this.gameObject.GetComponent<Image>().sprite = worker6;
        }
        if (randomNumber == 7)
        {
            this.gameObject.GetComponent<Image>().sprite = worker7;
        }
        if (randomNumber == 8)
        {
            this.gameObject.GetComponent<Image>().sprite = worker8;
        }
        if (randomNumber == 9)
        {
            this.gameObject.GetComponent<Image>().sprite = worker9;
        }
        if (randomNumber == 10)
        {
            this.gameObject.GetComponent<Image>().sprite = worker10;
        }
        if (randomNumber == 11)
        {
            this.gameObject.GetComponent<Image>().sprite = worker11;
        }
        if (randomNumber == 12)
        {
            this.gameObject.GetComponent<Image>().sprite = worker12;
        }

            firstWorker = true;
        }
    }
}
