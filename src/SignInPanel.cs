/*
 * Sign-in reward panel: on enter it marks past days as done and highlights the next reward, and
 * its Get button shows RedBagManiPanel before removing this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class SignInPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/SignInPanel";
    private Transform RewardList;
    public SignInPanel() : base(new UIType(path)) {}
    public override void OnEnter()
    {
        base.OnEnter();
        GetAllComponent();
        RefreshSignInPanel();
    
        this.UITool.GetOrAddComponentInChildren<Button>("Close_button").onClick.AddListener
            (() => { Single<PanelMgr>.GetInstance().RemovePanel(thisPanel); });
        this.UITool.GetOrAddComponentInChildren<Button>("Get_button").onClick.AddListener(
            () => { Single<PanelMgr>.GetInstance().ShowPanel(new RedBagManiPanel()); Single<PanelMgr>.GetInstance().RemovePanel(thisPanel); }
            );
    }
    private void GetAllComponent() {
        RewardList = this.UITool.GetOrAddComponentInChildren<Transform>("RewardList");
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    /// <param name="_day"></param>
    void RefreshSignInPanel(int _day = 7)
    {
        // The first _day - 1 rows get their check mark and glow turned on, and count ends at _day
        // - 1. With the default 7, rows 0 to 5 are marked and row 6 turns green, so RewardList
        // needs at least _day children.
        int count =0 ;
        for (int i = 0; i < _day-1; i++)
        {
            
            RewardList.GetChild(i).GetChild(2).GetChild(0).gameObject.SetActive(true);//设置对号键为激活状态
           RewardList.GetChild(i).GetChild(2) .GetChild(1).gameObject.SetActive(true);//发光物也设置为激活
            count++;
        }
        RewardList.GetChild(count).GetChild(1).GetChild(0).GetComponent<Image>().color=Color.green;//奖励高亮
       

    }
}
