/*
 * Base for child panels, built by BasePanel.CreateSubPanel with its UISubControl and exited when
 * the parent exits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 子面板的公共基类
/// </summary>
public abstract class SubPanel
{
    protected UISubControl ctrl;

    public SubPanel(UISubControl subControl)
    {
        ctrl = subControl;
    }
    public virtual void OnEnter() { }
    public virtual void OnExit() { }
}
