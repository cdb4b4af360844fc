/*
 * Updates this button's sprite every frame to show whether the main shop window is open, and on
 * click opens either the main or the alternate window, depending on activateAlt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shopbuttonscript : MonoBehaviour
{
    public Sprite shop1, shop2;
    public GameObject shopWindow;
    public GameObject altShopWindow;
    public bool activateAlt;

    private void Update()
    {
        // Only shopWindow is checked, so opening altShopWindow leaves the shop1 sprite showing.
        if(shopWindow.activeSelf)
        {
            this.gameObject.GetComponent<Image>().sprite = shop2;
        }
        if(!shopWindow.activeSelf)
        {
            this.gameObject.GetComponent<Image>().sprite = shop1;
        }
    }

    public void OpenWindow()
    {
        if (!activateAlt)
            shopWindow.SetActive(true);
        if (activateAlt)
            altShopWindow.SetActive(true);
    }
}
