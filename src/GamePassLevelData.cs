/*
 * Plain fields describing one level entry: id, type string, item level and description.
 */
using UnityEngine;

public class GamePassLevelData
{
    public int LevelID;
    public string Type;
    public int ItemLevel;
    public string Desc;
}
