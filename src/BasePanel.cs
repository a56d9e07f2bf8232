/*
 * Base for UI panels managed by PanelMgr. A subclass fixes its prefab through UIType in its
 * constructor. PanelMgr then calls Initialize with the spawned prefab's tools, control and
 * parameter, and after that calls OnEnter. HidePanel leads to OnPause, a repeat ShowPanel to
 * OnResume, and removal to OnExit, which also exits and drops every sub panel created through
 * CreateSubPanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 面板基类
/// </summary>
public abstract class BasePanel
{
    public BasePanel thisPanel;
    public PopUpWindows PopUpWindows { get; private set; }
    public UITool UITool{get; private set; }
    //类型
    public UIType UItype { get; private set; }
    //控制脚本
    protected UIControl ctrl;
    //面板参数
    protected PanelParameter param;

    protected List<SubPanel> subPanels = new List<SubPanel>();

    public BasePanel(UIType uIType)
    {
        UItype = uIType;
        thisPanel = this;
    }
    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Initialize(UITool _uITool, UIControl control, PanelParameter parameter,PopUpWindows _popUpWindows)
    {
        // This runs before OnEnter, so these members are still null inside constructors.
        this.UITool = _uITool;
        ctrl = control;
        param = parameter;
        PopUpWindows = _popUpWindows;
    }
    public virtual void OnEnter()
    {

    }
    public virtual void OnPause() { }
    public virtual void OnResume() { }
    public virtual void OnExit() {
        foreach (var item in subPanels)
        {
            item.OnExit();
        }
        subPanels.Clear();
    }

    /// <summary>
    /// 创建子面板
    /// </summary>
    public T CreateSubPanel<T>(UISubControl subControl) where T : SubPanel
    {
        // T needs a public constructor taking a UISubControl, or CreateInstance throws.
        T t = Activator.CreateInstance(typeof(T), (object)subControl) as T;
        subPanels.Add(t);
        t.OnEnter();
        return t;
    }
    /// <summary>
    /// 删除子面板
    /// </summary>
    public void DelSubPanel(SubPanel subPanel) {

        foreach (var item in subPanels)
        {
            if(item == subPanel)
            {
                item.OnExit();
                // Returning right after Remove matters, because continuing the foreach over the
                // changed list would throw.
                subPanels.Remove(item);
                return;
            }
        }
    }

    public void RemoveSelf()
    {
        Single<PanelMgr>.Instance.RemovePanel(this);
    }

    public void RegisterCloseBtn(Button btn)
    {
        btn.onClick.AddListener(RemoveSelf);
    }
}
