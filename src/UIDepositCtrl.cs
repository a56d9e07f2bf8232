/*
 * Holds the deposit screen's references: an item template and content parent, two red-bag labels,
 * a task date label and a close button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
#region UI

public class UIDepositCtrl : UIControl
{
    public GameObject depItem;
    public Transform contentParent;
    public TextMeshProUGUI redBagRemain;
    
    public TextMeshProUGUI redBag2;
    public TextMeshProUGUI taskDate;
    public Button closeBtn;

}
#endregion
