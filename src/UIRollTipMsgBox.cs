/*
 * Shows stacked tip messages that slide into place and then remove themselves. Each message clones
 * the ctrl's hidden template as a sub panel and starts it at the origin. Its end point is lowered
 * by one space step for each sub panel already open. After a short move and a hold, the sub panel
 * is deleted.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIRollTipMsgBoxParameter : PanelParameter {
    public string content;

    public UIRollTipMsgBoxParameter(string _content)
    {
        content = _content;
    }
}

/// <summary>
/// 滚动飘字
/// </summary>
public class UIRollTipMsgBox : BasePanel
{
    private UIRollTipMsgBoxCtrl m_Ctrl;
    private UIRollTipMsgBoxParameter m_Param;
    public UIRollTipMsgBox() : base(new UIType("Prefabs/UI/UIRollTipMsgBox"))
    {

    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_Ctrl = ctrl as UIRollTipMsgBoxCtrl;
        m_Param = param as UIRollTipMsgBoxParameter;
        // The template stays hidden; only its clones are shown.
        m_Ctrl.flapScreenCtrl.SetActiveEx(false);
        // Opening without a parameter shows an empty stack until ShowUIFlapScreen is called.
        if(m_Param!=null)
             ShowUIFlapScreen(m_Param.content);
    }





    public void ShowUIFlapScreen(string content)
    {


        UIFlapScreenCtrl item = GameObject.Instantiate(m_Ctrl.flapScreenCtrl, m_Ctrl.transform);
        item.SetActiveEx(true);
        item.transform.localPosition = m_Ctrl.origon.localPosition;
        Vector3 endPos = m_Ctrl.end.localPosition;
        // Counted before the new sub panel is created: with two tips already open and space 60,
        // the new tip ends 120 below end.
        endPos.y -= subPanels.Count * m_Ctrl.space;
       UIFlapScreen flapScreen= CreateSubPanel<UIFlapScreen>(item);
        flapScreen.UpdateScreen(content);
        ShowMove(flapScreen, endPos);
    }




    private void ShowMove(UIFlapScreen flapScreen,Vector3 endPos)
    {

        Sequence seq = DOTween.Sequence();
        seq.Append(flapScreen.m_Ctrl.transform.DOLocalMove(endPos, 0.5f).SetEase(Ease.OutQuint));
        // A second tween to the same position keeps the tip still for 1.5 seconds before it is
        // deleted.
        seq.Append(flapScreen.m_Ctrl.transform.DOLocalMove(endPos, 1.5f).SetEase(Ease.OutQuint));
        seq.AppendCallback(() => {
            DelSubPanel(flapScreen);
        });

    }

}
