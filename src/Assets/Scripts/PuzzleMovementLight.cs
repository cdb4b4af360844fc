/*
 * Moves one sliding-puzzle piece between fixed local positions on a grid three columns wide and
 * two rows high. x 1, 2 and 3 sit at local x -220, 0 and 220; y 1 and 2 sit at local y 110 and
 * -110. Each Move method steps at most one cell, only when the EmptyTrigger panels it checks
 * report emptySquare, and changes only the axis it moves along. Horizontal steps need two panels
 * empty; vertical steps need one.
 */
using UnityEngine;

public class PuzzleMovementLight : MonoBehaviour
{
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public GameObject panel4;
    public GameObject panel5;
    public GameObject panel6;

    /// <summary>
    /// These are never read from the transform. x=2, y=1 must match a starting local position of 0,
    /// 110.
    /// </summary>
    public int x = 2;
    public int y = 1;

    public void MoveUp()
    {
        if (y == 2)
        {
            if (panel1.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueX = transform.localPosition.x;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(valueX, 110f, valueZ);
                y = 1;
            }
        }
    }

    public void MoveDown()
    {
        if (y == 1)
        {
            if (panel4.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueX = transform.localPosition.x;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(valueX, -110f, valueZ);
                y = 2;
            }
        }
    }

    public void MoveLeft()
    {
        // The else if limits a call to one step: from x=3 the piece stops at 0 rather than going
        // on to -220. Steps from x=2 and from x=3 check the same panels, 5 and 6.
        if (x == 2)
        {
            if (panel5.GetComponent<EmptyTrigger>().emptySquare == true && panel6.GetComponent<EmptyTrigger>().emptySquare == true)
            {
            float valueY = transform.localPosition.y;
            float valueZ = transform.localPosition.z;
            transform.localPosition = new Vector3(-220f, valueY, valueZ);
            x = 1;
            }
        }
        else if (x == 3)
        {
            if (panel5.GetComponent<EmptyTrigger>().emptySquare == true && panel6.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueY = transform.localPosition.y;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(0f, valueY, valueZ);
                x = 2;
            }
        }
    }

    public void MoveRight()
    {
        if (x == 2)
        {
            // Moving right checks panels 2 and 3, whether it starts from x=1 or from x=2.
            if (panel2.GetComponent<EmptyTrigger>().emptySquare == true && panel3.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueY = transform.localPosition.y;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(220f, valueY, valueZ);
                x = 3;
            }
        }
        else if (x == 1)
        {
            if (panel2.GetComponent<EmptyTrigger>().emptySquare == true && panel3.GetComponent<EmptyTrigger>().emptySquare == true)
            {
                float valueY = transform.localPosition.y;
                float valueZ = transform.localPosition.z;
                transform.localPosition = new Vector3(0f, valueY, valueZ);
                x = 2;
            }
        }
    }
}
