/*
 * Red-packet reward popup whose three close buttons remove it, while the know and ad buttons
 * reveal gopre with a reward line. closeBtn stays hidden while textTime counts down from 3 through
 * Scheduler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
public class UITurntableRedbag : BasePanel
{
    private UITurnCtrl mCtrl;
    public UITurntableRedbag(UIType uIType) : base(new UIType("Prefabs/UI/TrunTable/UITrunRedBag")) { }

    /// <summary>
    /// Parameterless constructor for PanelMgr.ShowPanel&lt;T&gt;; the UIType argument is ignored in
    /// favour of the fixed path.
    /// </summary>
    public UITurntableRedbag() : this(null) { }


    public override void OnEnter()
    {
        base.OnEnter();
        mCtrl = ctrl as UITurnCtrl;
        mCtrl.closeBtn.onClick.AddListener(PlayAni);
        mCtrl.closeBtn2.onClick.AddListener(PlayAni);
        mCtrl.closeBtn2Know.onClick.AddListener(PlayAni);
        mCtrl.textKnow.onClick.AddListener(() =>
        {
            GEtRed();
        });
        mCtrl.ADBTn.onClick.AddListener(() =>
        {
            Debug.Log("观看广告");
            GEtRed();
        });
        int remain = 3;
        mCtrl.closeBtn.gameObject.SetActive(false);
        Scheduler.Get(mCtrl, 3, 1f, () =>
        {
            mCtrl.textTime.text = remain.ToString();
            remain--;
        }).StartScheduler().SetComplate(() =>
        {
            // Clearing the text removes the last countdown number once the button appears.
            mCtrl.textTime.text = "";
            mCtrl.closeBtn.gameObject.SetActive(true);
        });
    }

    private void GEtRed()
    {
        mCtrl.gopre.SetActive(true);
        mCtrl.redCount.text = string.Format("恭喜获得{0}红包卷", 111);
    }

    private void PlayAni()
    {
        Debug.Log("播放红包动画");
        RemoveSelf();
    }
}
