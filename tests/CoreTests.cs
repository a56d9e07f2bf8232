/*
 * Runs the game's core services against the fresh player that Harness sets up. One test shows,
 * hides, reshows and closes a panel built from the UIMgr prefab, and others load an asset by type
 * and name, send HTTP replies carrying a text error status, switch states, poll a task queue, run
 * a timed scheduler and broadcast typed events. Time moves only when Host steps a frame or waits.
 * Small nested classes (a resume probe, a canned HTTP handler and a state that logs its calls) are
 * passed into the services so the tests can watch what they do.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The rules every screen rests on: panels from prefab files, states, queued work, schedulers, events.</summary>
public class CoreTests : Harness
{
    [Fact]
    public void PanelMgrShowsHidesAndRemovesAPanelBuiltFromItsPrefab()
    {
        GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/UIMgr"));
        var panels = Single<PanelMgr>.Instance;
        panels.ShowPanel(new ResumeProbe());
        var go = Find("UINetConnectFail");
        Assert.NotNull(go);
        Assert.Equal("PopupCanvas", go.transform.parent.name);   // a Pupop panel goes to the popup canvas

        // GetPanel returns the registered instance, so the hide, the reshow and the resume are all
        // checked against this object, not against the second ResumeProbe passed to ShowPanel.
        var panel = panels.GetPanel<ResumeProbe>();
        panels.HidePanel(panel);
        Assert.Null(Find("UINetConnectFail"));
        panels.ShowPanel(new ResumeProbe());                      // the hidden one comes back
        Assert.Same(go, Find("UINetConnectFail"));
        Assert.True(panel.Resumed);                               // and it, not the new instance, resumes

        Tap("UINetConnectFail/Close_button");                     // RegisterCloseBtn removes it
        Assert.Null(panels.GetPanel<ResumeProbe>());
        // This uses Unity's overloaded equality, which is true for a destroyed object; Assert.Null
        // would test the plain C# reference, which is still set.
        Assert.True(go == null);
    }

    /// <summary>
    /// The shown object keeps the base panel's name UINetConnectFail, so Find and Tap locate it;
    /// the flag only tells whether OnResume ran.
    /// </summary>
    class ResumeProbe : UINetConnectFailPanel
    {
        public bool Resumed;
        public override void OnResume() => Resumed = true;
    }

    [Fact]
    public void AssetsLoaderLoadsAPrefabByItsTypeAndName()
    {
        // The ?. turns a failed load into a mismatch against null instead of a
        // NullReferenceException.
        Assert.Equal("UISplash", AssetsLoader.LoadPrefabs<GameObject>(EAssetType.UI, "UISplash")?.name);
    }

    class Reply : HttpMessageHandler
    {
        /// <summary>
        /// Every request gets the same body, whose status is the string "500" rather than a number.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage r, CancellationToken c) =>
            Task.FromResult(new HttpResponseMessage { Content = new StringContent("{\"status\":\"500\",\"message\":\"busy\"}") });
    }

    [Fact]
    public void AnEnvelopeWhoseStatusIsTextOtherThan200SendsTheProtocolError()
    {
        // This replaces the game server that the Harness constructor installed, so both requests
        // below get Reply's body.
        UnityEngine.Networking.UnityWebRequest.MessageHandler = new Reply();
        var seen = new List<string>();
        EventManager.OnNetProtocolError.AddEventListener((status, message) => seen.Add(status + " " + message));
        // The CoroutineMgr only hosts the two coroutines; 0.5 seconds of Host time must be enough
        // for both replies to arrive before the list is checked.
        var host = new GameObject("host").AddComponent<CoroutineMgr>();
        host.StartCoroutine(NetTools.HttpGetConnectEx<UserData>("/get", null));
        host.StartCoroutine(NetTools.HttpPostConnectEx<UserData>("/post", "{}", null));
        Host.Wait(0.5f);
        // Each helper reports the error once as "status message", in start order: the GET first,
        // then the POST.
        Assert.Equal(new[] { "500 busy", "500 busy" }, seen);
    }

    class Probe : IState
    {
        /// <summary>
        /// The log is static and shared by Probe and Other, so the test clears it first and
        /// compares one combined sequence.
        /// </summary>
        public static List<string> Seen = new List<string>();
        public int GetStateId => 9;
        public void OnEnter(StateEvent data) => Seen.Add("enter " + GetType().Name);
        public void OnExecute(StateEvent data) => Seen.Add("execute " + GetType().Name);
        public void OnExit(StateEvent data) => Seen.Add("exit " + GetType().Name);
    }
    class Other : Probe { }

    [Fact]
    public void StateMachineExitsTheOldStateAndIgnoresAChangeToTheSameOne()
    {
        Probe.Seen.Clear();
        var machine = SingletonTemplate<StateMachine>.Instance;
        machine.ChangeState<Probe>();
        // Changing to the state already current adds nothing, which is why only one "enter Probe"
        // is expected.
        machine.ChangeState<Probe>();
        machine.Update();
        machine.ChangeState<Other>();
        Assert.Equal(new[] { "enter Probe", "execute Probe", "exit Probe", "enter Other" }, Probe.Seen);
        // After the change to Other, PreviousState holds the Probe that was exited.
        Assert.IsType<Probe>(machine.PreviousState);
    }

    [Fact]
    public void TaskQueueRunsQueuedWorkInOrderAndSkipsAThrowingTask()
    {
        var done = new List<int>();
        int polls = 0;
        var queue = SingletonTemplate<TaskQueue>.Instance;
        // The condition is true only on its second poll (polls goes to 1, then 2), so this task
        // finishes during the second Dispatch.
        queue.PushTask(new DefaultTask(() => ++polls == 2, () => done.Add(1)));
        queue.PushTask(new DefaultTask(() => throw new System.Exception("broken")));
        // The MainThreadTask has no condition, yet it waits behind the unfinished first task, so
        // done is still empty after the first Dispatch; the throwing task in between is dropped
        // and never blocks it.
        queue.PushTask(new MainThreadTask(() => done.Add(3)));
        queue.Dispatch();
        Assert.Empty(done);                                       // the first task is not done yet
        queue.Dispatch();
        Assert.Equal(new[] { 1, 3 }, done);
    }

    [Fact]
    public void SchedulerCountsItsTicksOverFramesThenCompletes()
    {
        int ticks = 0;
        bool complete = false;
        var host = new GameObject("host").AddComponent<CoroutineMgr>();
        // Three ticks one second apart, the first at once: by 1.5 s the ticks at 0 and 1 s have
        // run (2), and by 3.5 s the one at 2 s has run and completion has fired. SetComplate is
        // chained after StartScheduler and still takes effect, because completion comes later.
        Scheduler.Get(host, 3, 1f, () => ticks++).StartScheduler().SetComplate(() => complete = true);
        Host.Wait(1.5f);                                          // the first tick comes at once
        Assert.Equal(2, ticks);
        Assert.False(complete);
        Host.Wait(2f);
        Assert.Equal(3, ticks);
        Assert.True(complete);
    }

    [Fact]
    public void EventManagerSendsEachReplyTypeToItsOwnListeners()
    {
        UserData got = null;
        int powers = 0;
        // The delegate is kept in a variable so the same instance can be passed to
        // UnRegSprotoEvent.
        System.Action<QuirePowerResponse> onPower = _ => powers++;
        EventManager.RegSprotoEvent<UserData>(u => got = u);
        EventManager.RegSprotoEvent(onPower);
        var user = new UserData();
        EventManager.SprotoBroadcastMessage(user);
        Assert.Same(user, got);
        // A UserData broadcast reaches only UserData listeners; the QuirePowerResponse counter is
        // untouched.
        Assert.Equal(0, powers);
        EventManager.UnRegSprotoEvent(onPower);
        EventManager.SprotoBroadcastMessage(new QuirePowerResponse());
        // After unregistering that delegate, a QuirePowerResponse broadcast no longer reaches it.
        Assert.Equal(0, powers);
    }
}
