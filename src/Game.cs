/*
 * State entered after a successful login: it first loads the locally stored player record into
 * DataManager, then asks the server for the user profile, whose reply opens the main panel.
 */
using UnityEngine;

public class Game : IState
{

    public int GetStateId
    {
        get
        {
            return (int)AllState.Game;
        }
    }

    public void OnEnter(StateEvent data)
    {
        InitLocalStore();
        InitUserState();
    }

    //请求后台数据
    public void InitUserState()
    {
        SingletonTemplate<NetDataManager>.Instance.GetUserConfig();
    }

    public void InitLocalStore()
    {
        var player = SingletonTemplate<LocalStore>.Instance.GetAnyData<LocalPlayerData>("player");
        SingletonTemplate<DataManager>.Instance.localPlayer = player;
    }
    public void OnExecute(StateEvent data)
    {

    }

    public void OnExit(StateEvent data)
    {
    }

}
