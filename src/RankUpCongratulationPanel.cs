/*
 * Congratulation pop-up after a rank-up. Its Board animates in on enter; Close simply removes it,
 * while Get first shows idiomGameGetRedPacketPanel and then removes this one, so the reward panel
 * is already up when the pop-up disappears.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class RankUpCongratulationPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/idiomGame/RankUpCongratulationPanel";

    public RankUpCongratulationPanel() : base(new UIType(path)) { }


    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("Close_button").onClick.AddListener(() =>
        {
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
        });
        this.UITool.GetOrAddComponentInChildren<Button>("Get_button").onClick.AddListener(() =>
        {
            Single<PanelMgr>.GetInstance().ShowPanel(new idiomGameGetRedPacketPanel());
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
        });
        Image popUp = this.UITool.GetOrAddComponentInChildren<Image>("Board");
        PopUpWindows.PopUp(popUp);
       
    }
}
