/*
 * Holds the offline earnings screen's buttons and refresh text, and passes Unity's pause messages
 * on to the handler stored in onApplicationPause.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIOfflineEarnCtrl : UIControl
{
    //红包结算界面
    public GameObject offlinePanel;

    public Button closebtn;

    public Button ADButton;
    public TextMeshProUGUI textRefresh;
    public Button adBtn;

    /// <summary>
    /// 面板不是MonoBehaviour 收不到切后台消息 由控制脚本转给面板
    /// </summary>
    public System.Action<bool> onApplicationPause;

    /// <summary>
    /// Unity passes true when the app pauses and false when it resumes; with no handler set,
    /// nothing happens.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        onApplicationPause?.Invoke(pause);
    }
}
