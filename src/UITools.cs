/*
 * Shows a rolling tip. If the tip panel is already open, the tip is added to it; otherwise the
 * panel opens with the content as its parameter.
 */
using UnityEngine;

public class UITools 
{
    /// <summary>
    /// 打开翻屏
    /// </summary>
     static public void OpenUIFlapScreen(string content)
    {
        UIRollTipMsgBox  flapScreen = Single<PanelMgr>.Instance.GetPanel<UIRollTipMsgBox>();
        if (Single<PanelMgr>.Instance.GetPanel<UIRollTipMsgBox>() != null)
        {
            flapScreen.ShowUIFlapScreen(content);
        }
        else
        {
            Single<PanelMgr>.Instance.ShowPanel<UIRollTipMsgBox>(new UIRollTipMsgBoxParameter(content));
        }
    }
}
