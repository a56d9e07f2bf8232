/*
 * Popup whose close and watch-ad buttons both just remove it. When it opens, its Board image is
 * animated in through PopUpWindows, as the other reward popups do.
 */
using UnityEngine.UI;

public class ExhaustionFreePanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GetRewarded/ExhaustionFreePanel";
    public ExhaustionFreePanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("Close_button").onClick.AddListener(() =>
        {
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
        });
        this.UITool.GetOrAddComponentInChildren<Button>("SeeAD_button").onClick.AddListener(() =>
        {
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
        });
        Image image = this.UITool.GetOrAddComponentInChildren<Image>("Board");
        this.PopUpWindows.PopUp(image);
    }
}
