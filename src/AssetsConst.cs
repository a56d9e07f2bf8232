/*
 * Holds the Resources root folder names and maps each asset type to its subfolder for building
 * prefab load paths.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetsConst
{
    public const string prefabRoot = "Prefabs";
    public const string spriteRoot = "";

    public static Dictionary<EAssetType, string> assetsPaths = new Dictionary<EAssetType, string>
    {
        { EAssetType.UI, "UI"},
        { EAssetType.Login, "UI/Login" },
    };
}
