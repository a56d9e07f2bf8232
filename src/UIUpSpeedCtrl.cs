/*
 * Holds tip and remaining-view-count texts, open and close buttons, a panel and an ad button.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class UIUpSpeedCtrl : UIControl
{
    public TextMeshProUGUI tips; // 一条提示
    public TextMeshProUGUI remainCount; // 观看次数

    public UnityEngine.UI.Button openBTN;
    public UnityEngine.UI.Button closeBTN;
    [Header("Panel")]
    public GameObject panel;
    public Button adBtn;
}
