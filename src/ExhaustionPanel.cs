/*
 * Out-of-stamina popup driven by an ExhaustionPanelParam type. Type 1 shows the video icon, and
 * only type 0 makes the get button request free stamina. The server's reply overwrites the local
 * lives count and the next refill time, then the popup removes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using ValnoRio;

public class ExhaustionPanelParam : PanelParameter
{
    /// <summary>
    /// 0 for the free-stamina request, 1 for the variant that shows the video icon, as the panel
    /// reads it.
    /// </summary>
    public int type;

    public ExhaustionPanelParam(int t)
    {
        type = t;
    }
}
public class ExhaustionPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GetRewarded/ExhaustionPanel";

    UIExhaustionPanelCtrl m_Ctrl;

    ExhaustionPanelParam m_Param;

    public ExhaustionPanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();
        m_Ctrl = ctrl as UIExhaustionPanelCtrl;
        m_Param = param as ExhaustionPanelParam;
        RegisterCloseBtn(m_Ctrl.btnClose);
        m_Ctrl.btnGet.onClick.AddListener(OnClickBtn);
        m_Ctrl.imgVideo.SetActiveEx(m_Param.type == 1);
    }
    void OnClickBtn()
    {
        if (m_Param.type == 0)
        {
            SingletonTemplate<NetDataManager>.Instance.GetFreePower(0, OnGetFreePowerResponse);
        }
    }

    void OnGetFreePowerResponse(GetFreePowerResponse response)
    {
        SingletonTemplate<NetDataManager>.Instance.user.power_live = response.lives;
        SingletonTemplate<NetDataManager>.Instance.user.time_end = response.next_live_time;   //下一波增加体力时间
        RemoveSelf();
    }
}
