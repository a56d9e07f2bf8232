/*
 * Holds the tip template, the start and end anchors and the vertical spacing between stacked tips.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UIRollTipMsgBoxCtrl : UIControl
{
    public UIFlapScreenCtrl flapScreenCtrl;

    public Transform origon;
    public Transform end;

    public float space;
}
