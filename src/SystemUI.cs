/*
 * Drives a desktop-style UI: after a timed reveal, the navigation buttons switch which content
 * panel is shown and mark the chosen button gray. Settings toggles control access to the messages
 * panel and show or hide the hidden files. Opening the hidden file asks for a password first, then
 * shows the puzzle. Update polls seven puzzle slots and, once none reports emptySquare, runs a
 * one-time win sequence that reveals a further message. The messageAccess, hiddenFiles,
 * happyPasword and puzzleWin flags are read by several handlers, so change them through their
 * methods to keep buttons, text and panels in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SystemUI : MonoBehaviour
{
    public GameObject navigation, content;
    public Button butPic, butDoc, butMsg, butSet;
    public GameObject conPic, conDoc, conMsg, conSet;
    public Color white, black;
    /// <summary>
    /// The default gray is white at alpha 150/255 (about 0.59) and marks the selected navigation
    /// button. A value set in the Inspector replaces this default.
    /// </summary>
    public Color gray = new Color(1f, 1f, 1f, 150f / 255f);

    // Messages
    public GameObject messagePasswordPanel;
    public bool messageAccess;
    public bool hiddenFiles;
    public Button hiddenFilesbut;
    public Text hiddenFilestxt;
    public Button msgAccessBut;
    public Text msgAccessTxt;
    public GameObject message2button, message1, message2;
    public GameObject message3button;
    public GameObject newMessage;

    // HiddenFiles
    public GameObject happyFile;
    public bool happyPasword;
    public GameObject happyPuzzle;
    public GameObject happyPasswordObj;
    public GameObject Fluff1, Fluff2, Fluff3, Fluff4, Fluff5;
    public GameObject puzzleWin1, puzzleWin2, puzzleWin3, puzzleWin4, puzzleWin5, puzzleWin6, puzzleWin7;
    public bool puzzleWin;

    /// <summary>
    /// Set when message1 is first closed, so the new-message indicator comes on only once.
    /// </summary>
    private bool msg1bool;
    private void Start()
    {
        StartCoroutine(OnStart());
    }

    private void Update()
    {
        // Runs every frame. The puzzleWin check lets the win coroutine start only once; without
        // it, a finished board would start a new coroutine on every frame.
        if (!puzzleWin1.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin2.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin3.GetComponent<EmptyTrigger>().emptySquare &&
            !puzzleWin4.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin5.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin6.GetComponent<EmptyTrigger>().emptySquare &&
            !puzzleWin7.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin)
        {
            puzzleWin = true;
            StartCoroutine(this.PuzzleWin());
        }
    }

    public void Pictures()
    {
        conDoc.SetActive(false);
        conMsg.SetActive(false);
        conPic.SetActive(true);
        conSet.SetActive(false);
        messagePasswordPanel.SetActive(false);

        butPic.GetComponent<Image>().color = gray;

        butDoc.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;
    }

    public void Documents()
    {
        conDoc.SetActive(true);
        conMsg.SetActive(false);
        conPic.SetActive(false);
        conSet.SetActive(false);
        messagePasswordPanel.SetActive(false);

        butDoc.GetComponent<Image>().color = gray;

        butPic.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;
    }

    /// <summary>
    /// Without messageAccess, the password panel is shown instead of conMsg. That branch doesn't
    /// hide conMsg, so it keeps whatever state it had.
    /// </summary>
    public void Messages()
    {
        if (!messageAccess)
        {
            conDoc.SetActive(false);
            conPic.SetActive(false);
            conSet.SetActive(false);
            messagePasswordPanel.SetActive(true);
        }
        else if (messageAccess)
        {
            conDoc.SetActive(false);
            conSet.SetActive(false);
            conMsg.SetActive(true);
            conPic.SetActive(false);
        }

        // The Messages button turns gray even when only the password panel opened.
        butMsg.GetComponent<Image>().color = gray;

        butPic.GetComponent<Image>().color = white;
        butDoc.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;
    }
    public void Settings()
    {
        conDoc.SetActive(false);
        conMsg.SetActive(false);
        conPic.SetActive(false);
        conSet.SetActive(true);
        messagePasswordPanel.SetActive(false);

        butDoc.GetComponent<Image>().color = white;
        butPic.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = gray;
    }

    /// <summary>
    /// Flips messageAccess. When on, the button is white with black "On" text; when off, the colors
    /// are swapped and the text reads "Off".
    /// </summary>
    public void Nachrichtenempfang()
    {
        if (!messageAccess)
        {
            messageAccess = true;
            msgAccessBut.GetComponent<Image>().color = white;
            msgAccessTxt.color = black;
            msgAccessTxt.text = "On";
        }
        else if (messageAccess)
        {
            messageAccess = false;
            msgAccessBut.GetComponent<Image>().color = black;
            msgAccessTxt.color = white;
            msgAccessTxt.text = "Off";
        }
    }
    /// <summary>
    /// Shows or hides happyFile and the five Fluff objects together with the flag, so their
    /// visibility always follows hiddenFiles.
    /// </summary>
    public void HiddenFiles()
    {
        if (!hiddenFiles)
        {
            hiddenFiles = true;
            hiddenFilesbut.GetComponent<Image>().color = white;
            hiddenFilestxt.color = black;
            hiddenFilestxt.text = "On";

            happyFile.SetActive(true);
            Fluff1.SetActive(true);
            Fluff2.SetActive(true);
            Fluff3.SetActive(true);
            Fluff4.SetActive(true);
            Fluff5.SetActive(true);
        }
        else if (hiddenFiles)
        {
            hiddenFiles = false;
            hiddenFilesbut.GetComponent<Image>().color = black;
            hiddenFilestxt.color = white;
            hiddenFilestxt.text = "Off";

            happyFile.SetActive(false);
            Fluff1.SetActive(false);
            Fluff2.SetActive(false);
            Fluff3.SetActive(false);
            Fluff4.SetActive(false);
            Fluff5.SetActive(false);
        }
    }

    /// <summary>
    /// Closing message1 always unlocks the message2 button, but newMessage turns on only the first
    /// time.
    /// </summary>
    public void CloseMessage1()
    {
        message2button.SetActive(true);
        if (!msg1bool)
        {
            newMessage.SetActive(true);
            msg1bool = true;
        }
        message1.SetActive(false);
    }

    /// <summary>
    /// Before the password is accepted, a click opens the password prompt; afterwards it goes
    /// straight to the puzzle.
    /// </summary>
    public void ClickOnHappy()
    {
        if (!happyPasword)
        {
            happyPasswordObj.SetActive(true);
        }
        if (happyPasword)
        {
            happyPuzzle.SetActive(true);
        }
    }

    /// <summary>
    /// Only the listed literal strings match, and they differ only in letter case. Any other input,
    /// including an empty one, changes nothing and leaves the prompt open.
    /// </summary>
    public void RightInput(string input)
    {
        if (input == "uu77mm" || input == "UU77MM" || input == "uU77mm" || input == "Uu77mm" || input == "UU77Mm" || input == "UU77mM" || input == "UU77mm" || input == "uU77Mm" || input == "uu77MM" || input == "uU77mM" || input == "uU77MM" || input == "Uu77MM" || input == "Uu77Mm" || input == "Uu77mM" || input == "uu77Mm" || input == "uu77mM")

        {
            happyPasword = true;
            happyPuzzle.SetActive(true);
            happyPasswordObj.SetActive(false);
        }
    }

    /// <summary>
    /// Shows navigation after 2 seconds and content 0.5 seconds later, so content appears 2.5
    /// seconds after Start.
    /// </summary>
    IEnumerator OnStart()
    {
        yield return new WaitForSeconds(2f);
        navigation.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        content.SetActive(true);
    }

    /// <summary>
    /// Locks and hides the cursor for 2 seconds, so no clicks register during the pause, then
    /// restores it. Afterwards it unlocks message3, raises newMessage and hides the puzzle and
    /// happyFile. hiddenFiles stays true, so turning the toggle off and on again shows happyFile
    /// again.
    /// </summary>
    IEnumerator PuzzleWin()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        yield return new WaitForSeconds(2);
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        message3button.SetActive(true);
        newMessage.SetActive(true);
        happyPuzzle.SetActive(false);
        happyFile.SetActive(false);
    }
}
