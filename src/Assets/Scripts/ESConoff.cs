/*
 * Toggles the escWindow panel on each Escape press, using isActive as the only record of whether
 * it is open, so the two must stay in step.
 */
using UnityEngine;

public class ESConoff : MonoBehaviour
{
    public static ESConoff esconoff;
    public GameObject escWindow;
    public bool isActive;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !isActive)
        {
            escWindow.SetActive(true);
            isActive = true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && isActive)
        {
            escWindow.SetActive(false);
            isActive = false;
        }
    }    
}
