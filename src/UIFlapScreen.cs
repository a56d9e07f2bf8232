/*
 * Wraps a flap-screen sub control: OnEnter caches its UIFlapScreenCtrl, UpdateScreen writes the
 * message text, and OnExit destroys the control's GameObject. UpdateScreen needs OnEnter to have
 * run first.
 */
using TMPro;
using UnityEngine;

public class UIFlapScreen : SubPanel
{
    public UIFlapScreenCtrl m_Ctrl;
    public UIFlapScreen(UISubControl subControl) : base(subControl)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_Ctrl = ctrl as UIFlapScreenCtrl;
    }
    public override void OnExit()
    {
        base.OnExit();
        Object.Destroy(m_Ctrl.gameObject);
    }
    
    public void UpdateScreen(string content)
    {
        m_Ctrl.tmpContent.text = content;
    }
}
