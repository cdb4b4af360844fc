/*
 * Plays a timed switch of the game screen into a dark, static-covered state each time this
 * component is enabled. OnEnable starts UIChange, which hides the gameplay objects, recolors the
 * message panels, flips rauschObj through its noise sprites, then shows the black cover, countdown
 * and doc1 and finally raises uiChanged. UIChange also starts HostRausch, which keeps cycling the
 * host image in parallel with no end of its own. All timing uses WaitForSeconds, so it runs on
 * scaled game time, and every step depends on the inspector references being assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndUIChange : MonoBehaviour
{
    /// <summary>
    /// Set to true about 4.65 s after the component is enabled (0.5 + 2.15 + 1 + 1 s of waits in
    /// UIChange). Nothing in this class reads it or sets it back to false.
    /// </summary>
    public bool uiChanged;
    /// <summary>
    /// Set to true on every enable and never cleared here, so once set it stays true while other
    /// code watches it.
    /// </summary>
    public bool changeMusic;
    /// <summary>
    /// Five frames of the noise overlay, swapped onto rauschObj's Image in an irregular order so
    /// the static does not look like a clean loop.
    /// </summary>
    public Sprite rausch1;
    public Sprite rausch2;
    public Sprite rausch3;
    public Sprite rausch4;
    public Sprite rausch5;
    /// <summary>
    /// Four host frames that HostRausch cycles through on hostObj.
    /// </summary>
    public Sprite hostr1;
    public Sprite hostr2;
    public Sprite hostr3;
    public Sprite hostr4;

    public GameObject sidePanel;
    public GameObject messageObj;
    public Text messageTxt;
    public Color blackCol;
    public Color whiteCol;
    public GameObject hostObj;
    public GameObject black;
    public GameObject rauschObj;
    public GameObject countdown;
    public GameObject doc1;
    public GameObject invisiblePanel;
    public GameObject itemPanel;
    public GameObject background;
    public GameObject click;
    public GameObject stats;
    public GameObject shop;
    public GameObject escObj;
    public GameObject sun;
    public GameObject buildings;
    public GameObject buybuttons;
    public GameObject pigbg;
    public GameObject coin;
    public GameObject stats2;
    public GameObject event1;
    public GameObject silverFluff;

    /// <summary>
    /// Uses OnEnable rather than Start, so disabling and re-enabling the object replays the whole
    /// sequence. Disabling the object also stops both coroutines partway through.
    /// </summary>
    private void OnEnable()
    {
        // StartCoroutine runs UIChange up to its first yield immediately, so the 13 gameplay
        // objects are already hidden before changeMusic is set and event1 is turned off.
        StartCoroutine(UIChange());
        changeMusic = true;
        // Hides the first tutorial event object so its text does not keep running over the new
        // screen.
        event1.SetActive(false);
    }

    /// <summary>
    /// A public coroutine. Calling it directly without StartCoroutine only builds the iterator and
    /// does nothing.
    /// </summary>
    public IEnumerator UIChange() //local ui change - message panel
    {
        buildings.SetActive(false);
        buybuttons.SetActive(false);
        invisiblePanel.SetActive(false);
        itemPanel.SetActive(false);
        click.SetActive(false);
        pigbg.SetActive(false);
        coin.SetActive(false);
        escObj.SetActive(false);
        sun.SetActive(false);
        stats.SetActive(false);
        stats2.SetActive(false);
        silverFluff.SetActive(false);
        shop.SetActive(false);
        // A half-second pause with the gameplay UI already hidden, before the static appears.
        yield return new WaitForSeconds(0.5f);

        rauschObj.SetActive(true);
        // Starts the endless host animation from here so it runs alongside the rest of this
        // sequence. It keeps running after rauschObj is hidden later.
        StartCoroutine(HostRausch());
        sidePanel.GetComponent<Image>().color = blackCol;
        sidePanel.GetComponent<Outline>().effectColor = whiteCol;
        messageObj.GetComponent<Image>().color = blackCol;
        messageObj.GetComponent<Outline>().effectColor = whiteCol;
        // The message panel's outline is turned on explicitly. The side panel's outline is only
        // recolored and keeps whatever enabled state it already had.
        messageObj.GetComponent<Outline>().enabled = true;
        messageTxt.color = whiteCol;
        messageTxt.GetComponent<Outline>().effectColor = blackCol;
        

        // From here 42 sprite swaps follow, each preceded by a 0.05 s wait, plus a final 0.05 s
        // wait: 43 × 0.05 = 2.15 s of static before the overlay is hidden.
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;


        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;
        yield return new WaitForSeconds(0.05f);
        // The static is replaced by the black cover in the same frame, so no gameplay UI shows
        // between the two.
        rauschObj.SetActive(false);
        black.SetActive(true);
        yield return new WaitForSeconds(1f);
        // countdown and doc1 are shown together, 1 s after the black cover appears.
        countdown.SetActive(true);
        doc1.SetActive(true);
        yield return new WaitForSeconds(1f);
        // Raised only after countdown and doc1 have been visible for 1 s.
        uiChanged = true;
        // This last wait only delays the end of the coroutine. No state changes after it.
        yield return new WaitForSeconds(4.3f);
    }

    /// <summary>
    /// Cycles hostr1 to hostr4 at 0.05 s per frame, one 0.2 s cycle per loop. It never exits by
    /// itself and stops only when the object is disabled or the coroutine is stopped.
    /// </summary>
    IEnumerator HostRausch()
    {
        while (true)
        {
            hostObj.GetComponent<Image>().sprite = hostr1;
            yield return new WaitForSeconds(0.05f);
            hostObj.GetComponent<Image>().sprite = hostr2;
            yield return new WaitForSeconds(0.05f);
            hostObj.GetComponent<Image>().sprite = hostr3;
            yield return new WaitForSeconds(0.05f);
            hostObj.GetComponent<Image>().sprite = hostr4;
            yield return new WaitForSeconds(0.05f);
        }
    }
}
