/*
 * Toggles panel on and off, with isActive tracking its state. HideIfClickedOutside instead hides
 * whichever panel is passed in, and only when isActive is true.
 */
using UnityEngine;

public class PanelShowHide : MonoBehaviour
{
  public GameObject parent;
  public GameObject panel;
  public bool isActive = false;

  public void HideIfClickedOutside(GameObject panel)
  {
    if (isActive == true)
    {
      panel.SetActive(false);
      isActive = false;
    }
  }

   public void HideIfClicked(GameObject parent)
   {
     if (isActive == false)
     {
       panel.SetActive(true);
       isActive = true;
     }
     else
     {
       panel.SetActive(false);
       isActive = false;
     }
   }
}
