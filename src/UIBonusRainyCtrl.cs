/*
 * Inspector references that BonusRainy reads: the drop prefab, the score and countdown texts,
 * spawn anchors, timer slider, start and close buttons, and the panels it hides.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
public class UIBonusRainyCtrl : UIControl
{
    public GameObject item;
    public TextMeshProUGUI text;
    public TextMeshProUGUI timetext;
    public Transform[] point;
    public Button startBtn;
    public Button closeBtn;
    public Slider slider;
    public GameObject GrabRedPacketPanel;
    public GameObject hidepanel;
}
