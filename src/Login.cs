/*
 * State that posts the login request on entry; loginRequest must already hold the SDK fields that
 * Splash fills in.
 */
using UnityEngine;
 

public class Login : IState
{

    public int GetStateId
    {
        get
        {
            return (int)AllState.Login;
        }
    }



    public void OnEnter(StateEvent data)
    {
        SingletonTemplate<NetDataManager>.Instance.LoginRequset();
    }

    public void OnExecute(StateEvent data)
    {
    }

    public void OnExit(StateEvent data)
    {
    }

}
