/*
 * Stamina bar showing the current lives from NetDataManager. Below ten it also shows a countdown
 * to the next refill, driven by a Scheduler that ticks once a second. It redraws on any user data,
 * power query or free power reply, and it asks the server for power on entry and on resume.
 * ShowFlyAnimation spends one life locally and flies a copy of the stamina icon to a point before
 * calling back. OnExit removes the handlers InitFEvent registers.
 */
using ValnoRio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPhysicalPanel : BasePanel
{
    UIPhysicalCtrl m_Ctrl;

    /// <summary>
    /// The running refill countdown, if any; kept so a redraw can stop it before starting another.
    /// </summary>
    Scheduler scheduler;

    public UIPhysicalPanel() : base(new UIType("Prefabs/UI/Panel/UIPhysical")) { }
   

    public override void OnEnter()
    {
        base.OnEnter();
        m_Ctrl = ctrl as UIPhysicalCtrl;
        InitBEvent();
        InitFEvent();
        InitScreen();
        SingletonTemplate<NetDataManager>.Instance.GetPower();
    }

    public override void OnResume()
    {
        base.OnResume();
        SingletonTemplate<NetDataManager>.Instance.GetPower();
    }

    void InitBEvent()
    {
        UITool.GetOrAddComponentInChildren<Button>("Physical_Button").onClick.AddListener(() =>
        {
            Single<PanelMgr>.GetInstance().ShowPanel(new PhysicalTipsPanel());
        });
    }

    public void InitFEvent()
    {
        EventManager.RegSprotoEvent<UserData>(GetUserConfig);
        EventManager.RegSprotoEvent<QuirePowerResponse>(OnQuirePowerResponse);
        EventManager.RegSprotoEvent<GetFreePowerResponse>(OnGetFreePowerResponse);
    }

    private void OnGetFreePowerResponse(GetFreePowerResponse response)
    {
        InitScreen();
    }

    public void InitScreen()
    {
        m_Ctrl.tmpStrength.text = SingletonTemplate<NetDataManager>.Instance.user.power_live.ToString();

        // Ten counts as full: only below it is the refill countdown shown, and a running one stops.
        if (SingletonTemplate<NetDataManager>.Instance.user.power_live >= 10) //体力满时
        {
            scheduler?.StopScheduler();
            m_Ctrl.tmpFull.SetActiveEx(true);
            m_Ctrl.tmpTime.SetActiveEx(false);
        }
        else
        {
            m_Ctrl.tmpFull.SetActiveEx(false);
            m_Ctrl.tmpTime.SetActiveEx(true);
            // Counted down by one per one-second tick.
            int endtime = SingletonTemplate<NetDataManager>.Instance.user.time_end;
            if (endtime > 0)
            {
                if(scheduler != null)
                {
                    // Stops the old countdown so it does not keep decrementing time_end alongside
                    // the new one.
                    scheduler.StopScheduler();
                }
                //开启倒计时
                scheduler = Scheduler.Get(m_Ctrl, endtime, 1f, () =>
                {
                    // Both the shared time_end and the local copy drop by one each tick; with 90
                    // left, the next tick shows ConvertTime of 89.
                    SingletonTemplate<NetDataManager>.Instance.user.time_end--;
                    m_Ctrl.tmpTime.text = StringUtil.ConvertTime(--endtime);
                }).StartScheduler().SetComplate(() =>
                {
                    // When the countdown ends, one stamina point is added locally and the bar redrawn
                    // (full at ten); the server's power reply then starts the next life's countdown.
                    SingletonTemplate<NetDataManager>.Instance.user.power_live++;
                    InitScreen();
                    SingletonTemplate<NetDataManager>.Instance.GetPower();
                });
            }
        }
    }

    //消耗体力动画
    public void ShowFlyAnimation(Vector3 pos, System.Action onComplate)
    {
        // Spends the life before the animation starts, without redrawing the countdown.
        SingletonTemplate<NetDataManager>.Instance.user.power_live--;
        m_Ctrl.tmpStrength.text = SingletonTemplate<NetDataManager>.Instance.user.power_live.ToString();
        // The clone is parented under the original icon and moved in world space over one second.
        // It is destroyed before the callback runs.
        Image clone = Object.Instantiate(m_Ctrl.imgStrength,m_Ctrl.imgStrength.transform);
        clone.transform.DOMove(pos, 1f).OnComplete(() =>
        {
            Object.Destroy(clone.gameObject);
            onComplate?.Invoke();
        });
    }

    void GetUserConfig(UserData user)
    {
        InitScreen();
    }

    void OnQuirePowerResponse(QuirePowerResponse user)
    {
        InitScreen();
    }
    public override void OnExit()
    {
        base.OnExit();
        EventManager.UnRegSprotoEvent<UserData>(GetUserConfig);
        EventManager.UnRegSprotoEvent<QuirePowerResponse>(OnQuirePowerResponse);
        EventManager.UnRegSprotoEvent<GetFreePowerResponse>(OnGetFreePowerResponse);
    }
}
