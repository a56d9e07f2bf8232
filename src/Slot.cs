/*
 * Marks an object as a slot and stores its integer Position.
 */
using UnityEngine;

public class Slot : MonoBehaviour
{
    public int Position;
}
