/*
 * Polls four panels every frame. Once none of them reports emptySquare, it plays the win sequence:
 * after one second it shows winStateObj, and after another second it hides shopWindow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuzzleWin : MonoBehaviour
{
    public GameObject shopWindow;
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public GameObject panel4;
    public GameObject winStateObj;
    public bool winState = false;

    private void Update()
    {
        if (panel1.GetComponent<EmptyTrigger>().emptySquare == false && panel2.GetComponent<EmptyTrigger>().emptySquare == false && panel3.GetComponent<EmptyTrigger>().emptySquare == false && panel4.GetComponent<EmptyTrigger>().emptySquare == false && winState == false)
        {
            // winState is set before the coroutine starts, so later frames, where the condition
            // still holds, do not start it again.
            winState = true;
            StartCoroutine(AfterWinState());
        }
    }
    
    private IEnumerator AfterWinState()
    {
        yield return new WaitForSeconds(1f);
        winStateObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        shopWindow.SetActive(false);
    }
}
