/*
 * Compares a submitted string with four stored spellings of the password, sets rightPassword or
 * wrongPassword for EventA and EventManager to poll, and hides the panel either way.
 */
using UnityEngine;


public class InputField : MonoBehaviour
{
    public GameObject inputPanel;
    public bool rightPassword;
    public bool wrongPassword;

    //Richtige Antworten 
    public string password1 = "22ee";

    //Andere mögliche Antworten
    public string password2 = "22EE";
    public string password3 = "22eE";
    public string password4 = "22Ee";

    /// <summary>
    /// Comparison is exact and case-sensitive. The two conditions are complements, so each call
    /// sets exactly one flag. Neither flag is ever cleared, so a later call can leave both true.
    /// The public strings can be overridden from the inspector.
    /// </summary>
    public void Input(string input)
    {
        if (input == password1 || input == password2 || input == password3 || input == password4)
        {
            rightPassword = true;
            Debug.Log("right password");
            inputPanel.SetActive(false);

        }

        if (input != password1 && input != password2 && input != password3 && input != password4)
        {
            wrongPassword = true;
            Debug.Log("wrong password");
            inputPanel.SetActive(false);
        }

    }

}
