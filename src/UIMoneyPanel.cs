/*
 * Money display whose text is set to GameManager's gold ingot amount on entry. Its withdraw button
 * opens the deposit panel.
 */
using ValnoRio;
using TMPro;
using UnityEngine.UI;

public class UIMoneyPanel : BasePanel
{
    public UIMoneyCtrl m_Ctrl;
    public TextMeshProUGUI Money_TMP;

    public UIMoneyPanel() : base(new UIType ("Prefabs/UI/UIPrefab/MoneyUI")) { }

    public override void OnEnter()
    {
        base.OnEnter();
        m_Ctrl = ctrl as UIMoneyCtrl;
       
        ChangeMoney_TMP();
        m_Ctrl.btnWithdraw.onClick.AddListener(() =>
        {
            //提现面板
            Single<PanelMgr>.Instance.ShowPanel<DepositPanel>();
        });
    }

   

    void ChangeMoney_TMP()
    {
        // Only OnEnter calls this, so later changes to gold_ingot are not shown while the panel
        // stays open.
        m_Ctrl.tmpContent.text = Single<GameManager>.GetInstance().gold_ingot.ToString();
    }
}
