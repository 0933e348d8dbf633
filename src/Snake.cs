/*
 * Holds a snake's length, which ForceSetLength overwrites as given.
 */
using UnityEngine;

public class Snake : MonoBehaviour
{
    public int Length;

    public void ForceSetLength(int length)
    {
        Length = length;
    }
}
