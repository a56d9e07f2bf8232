/*
 * Holds the free level-up screen's references: its panel, level and energy labels, two portraits
 * with their captions, and close and ad buttons.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
#region UI

public class UIFreeUpLevelCtrl : UIControl
{
    //免费升级界面
    public GameObject freeUpPanel;

    //新的家丁等级
    public TextMeshProUGUI leveltexxt;

    //剩余能量
    public TextMeshProUGUI SpareEnergyText;
    //已拥有文本
    public TextMeshProUGUI left;
    //升级文本
    public TextMeshProUGUI right;
    //左头像
    public Image leftIma;
    //右头像
    public Image rightIma;

    public Button closebtn;
  
    public Button adBtn;
}
#endregion
