/*
 * Prefab references for the turntable view; TurnTabPrecess.SetTextNum reads phoneNum and moneyNum
 * from it as starting counts.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class UITurnTableCtrl : UIControl
{

    public TextMeshProUGUI title; // 标题
    
    public TextMeshProUGUI LotteryTxt; // 倒计时

    public GameObject grid1; // 功能区域
    public GameObject grid2;
    public Button closeBtn;
    public Button rotateBtn;
    public GameObject rotateGo;
    public RotateGo contro;


    public int phoneNum;
    public int moneyNum;
}
