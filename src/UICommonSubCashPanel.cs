/*
 * Shows the amount for the cash sub panel as "+count". Its close button removes the whole
 * UICommonCashADPanel, and not only this sub panel.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class UICommonSubCashCtrl : UISubControl
{

    public Button closebtn;
    public TextMeshProUGUI content;
}

public class UICommonSubCashPanel : SubPanel
{

    public UICommonSubCashCtrl mCtrl;

    private int moneyCount; // 用于储存生成红包数量


    public UICommonSubCashPanel(UISubControl subControl) : base(subControl)
    {


    }

    public override void OnEnter()
    {
      
        mCtrl = ctrl as UICommonSubCashCtrl;
        mCtrl.closebtn.onClick.AddListener(PopRedPack);
    }

    /// <summary>
    /// Needs mCtrl, which OnEnter sets; for example count 50 shows "+50".
    /// </summary>
    public  void GetData(int count) {


        moneyCount = count;
        mCtrl.content.text = "+" + count.ToString();
    }




    private void PopRedPack()
    {
        Debug.Log("播放红包动画");
        Single<PanelMgr>.Instance.RemovePanel<UICommonCashADPanel>();
    }
}
