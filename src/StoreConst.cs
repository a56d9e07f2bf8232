/*
 * Defines one string constant, StorePlayName, equal to player.
 */
using UnityEngine;

public class StoreConst
{
    public const string StorePlayName = "player";
    public StoreConst()
    {

    }
}
