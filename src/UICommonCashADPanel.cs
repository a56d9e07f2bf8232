/*
 * Opens the cash ad popup from its prefab and wires its buttons. Close removes the panel and
 * broadcasts OnCommonCashPanelOver. The ad button depends on the state: in the default state it
 * only removes the panel. After SetState it hides the background and opens a sub panel that shows
 * a fixed amount.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UICommonCashADCtrl : UIControl
{

    public Button closebtn;
    public Button adBtn;

    public UICommonSubCashCtrl subPanel;
   public  GameObject bgObj;
    public Image pop;
    public TextMeshProUGUI content;


}

public class UICommonCashADPanel : BasePanel
{
    public UICommonCashADPanel() : base(new UIType("Prefabs/UI/Common/UICommonCashADPanel"))
    {


    }

    /// <summary>
    /// Starts as dirct, the first enum member, until SetState switches it to mild.
    /// </summary>
    private UICommonCashADPanelState curState; // 默认值

    public UICommonCashADCtrl mCtrl;


    private enum UICommonCashADPanelState
    {
        dirct, mild
    };

    public override void OnEnter()
    {

        mCtrl = ctrl as UICommonCashADCtrl;
        mCtrl.adBtn.onClick.AddListener(WatchAD);
        mCtrl.closebtn.onClick.AddListener(() => {
            Single<PanelMgr>.Instance.RemovePanel(thisPanel);
            EventManager.OnCommonCashPanelOver.BroadcastMessage();
        });
    }

    void WatchAD()
    {
          
        if (curState == UICommonCashADPanelState.dirct)
        {
            Debug.Log("看广告");
            Single<PanelMgr>.Instance.RemovePanel(thisPanel);
           
        }else
        {
            Debug.Log("看广告");
            ShowUISubPanel(1321564);
        }


    }


    public void SetState()
    {

        curState = UICommonCashADPanelState.mild;


    }

    private void ShowUISubPanel(int count)
    {
        // The sub panel is cloned from the template under the ctrl and centred, with the
        // background hidden behind it.
        UICommonSubCashCtrl mShowUISubPanel = GameObject.Instantiate(mCtrl.subPanel, mCtrl.transform);
        mCtrl.bgObj.SetActive(false);
        mShowUISubPanel.SetActiveEx(true);
        mShowUISubPanel.transform.localPosition = Vector3.zero;
        UICommonSubCashPanel mShowUISub = this.CreateSubPanel<UICommonSubCashPanel>(mShowUISubPanel);
        mShowUISub.GetData(count);
    }
}
