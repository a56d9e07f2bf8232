/*
 * Tutorial page opened from UItutorialPanel's base button; clicking the UITuroCtrl_ser close
 * button removes it through PanelMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class UITutorial_ser : BasePanel
{
    public UITuroCtrl_ser mCtrl;

    public UITutorial_ser() : base(new UIType("Prefabs/UI/UITurorial/UITurorial_Servant")) { }

    public override void OnEnter()
    {
        base.OnEnter();
        mCtrl = ctrl as UITuroCtrl_ser;
        mCtrl.closeBtn.onClick.AddListener(()=>
        {
            Single<PanelMgr>.Instance.RemovePanel(thisPanel);
        });
    }
}
