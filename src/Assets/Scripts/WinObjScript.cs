/*
 * Plays a fixed ending sequence once the object starts. It shows eis at 2 s, swaps both worker
 * sprites at 3 s, shows the text and stores RainbowEnd = 1 in PlayerPrefs at 5 s, and loads the
 * credits scene at 10 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WinObjScript : MonoBehaviour
{
    public GameObject worker1;
    public GameObject worker2;
    public GameObject text;
    public GameObject eis;
    public Sprite worker1happy;
    public Sprite worker2happy;

    void Start()
    {
        StartCoroutine(Ende());
    }

    private IEnumerator Ende()
    {
        yield return new WaitForSeconds(2f);
        eis.SetActive(true);
        yield return new WaitForSeconds(1f);
        worker1.GetComponent<Image>().sprite = worker1happy;
        worker2.GetComponent<Image>().sprite = worker2happy;
        yield return new WaitForSeconds(2f);
        text.SetActive(true);
        PlayerPrefs.SetInt("RainbowEnd", 1);
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("credits");
    }
}
