/*
 * Shows the reward amount and closes itself after CloseTime seconds through TimeTool, with no
 * button involved.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class RedBagManiPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GetRewarded/RedBagManiPanel";
    private TextMeshProUGUI Count_text;
    /// <summary>
    /// Delay in seconds before QuitThePanel runs; read once in OnEnter.
    /// </summary>
    float CloseTime = 3f; 
    public RedBagManiPanel() : base(new UIType(path)) { }


    public override void OnEnter()
    {
        base.OnEnter();
        Count_text = this.UITool.GetOrAddComponentInChildren<TextMeshProUGUI>("Count_text");
        Single<TimeTool>.GetInstance().TimeOutCallFun(CloseTime, QuitThePanel);
    }
    private void QuitThePanel ()
    {
        // In MoneyRain closing also returns to MainPanel and removes RedPacketGamePanel, ending
        // the rain round; in any other state but Normal the panel stays up.
        switch (Single<GameManager>.GetInstance().gameState)
        {

            
            case GameState.Normal:
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            case GameState.MoneyRain:
                Single<PanelMgr>.GetInstance().ShowPanel(Single<PanelMgr>.GetInstance().GetPanel("MainPanel"));
                Single<PanelMgr>.GetInstance().RemovePanel(Single<PanelMgr>.GetInstance().GetPanel("RedPacketGamePanel"));
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;

            default:
                break;

        }
    }
    /// <summary>
    /// Count_text is set in OnEnter, so this works only after the panel has been entered; the
    /// default shows "+360".
    /// </summary>
    public void ChangeCout(int _count = 360) {
        Count_text.text ="+"+ _count.ToString();
    }
}
