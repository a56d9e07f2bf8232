/*
 * Stamina reward popup. On enter it hides closeBtn2, counts down from 3 in both texts through
 * Scheduler, then reveals the button; either close button removes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class UITurntablePowerPanel : BasePanel
{
    private UITurnPowerCtrl mCtrl;
    public UITurntablePowerPanel(UIType uIType) : base(new UIType("Prefabs/UI/TrunTable/UITurnPower")) { }

    /// <summary>
    /// PanelMgr.ShowPanel&lt;T&gt; needs this parameterless constructor; the argument is unused
    /// because the base call fixes the path.
    /// </summary>
    public UITurntablePowerPanel() : this(null) { }


    public override void OnEnter()
    {
        base.OnEnter();
        mCtrl = ctrl as UITurnPowerCtrl;
        mCtrl.closeBtn2.onClick.AddListener(PlayAni);
        mCtrl.closeBtn2Know.onClick.AddListener(PlayAni);
        mCtrl.closeBtn2.gameObject.SetActive(false);
        int remain = 3;
        Scheduler.Get(mCtrl, 3, 1f, () =>
        {
            mCtrl.textTime.text = remain.ToString();
            mCtrl.know.text = "我知道了 " + remain.ToString();
            remain--;
        }).StartScheduler().SetComplate(() =>
        {
            mCtrl.closeBtn2.gameObject.SetActive(true);
            mCtrl.know.text = "我知道了";
            
        });
    }

    private void PlayAni()
    {
        Debug.Log("播放获得体力动画");
        RemoveSelf();
    }
}
