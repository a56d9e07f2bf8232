/*
 * Component holding a two-dimensional int grid that starts empty, zero by zero.
 */
using UnityEngine;

public class IdiomMap : MonoBehaviour
{
    public int[,] IdiomMapArray = new int[0, 0];

}
