/*
 * Tutorial page whose only behaviour is removing itself through PanelMgr when the UITuroCtrl_ser
 * close button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutoSuper_ser : BasePanel
{

    public UITuroCtrl_ser mCtrl;

    public UITutoSuper_ser() : base(new UIType("Prefabs/UI/UITurorial/UITurorialSuper_Servant")) { }

    public override void OnEnter()
    {
        base.OnEnter();
        mCtrl = ctrl as UITuroCtrl_ser;
        mCtrl.closeBtn.onClick.AddListener(() =>
        {
         Single<PanelMgr>.Instance.RemovePanel(thisPanel);
        });
    }
}
