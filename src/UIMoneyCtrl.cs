/*
 * Holds the coin count and description texts, the withdraw button and a tips transform.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class UIMoneyCtrl : UIControl
{
    //金币数量
    public TextMeshProUGUI tmpNum;
    //金币描述
    public TextMeshProUGUI tmpContent;
    //提现按钮
    public Button btnWithdraw;

    public Transform goTips;
}
