/*
 * Root object that creates the SceneSystem in Init and enters MainScene on Start; it also stores a
 * panel-push callback that callers set through SetAction.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameRoot : Single<GameRoot>
{
    /// <summary>
    /// 场景系统
    /// </summary>
    public SceneSystem SceneSystem { get; private set; }

    public UnityAction<BasePanel> Push { get; private set; }
    public void SetAction(UnityAction<BasePanel> push)
    {
        Push = push;
    }

    public override void Init()
    {
        base.Init();

        SceneSystem = new SceneSystem();
    }
    private void Start()
    {
        SceneSystem.SetScene(new MainScene());
    }
}
