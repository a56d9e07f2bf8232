/*
 * Buttons of the tutorial menu that UItutorialPanel wires in OnEnter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class UITutoPanelCtrl : UIControl
{
    public Button baseTuro;
    public Button superTuro;
    public Button closeBtn;
}
