/*
 * Holds the settings panel's buttons and labels as public fields set on the Unity object;
 * SettingPanel casts its ctrl to this type and wires them up.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UISettingPanelCtrl : UIControl
{
    //关闭界面按钮
    public Button Close_button;
    //玩法
    public Button GamePlay_button;
    /// <summary>
    /// 复制编号按钮
    /// </summary>
    public Button saveBtn;

    //语音开关
    public Button Voice_button;
    //注销按钮
    public Button Logout_button;
    //反馈
    public Button Feedback_button;
    //隐私政策
    public Button Privacypolicy_button;
    //用户协议
    public Button Useragreement_button;
    public TextMeshProUGUI tmpUid;
    public TextMeshProUGUI tmpVersion;
}
