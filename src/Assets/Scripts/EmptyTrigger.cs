/*
 * Tracks whether a puzzle square is free: a trigger entering marks it taken, and one leaving frees
 * it.
 */
using UnityEngine;

public class EmptyTrigger : MonoBehaviour
{
    public bool emptySquare = true;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        emptySquare = false;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        emptySquare = true;
    }
}
