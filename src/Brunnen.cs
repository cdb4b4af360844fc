/*
 * Cycles the Image on this object through three sprites (brunnen1, brunnen2, brunnen3, then back
 * to brunnen1), changing every 0.3 seconds from a coroutine started in Start. Each ChangeSprite
 * method sets its sprite and leaves exactly one flag true. The loop reads those flags to choose
 * the next step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Brunnen : MonoBehaviour
{
  public Sprite brunnen1;
  public Sprite brunnen2;
  public Sprite brunnen3;

  private bool active1 = true;
  private bool active2 = false;
  private bool active3 = false;

  void Start()
  {
    StartCoroutine(AutoChangeSprite());
  }

  public void ChangeSprite()
  {
    gameObject.GetComponent<Image>().sprite = brunnen1;
    active2 = false;
    active1 = true;
    active3 = false;
  }

  public void ChangeSprite2()
  {
    gameObject.GetComponent<Image>().sprite = brunnen2;
    active1 = false;
    active2 = true;
    active3 = false;
  }

  public void ChangeSprite3()
  {
    gameObject.GetComponent<Image>().sprite = brunnen3;
    active1 = false;
    active2 = false;
    active3 = true;
  }

  IEnumerator AutoChangeSprite()
  {
    // One pass checks in the order 3, 1, 2, so a pass that starts from active1 shows sprite 2 and
    // then 3, and the next pass begins by going back to sprite 1.
    while(true)
    {
      if (active3 == true && active2 == false && active1 == false)
      {
        ChangeSprite();
        yield return new WaitForSeconds(0.3f);
      }
      if (active1 == true && active2 == false && active3 == false)
      {
        ChangeSprite2();
        yield return new WaitForSeconds(0.3f);
      }
      if (active2 == true && active1 == false && active3 == false)
      {
        ChangeSprite3();
        yield return new WaitForSeconds(0.3f);
      }
    }
  }
}
