/*
 * Holds the idiom game screen's red packet and return buttons and its red packet slider.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
#region UI
public class UIidiomGamePanelCtrl: UIControl
{
    //红包成功按钮
    public Button RedPacket_button;
    //返回按钮
    public Button Return_button;

    public Slider RedPacket_Slider;
}
#endregion
