/*
 * Moves one sliding-puzzle piece between fixed local positions on a grid two columns wide and
 * three rows high. x 1 and 2 sit at local x -109 and 109; y 1, 2 and 3 sit at local y -220, 0 and
 * 220. Each Move method steps at most one cell, only when the EmptyTrigger panels it checks report
 * emptySquare. Each move changes only the axis it moves along.
 */
using UnityEngine;

public class PuzzleMovementDark : MonoBehaviour
{
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public GameObject panel4;
    public GameObject panel5;
    public GameObject panel6;

    /// <summary>
    /// These are never read from the transform. x=2, y=1 must match a starting local position of
    /// 109, -220.
    /// </summary>
    public int x = 2;
    public int y = 1;

    public void MoveLeft()
    {
        if (x == 2)
        {
            if (panel6.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueY = transform.localPosition.y;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(-109f, valueY, valueZ);
                x = 1;
            }
        }
    }

    public void MoveRight()
    {
        if (x == 1)
        {
            if (panel3.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueY = transform.localPosition.y;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(109f, valueY, valueZ);
                x = 2;
            }
        }
    }

    public void MoveUp()
    {
        // The else if limits each call to one step: from y=1 the piece stops at 0 instead of going
        // on to 220 in the same call. Both upward steps check the same panels, 1 and 2.
        if (y == 1)
        {
            if (panel1.GetComponent<EmptyTrigger>().emptySquare == true && panel2.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueX = transform.localPosition.x;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(valueX, 0f, valueZ);
                y = 2;
            }
        }
        else if (y == 2)
        {
            if (panel1.GetComponent<EmptyTrigger>().emptySquare == true && panel2.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueX = transform.localPosition.x;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(valueX, 220f, valueZ);
                y = 3;
            }
        }
    }

    public void MoveDown()
    {
        if (y == 3)
        {
            // Moving down checks panels 4 and 5 from either row, just as moving up checks panels 1
            // and 2.
            if (panel4.GetComponent<EmptyTrigger>().emptySquare == true && panel5.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueX = transform.localPosition.x;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(valueX, 0f, valueZ);
                y = 2;
            }
        }
        else if (y == 2)
        {
            if (panel4.GetComponent<EmptyTrigger>().emptySquare == true && panel5.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueX = transform.localPosition.x;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(valueX, -220f, valueZ);
                y = 1;
            }
        }
    }
}
