using UnityEngine;
using UnityEngine.UI;
using TMPro;
/// <summary>
/// 游戏规则
/// </summary>
public class UIGamePlayPanelCtrl : UIControl
{

}
