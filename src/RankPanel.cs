/*
 * Opens the ranking panel; a button named RankPanel removes it when clicked. The two toggles are
 * only looked up and stored, with no listeners attached, so switching them runs none of this
 * class's code.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RankPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/RankPanel";

    private Toggle Leve_toggle;
    private Toggle Money_toggle;
    public RankPanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("RankPanel").onClick.AddListener(
                () => { Single<PanelMgr>.GetInstance().RemovePanel(thisPanel); }
            );
        Leve_toggle = this.UITool.GetOrAddComponentInChildren<Toggle>("Leve_toggle");
        Money_toggle = this.UITool. GetOrAddComponentInChildren<Toggle>("Money_toggle");
    }
}
