/*
 * Shows a loading screen whose slider SetProgress sets directly, or ShowAutoProgress raises by 0.1
 * per scheduler tick, so ten ticks from 0 fill it. On completion the state machine switches to
 * Login, and the splash removes itself if isClose was set.
 */
using UnityEngine;
using DG.Tweening;

public class UISplashPanelParam : PanelParameter
{
    public bool isClose;

    public UISplashPanelParam(bool b)
    {
        this.isClose = b;
    }
}
public class UISplashPanel : BasePanel
{
    private UISplashCtrl m_Ctrl;
    private UISplashPanelParam m_Param;

    public UISplashPanel() : base(new UIType("Prefabs/UI/UISplash")) { }

    public override void OnEnter()
    {
        base.OnEnter();
        m_Ctrl = this.ctrl as UISplashCtrl;
        // The panel must be entered with a UISplashPanelParam, because the auto-progress
        // completion reads m_Param.
        m_Param = this.param as UISplashPanelParam;

        m_Ctrl.slider.value = 0;
    }
    public void SetProgress(float value)
    {
        m_Ctrl.slider.value = value;
    }

    Scheduler scheduler;
    public void ShowAutoProgress()
    {
        //进度条不停走
        if (scheduler != null) scheduler.StopScheduler();
        // Any earlier scheduler is stopped first, so two never add to the slider at once.
        this.scheduler = Scheduler.Get(m_Ctrl, 10, 0.1f, () =>
        {
            m_Ctrl.slider.value += 0.1f;

        }).StartScheduler().SetComplate(() =>
        {
            //跳入登录
            SingletonTemplate<StateMachine>.Instance.ChangeState<Login>(null, null);

            //把当前面板删除
            if (m_Param.isClose)
                Single<PanelMgr>.Instance.RemovePanel<UISplashPanel>();
        });
    }
}
