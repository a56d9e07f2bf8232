/*
 * Popup showing an idiom's title and explanation. OnEnter subscribes to the title and content
 * events, finds the texts and buttons by child name through UITool, and plays the pop-up on Board.
 * OnExit removes both listeners, and confirm and close both remove the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System;

public class idiomExplainPanel : BasePanel
{
    static readonly string path = "Prefabs/UI/Panel/idiomGame/idiomExplainPanel";

    TMPro.TextMeshProUGUI Title_text;
    TMPro.TextMeshProUGUI ExplainConten_text;

    public idiomExplainPanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();
        // Listeners are added before the texts are looked up, which is why both handlers check for
        // null.
        EventManager.OnChangeTile.AddEventListener(ChangeTile);
        EventManager.OnChangeContent.AddEventListener(ChangeCotent);
        Title_text = UITool.GetOrAddComponentInChildren<TMPro.TextMeshProUGUI>("Title_text");
        ExplainConten_text = UITool.GetOrAddComponentInChildren<TMPro.TextMeshProUGUI>("ExplainConten_text");

        Button Confirm_button = UITool.GetOrAddComponentInChildren<Button>("Confirm_button");
        Button Close_button = UITool.GetOrAddComponentInChildren<Button>("Close_button");
        Confirm_button.onClick.AddListener(ClosePanel);
        Close_button.onClick.AddListener(ClosePanel);
        var Bg2 = UITool.GetOrAddComponentInChildren<Image>("Board");
        PopUpWindows.PopUp(Bg2);
    }

    public override void OnExit()
    {
        base.OnExit();
        // These removals must mirror the AddEventListener calls, otherwise the handlers keep
        // firing after the UI is destroyed.
        EventManager.OnChangeTile.RemoveListener(ChangeTile);
        EventManager.OnChangeContent.RemoveListener(ChangeCotent);
    }
    void ClosePanel()
    {
        Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
    }
    public void ChangeTile(string _tile)
    {
        if (Title_text != null)
        {
            Title_text.text = _tile;
        }
    }
    public void ChangeCotent(string _content)
    {
        if(ExplainConten_text != null)
        {
            ExplainConten_text.text = _content;

        }
    }

}
