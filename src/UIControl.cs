using UnityEngine;
using  UnityEngine.UI;

/// <summary>
/// UI预设体的控制基类 用于引用上预设体上的组件 
/// 面板脚本 引用组件时 不要 GetComponent 去获取
/// </summary>
public class UIControl : MonoBehaviour
{
    /// <summary>
    /// Decides which canvas UIMgr puts the prefab under.
    /// </summary>
    public EUIType uiType;
}
