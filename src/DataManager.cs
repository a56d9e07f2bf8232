/*
 * The shared DataManager holds a LocalPlayerData, which is null until assigned; a LocalPlayerData
 * starts with openStage at 1.
 */
using UnityEngine;

public class LocalPlayerData
{
    public int openStage = 1;
}


public class DataManager : SingletonTemplate<DataManager>
{
    public const int max_power_live = 10;

    public LocalPlayerData localPlayer;

    public bool isCostPhysical = false;
}
