/*
 * Game rules popup. Close removes it, the basic rules button opens the tutorial panel, and the
 * advanced rules button only shows a not-yet-open toast. The Board image pops in on entry.
 */
using ValnoRio;
using UnityEngine.UI;

public class GamePlayPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/Setting/GamePlayPanel";
    public GamePlayPanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("Close_button").onClick.AddListener(() =>
        {
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
        });
        // This popup stays open underneath the tutorial panel, since nothing removes it here.
        this.UITool.GetOrAddComponentInChildren<Button>("BaseGamePlay_button").onClick.AddListener(() =>
        {
            //新手教程
            Single<PanelMgr>.Instance.ShowPanel<UITuto_Set>();
        });
        this.UITool.GetOrAddComponentInChildren<Button>("RankUPGamePlay_button").onClick.AddListener(() =>
        {
            UITools.OpenUIFlapScreen("暂未开放，敬请期待");
        });
        Image image = this.UITool.GetOrAddComponentInChildren<Image>("Board");
        this.PopUpWindows.PopUp(image);
    }
}
