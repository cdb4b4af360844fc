/*
 * Counts clicks on the sun, and from the fifth click on, flashes sun3 for half a second on every
 * click, because the count is never reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SunScript : MonoBehaviour
{

    public int clickCount;
    public GameObject sun3;

    public void SunOnClick()
    {
        clickCount++;
        if(clickCount >= 5)
        {
            StartCoroutine(SunMeh());
        }
    }

    IEnumerator SunMeh()
    {
        sun3.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        sun3.SetActive(false);
    }
}
