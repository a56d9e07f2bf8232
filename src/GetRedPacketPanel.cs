/*
 * Shows the end-of-round red packet pop-up and, on either button, picks the next panel from the
 * current game state before removing itself. The Board image is animated in by PopUpWindows on
 * enter. In the idiom game both buttons report to GameManager.GeneralVideoAward, tagged "error"
 * for close and "video" for open, and then show idiomGameGetRedPacketPanel. In the money rain
 * state, closing returns to MainPanel and also removes RedPacketGamePanel, while opening goes on
 * to MoneyPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using DG.Tweening;

public class GetRedPacketPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GetRewarded/GetRedPacketPanel";



    public GetRedPacketPanel() : base(new UIType(path)) { }
    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("Close_button").onClick.AddListener(ShowGetRedBagPanelClose);
        this.UITool.GetOrAddComponentInChildren<Button>("Open_button").onClick.AddListener(ShowGetRedBagPanelOpen);
        Image popUp = this.UITool.GetOrAddComponentInChildren<Image>("Board");
        PopUpWindows.PopUp(popUp);
    }
    //关闭弹窗
    private void ShowGetRedBagPanelClose() {
        // Any state without a case leaves the pop-up open, since nothing is removed.
        switch (Single<GameManager>.GetInstance().gameState)
        {
            case GameState.IdiomGame:
                Single<GameManager>.GetInstance().GeneralVideoAward(GeneralViedoAward,"error","0");
                Single<PanelMgr>.GetInstance().ShowPanel(new idiomGameGetRedPacketPanel());
               
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            case GameState.Normal:
                
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            case GameState.MoneyRain:
                // MainPanel and RedPacketGamePanel are looked up by name in PanelMgr; the main
                // panel is shown again and the game panel dropped before this pop-up goes, so the
                // player lands back on the main screen.
                Single<PanelMgr>.GetInstance().ShowPanel(Single<PanelMgr>.GetInstance().GetPanel("MainPanel"));
                Single<PanelMgr>.GetInstance().RemovePanel(Single<PanelMgr>.GetInstance().GetPanel("RedPacketGamePanel"));
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            default:
                break;

        }
    }
    //看视频获取奖励点即红包界面
    private void ShowGetRedBagPanelOpen() {
        switch (Single<GameManager>.GetInstance().gameState)
        {
            case GameState.IdiomGame:
                Debug.Log("c这里是红包面板");
                Single<GameManager>.GetInstance().GeneralVideoAward(GeneralViedoAward,"video","0");
                Single<PanelMgr>.GetInstance().ShowPanel(new idiomGameGetRedPacketPanel());
              
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            case GameState.Normal:
                // In Normal and MoneyRain the open button leads to MoneyPanel, whose own button
                // continues to RedBagManiPanel.
                Single<PanelMgr>.GetInstance().ShowPanel(new MoneyPanel());
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            case GameState.MoneyRain:
                Single<PanelMgr>.GetInstance().ShowPanel(new MoneyPanel());
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            default:
                break;

        }
    }
    private void GeneralViedoAward(VideoAward videoAward) 
    { 
    
    
    }
}
