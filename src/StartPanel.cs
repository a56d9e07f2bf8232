/*
 * Title screen: clicking Play asks GameRoot's scene system to switch to MainScene; the panel does
 * nothing else.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/StartPanel";

    public StartPanel() : base(new UIType(path)) { }
    public override void OnEnter()
    {
        base.OnEnter();
        UITool.GetOrAddComponentInChildren<Button>("Play").onClick.AddListener(() =>
        {
            Single<GameRoot>.GetInstance().SceneSystem.SetScene(new MainScene());
        });
    }  
}
