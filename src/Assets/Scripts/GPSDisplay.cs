/*
 * Every frame, sums the per-item gps values of six items, multiplies the sum by ten and writes it
 * to a label, with the singular unit for results up to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPSDisplay : MonoBehaviour
{
    public Item1 item1;
    public Item2 item2;
    public Item3 item3;
    public Item4 item4;
    public Item6 item6;
    public Item8 item8;
    public Text gpsDisplay;
    public float gps;

    void Update()
    {
        gps = (item1.item1gps + item2.item2gps + item3.item3gps + item4.item4gps + item6.item6gps + item8.item8gps) * 10;
        // For example, a sum of 0.05 gives 0.5 and "Fluffcoin", while a sum of 0.2 gives 2 and
        // "Fluffcoins".
        if (gps <= 1)
        {
            gpsDisplay.text = "Fluffcoin / Sec: " + gps;
        }
        else
        {
            gpsDisplay.text = "Fluffcoins / Sec: " + gps;
        }
    }
}
