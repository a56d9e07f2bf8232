/*
 * Treasure box reward popup. The close button only removes the panel. The get button opens the red
 * packet panel, removes this one, then sends a treasure chest request for the current level; the
 * reply only reaches the log.
 */
using ValnoRio;
using UnityEngine;
using UnityEngine.UI;
public class BoxPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GetRewarded/BoxPanel";
    public BoxPanel() : base(new UIType(path)) { }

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

            Single<GameManager>.GetInstance().TreasureChest(GetTreasureAward, 0, 0, Single<GameManager>.GetInstance().CurrentLevel);
        });
    }

    /// <summary>
    /// Receives the treasure chest reply and writes its data to the log.
    /// </summary>
    void GetTreasureAward(TreasureAward treasureAward)
    {
        Debug.Log("GetTreasureAward-------------" + treasureAward.data.ToString());
    }
}
