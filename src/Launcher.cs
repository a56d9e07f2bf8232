/*
 * Startup singleton: on Init it instantiates the UI manager prefab, then enters the Splash state.
 */
using UnityEngine;

public class Launcher : Single<Launcher>
{
    public GameObject uimgr;

    public override void Init()
    {
        base.Init();
        GameObject.Instantiate(uimgr);
        StateMachine.InitState<Splash>();
    }
}
