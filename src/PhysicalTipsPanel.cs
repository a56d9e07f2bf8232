/*
 * Simple tip pop-up: the Board image is animated in on enter, and the Close button removes the
 * panel through PanelMgr with nothing shown in its place.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhysicalTipsPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/PhysicalTipsPanel";

    public PhysicalTipsPanel() : base(new UIType(path)) { }

    
    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("Close_button").onClick.AddListener(
            () => { Single<PanelMgr>.GetInstance().RemovePanel(thisPanel); });
        Image popUp = this.UITool.GetOrAddComponentInChildren<Image>("Board");
        PopUpWindows.PopUp(popUp);

    }

    
}
