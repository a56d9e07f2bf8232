/*
 * Holds only a close button and an ad button, assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGetRedPackCtrl : UIControl
{
    public UnityEngine.UI.Button closeBtn;
    public UnityEngine.UI.Button adBtn;
}
