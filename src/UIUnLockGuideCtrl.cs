/*
 * Holds the main panel, ad and close buttons, the reward-level, coin and red-bag texts, and an
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class UIUnLockGuideCtrl : UIControl
{
    public GameObject panel; // 主界面
    public Button AdBtn; //  广告按钮  
    public Button close; // 关闭按钮

    [Header("UI")]
    public TextMeshProUGUI tmpLv;// 奖励级别 
    public TextMeshProUGUI fenHong;// 金币描述
    public TextMeshProUGUI redBagReward;// 红包描述

    public Image image; //  图片
    //--------------------------------------------------
    
}
