/*
 * Keeps one live instance per panel type in Panel_dic, keyed by the panel's ToString(). By default
 * that is the type's full name, which matches typeof(T).ToString() in the generic lookups.
 * ShowPanel asks UIMgr for the prefab object, initializes the panel and calls OnEnter. HidePanel
 * only deactivates and pauses, while RemovePanel exits, destroys the object and drops the entry.
 */
using System.Collections.Generic;
using System;
public class PanelMgr : Single<PanelMgr>
{
    private Dictionary<string, BasePanel> Panel_dic = new Dictionary<string, BasePanel>();

    public override void Init()
    {
        base.Init();
    }

    //泛型是多态的一种体现方式 ，作用是简化代码
    public void ShowPanel<T>(PanelParameter parameter = null) where T : BasePanel
    {
        // This is why panels declare a public parameterless constructor.
        object t = Activator.CreateInstance(typeof(T));
        ShowPanel(t as BasePanel, parameter);
    }
    //获取面板上的某个面板
    public T GetPanel<T>() where T : BasePanel
    {
        Type type = typeof(T);
        if (Panel_dic.ContainsKey(type.ToString()))
        {
            return Panel_dic[type.ToString()] as T;
        }
        return null;
    }
    /// <summary>
    /// 显示面板
    /// </summary>
    public void ShowPanel(BasePanel _Panel, PanelParameter parameter = null)
    {
        // An already stored panel is reactivated and resumed; the new instance and parameter
        // passed in are not used.
        if (Panel_dic.ContainsKey(_Panel.ToString()))
        {
            Single<UIMgr>.GetInstance().ShowUI(_Panel.UItype);
            Panel_dic[_Panel.ToString()].OnResume();
            return;
        }
        //根据类型生对象  获得UI预设体
        var unityObj = Single<UIMgr>.Instance.GetSingleUI(_Panel.UItype);
        //数据初始化操作  作用 1.方便调用ui上组件  2.方便调用控制脚本上组件 3.获取传进来的参数
        _Panel.Initialize(new UITool (unityObj),unityObj.GetComponent<UIControl>(), parameter, new PopUpWindows (unityObj));
        if (!Panel_dic.ContainsKey(_Panel.ToString()))
        {
            Panel_dic.Add(_Panel.ToString(), _Panel);
        } 
        _Panel.OnEnter();
    }


    /// <summary>
    /// The entry stays in Panel_dic, so the next ShowPanel of this type resumes it instead of
    /// creating it again.
    /// </summary>
    public void HidePanel(BasePanel _panel)
    {
        Single<UIMgr>.GetInstance().HideUI(_panel.UItype);
        _panel.OnPause();
    }

    /// <summary>
    /// 移除面板
    /// </summary>
    public void RemovePanel<T>() where T : BasePanel
    {
        Type type = typeof(T);
        if (Panel_dic.ContainsKey(type.ToString()))
        {
            RemovePanel(Panel_dic[type.ToString()]);
        }
    }
    /// <summary>
    /// 移除面板
    /// </summary>
    public void RemovePanel(BasePanel _Panel)
    {
        // OnExit runs before DestroyUI so subclasses can still reach their UI while unsubscribing.
        _Panel.OnExit();
        Single<UIMgr>.GetInstance().DestroyUI(_Panel.UItype);
        Panel_dic.Remove(_Panel.ToString());
    }
    /// <summary>
    /// 移除所有面板
    /// </summary>
    public void RemoveAll()
    {
        foreach (var item in Panel_dic)
        {
            item.Value.OnExit();
        }
        Panel_dic.Clear();
    }

    public BasePanel GetPanel(string PaneName)
    {
        if (Panel_dic.ContainsKey(PaneName))
        {
            return Panel_dic[PaneName];
        }
        return null;
    }
}
