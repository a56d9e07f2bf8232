/// <summary>
/// 状态接口 由StateMachine切换
/// </summary>
public interface IState
{
    int GetStateId { get; }
    void OnEnter(StateEvent data);
    void OnExecute(StateEvent data);
    void OnExit(StateEvent data);
}

/// <summary>
/// Declaration order gives Splash = 0, Login = 1 and Game = 2.
/// </summary>
public enum AllState
{
    Splash,
    Login,
    Game,
}
