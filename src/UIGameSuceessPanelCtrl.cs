/*
 * Holds next and back buttons, two stage texts, an explain button, a word-grid prefab, and the
 * scroll view and content transforms it uses.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UIGameSuceessPanelCtrl : UIControl
{
    public Button btnNext;//下一关
    public Button btnBack;//返回

    public Transform pos;
    public TextMeshProUGUI txtMidStage;
    public TextMeshProUGUI txtEndStage;
    public Button IdiomExplain_button;
    public IdiomsGridUI WordsPrefab;
    public Transform ScrollView;

    public Transform UIContent;
}
