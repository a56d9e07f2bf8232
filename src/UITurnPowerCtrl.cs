/*
 * Prefab references that UITurntablePowerPanel reads after casting its control to this type.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ValnoRio;
using TMPro;

public class UITurnPowerCtrl : UIControl
{
    public TextMeshProUGUI textTime;

    public TextMeshProUGUI know;
    public Button closeBtn2;
    public Button closeBtn2Know;
}
