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

}
