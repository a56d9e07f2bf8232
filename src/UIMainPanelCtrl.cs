/*
 * References that MainPanel reads for its start, shake, money-tree, money, recruit, money-rain and
 * turntable buttons, and for its coin animation.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class UIMainPanelCtrl : UIControl
{
    public Image imgCharacter;

    public Transform pos;
    public UnityEngine.UI.Button btnStartGame;

    public UnityEngine.UI.Button Shake_Button;
    public UnityEngine.UI.Button MoneyTree_Button;
    /// <summary>
    /// MainPanel uses this as the coin template and as the world start point of every coin path.
    /// </summary>
    public Transform GoldCoinPrefab;
    public Slider GetMoney_Slider;
    public Button GetMoney_Button;
    public Button Recruit_Button;
    public Button MoneyRain_Button;//红包雨
    public Button GetPhone_Button;//转盘
}
