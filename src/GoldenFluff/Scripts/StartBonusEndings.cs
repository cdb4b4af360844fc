/*
 * When enabled, reads two saved ending flags and shows each ending's object only if its flag
 * equals 1; a key that was never saved reads as 0, which hides the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartBonusEndings : MonoBehaviour
{

    private float rainbow, hat;
    public GameObject rainbowObj, hatObj;

    private void OnEnable()
    {
        rainbow = PlayerPrefs.GetInt("RainbowEnd");
        Debug.Log(rainbow);
        hat = PlayerPrefs.GetInt("HatEnd");
        Debug.Log(hat);

        if (rainbow == 1)
        {
            rainbowObj.SetActive(true);
        }
        else
        {
            rainbowObj.SetActive(false);
        }

        if (hat == 1)
        {
            hatObj.SetActive(true);
        }
        else
        {
            hatObj.SetActive(false);
        }
    }

}
