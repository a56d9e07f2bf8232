/*
 * Holds only an empty OnMouseDown and derives from no Unity type.
 */
using UnityEngine;

public class WordHide 
{


    void OnMouseDown()
    {
    }
}
