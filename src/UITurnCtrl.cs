/*
 * Prefab references for the red-packet panel; UITurntableRedbag casts its control to this and
 * wires each button.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ValnoRio;
using TMPro;

public class UITurnCtrl : UIControl
{

    public GameObject gopre;

    public Button textKnow;
    public TextMeshProUGUI textTime;
    public TextMeshProUGUI redCount;
    public Button closeBtn;
    public Button closeBtn2;
    public Button closeBtn2Know;
    public Button ADBTn;
}
