/*
 * Reward pop-up whose Close and Get buttons both lead to RedBagManiPanel; they differ only in
 * order, Close removing this panel before showing the next and Get showing it first. The Board
 * image animates in on enter.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestRedPacketPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GetRewarded/RestRedPacketPanel";

    public RestRedPacketPanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("Close_button").onClick.AddListener(() => { Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
            Single<PanelMgr>.GetInstance().ShowPanel(new RedBagManiPanel());
        });
        this.UITool.GetOrAddComponentInChildren<Button>("Get_button").onClick.AddListener(() => { Single<PanelMgr>.GetInstance().ShowPanel(new RedBagManiPanel()); Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
        });
        Image popUp = this.UITool.GetOrAddComponentInChildren<Image>("Board");
        PopUpWindows.PopUp(popUp);
    }
}
