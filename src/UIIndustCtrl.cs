/*
 * Holds references for a parent transform and prefab, an upgrade panel with its image and two
 * labels, and two close buttons.
 */
using ValnoRio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIIndustCtrl : UIControl
{
    public Transform parent;
    public GameObject prefab;
    public GameObject upHousePanel;
    public Button closeHouseBtn;
    public Button closeBtn;
    public Image houseIma;
    public TextMeshProUGUI tet1;
    public TextMeshProUGUI tet2;
}
