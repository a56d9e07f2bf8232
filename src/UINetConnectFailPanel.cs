/*
 * Network failure popup. The close button is registered to close it. When a parameter is passed,
 * its refresh button runs the given action and then removes the popup.
 */
using ValnoRio;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UINetConnectFailCtrl : UIControl
{
    public Button btnClose;
    public Button btnRefresh;
}


public class UINetConnectFailPanelParam : PanelParameter
{
    public UnityAction refresh;

    public UINetConnectFailPanelParam(UnityAction _refresh)
    {
        refresh = _refresh;
    }
}


public class UINetConnectFailPanel : BasePanel
{
    UINetConnectFailCtrl m_Ctrl;

    UINetConnectFailPanelParam m_Param;

    public UINetConnectFailPanel() : base(new UIType("Prefabs/UI/Net/UINetConnectFail")) { }

    public override void OnEnter()
    {
        base.OnEnter();
        m_Ctrl = ctrl as UINetConnectFailCtrl;
        m_Param = param as UINetConnectFailPanelParam;
        RegisterCloseBtn(m_Ctrl.btnClose);
        // Without a parameter, the refresh button gets no listener and does nothing.
        if (m_Param != null)
        {
            m_Ctrl.btnRefresh.onClick.AddListener(() =>
            {
                m_Param.refresh?.Invoke();
                RemoveSelf();
            });
        }
    }
}
