/*
 * Pop-up showing the money reward: the Board image animates in on enter, and the Get button hands
 * off to RedBagManiPanel before removing this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class MoneyPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GetRewarded/MoneyPanel";

    public MoneyPanel() : base(new UIType(path)) { }

    
    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("Get_button").onClick.AddListener(() => { ShowGetRedBagPanelClose(); });
        Image popUp =  this.UITool.GetOrAddComponentInChildren<Image>("Board");
        PopUpWindows.PopUp(popUp);

    }
    private void ShowGetRedBagPanelClose()  //关闭游戏主页面，进入弹窗
    {
        // Normal and MoneyRain act the same; in any other state, such as the idiom game, the
        // button does nothing and the pop-up stays open.
        switch (Single<GameManager>.GetInstance().gameState)
        {
            case GameState.Normal:
                Single<PanelMgr>.GetInstance().ShowPanel(new RedBagManiPanel());
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            case GameState.MoneyRain:
                Single<PanelMgr>.GetInstance().ShowPanel(new RedBagManiPanel());
                Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
                break;
            default:
                break;

        }
    }
}
