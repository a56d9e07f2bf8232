/*
 * Control with only a close button, used by three tutorial panels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UITuroCtrl_ser : UIControl
{
    public Button closeBtn;



}
