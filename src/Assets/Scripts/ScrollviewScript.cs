/*
 * Keeps a scroll view pinned to its bottom every frame, and provides a button handler that opens
 * the studio website in the system browser.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollviewScript : MonoBehaviour
{
    public ScrollRect scrollView;

   
    private void Update()
    {
        // 0 is the bottom of the vertical range, and because it is reset every frame, any
        // scrolling by the user is undone.
        scrollView.verticalNormalizedPosition = 0f;
    }

    public void Website()
    {
        Application.OpenURL("http://studio.example");
    }
}
