/*
 * Opens the deposit state popup from its prefab. Its button opens DepositPanel with no parameter;
 * OnExit only defers to the base panel.
 */
using UnityEngine;
using ValnoRio;
using UnityEngine.UI;
public class UIDepositStateCtrl : UIControl
{
    public Button btn;
}


public class UIDepositStatePanel : BasePanel
{
    private UIDepositStateCtrl mCtrl;
    public UIDepositStatePanel() : base(new UIType("Prefabs/UI/Deposit/DepositState"))
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mCtrl = ctrl as UIDepositStateCtrl;
        mCtrl.btn.onClick.AddListener(() =>{
            Single<PanelMgr>.GetInstance().ShowPanel<DepositPanel>(null);
        });
    }

   
    public override void OnExit()
    {
        base.OnExit();
    }
    
   


}
