/*
 * Plays a one-shot fireworks animation at start. Six objects switch on 0.15 seconds apart, and
 * each switches off three steps (0.45 seconds) after it appeared. The whole object then
 * deactivates itself after 1.2 seconds in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Firework : MonoBehaviour
{
    public GameObject fw1;
    public GameObject fw2;
    public GameObject fw3;
    public GameObject fw4;
    public GameObject fw5;
    public GameObject fw6;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Fireworks());
    }


    IEnumerator Fireworks()
    {
        fw1.SetActive(true);
        yield return new WaitForSeconds(0.15f); 
        fw2.SetActive(true);
        yield return new WaitForSeconds(0.15f);
        fw3.SetActive(true);
        yield return new WaitForSeconds(0.15f);
        fw4.SetActive(true);
        fw1.SetActive(false);
        yield return new WaitForSeconds(0.15f);
        fw5.SetActive(true);
        fw2.SetActive(false);
        yield return new WaitForSeconds(0.15f);
        fw6.SetActive(true);
        fw3.SetActive(false);
        yield return new WaitForSeconds(0.15f);
        fw4.SetActive(false);
        yield return new WaitForSeconds(0.15f);
        fw5.SetActive(false);
        yield return new WaitForSeconds(0.15f);
        fw6.SetActive(false);
        // Start runs only once per component, so enabling this object again later does not replay
        // the animation.
        gameObject.SetActive(false); 

    }


}
