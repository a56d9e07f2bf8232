/*
 * Settings tutorial page; its prefab must carry a UITuroCtrl_ser, whose close button removes the
 * panel through PanelMgr.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITuto_Set : BasePanel
{

    public UITuroCtrl_ser mCtrl;

    public UITuto_Set() : base(new UIType("Prefabs/UI/UITurorial/UITurorial_Setting")) { }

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
