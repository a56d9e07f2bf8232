/*
 * Calls the game's SDK wrappers and checks both sides: what HGRiskControlSystemCenter recorded
 * (Calls, Tracked, LastCancel) and what each callback proxy delivered. The proxies queue their
 * answers and SdkMain's Update runs them, so results show up only after Host.Frame. The
 * constructor creates SdkMain and empties the recorded calls, tracked events and ad frame layouts,
 * which are static and would otherwise carry over between tests.
 */
using System.Collections.Generic;
using Android;
using UnityEngine;
using Xunit;
using Sdk = Android.HGRiskControlSystemCenter;

/// <summary>The game's SDK wrappers: each call reaches the phone's SDK and its answer comes back through the game's proxies.</summary>
public class SdkTests : Harness
{
    readonly List<string> said = new List<string>();
    readonly PRITEVIKNative sdk = PRITEVIKNative.Instance;
    readonly Activity act = Activity.Instance;

    public SdkTests()
    {
        SingletonMono<SdkMain>.CreateInstance();   // its Update runs the answers the proxies queue
        Sdk.Calls.Clear();
        Sdk.Tracked.Clear();
        AdManagerHelper.FrameLayouts.Clear();
    }

    [Fact]
    public void AccountCallsAnswerThroughTheirProxiesOnTheMainThread()
    {
        sdk.U3DUserDialog(act, "101");
        sdk.aboutUs(act, true, false, "a", new AboutUsCompleteCallBack(() => said.Add("about"), null));
        sdk.bindPhone(act, true, false, "b", new BindPhoneCompleteCallBack(() => said.Add("phone"), null));
        sdk.help(act, false, true, "10001", new HelpCompleteCallBack(() => said.Add("help"), null));
        sdk.cancleAccount(act, true, false, "10001", "t1", new CancleAccountCompleteCallBack(() => said.Add("cancel"), null));
        sdk.authentication(act, true, false, new AuthenticationJsonData { uid = "10001" }, new AuthenticationCompleteCallBack(n => said.Add("auth " + n), null));
        sdk.equipmentJudgment(act, "q1", true, new EquipmentControlCallBack(n => said.Add("login " + n), null, n => said.Add("ads " + n), null));
        sdk.vchatWithdrawal(act, "{\"withdraw_id\":\"w1\"}", new VchatWithdrawalCallBack(o => said.Add(o.Call<string>("getString", "data")), null));
        var request = AndroidToUnityHelperNative.Instance.CreateAndroidObject("org.json.JSONObject");
        request.Call<AndroidJavaObject>("put", "withdraw_id", "w2");
        sdk.vchatWithdrawal(act, request, new VchatWithdrawalCallBack(o => said.Add(o.Call<string>("getString", "withdraw_id")), null));
        sdk.getUserAgreementUrl(act, "101", new NotificationCallBack(o => said.Add(o.Call<string>("get", "privacy_policy_url")), null));
        sdk.vchatLogin(act, "wx1", "101", "test", "1.0.0", "q1", new WXCallBack(d => said.Add("wx " + d.id), null));
        Assert.Empty(said);                         // queued for the main thread
        Host.Frame();
        // Answers arrive in call order, and U3DUserDialog, which has no callback, adds none. The
        // equipment callback gives two entries, login then ads. The first withdrawal echoes the
        // whole JSON string it was sent, and the second reads one field back from the JSONObject.
        Assert.Equal(new[] { "about", "phone", "help", "cancel", "auth 0", "login 0", "ads 0", "{\"withdraw_id\":\"w1\"}", "w2",
            "https://example.com/privacy_policy?product_id=101", "wx 10001" }, said);
        Assert.Equal(2, SdkMain.Instance.IsLogin());   // the social login is stored with loginType 2
        // The first recorded call is U3DUserDialog, with the given "101" as its first argument.
        Assert.Equal(("U3DUserDialog", "101"), (Sdk.Calls[0].Method, Sdk.Calls[0].Args[0]));
        // authentication forwards the AuthenticationJsonData to the SDK as a JSON string in
        // argument 2.
        Assert.Contains("\"uid\":\"10001\"", (string)Sdk.Calls.Find(c => c.Method == "authentication").Args[2]);
        // cancleAccount's last two string arguments reach the center unchanged.
        Assert.Equal(("10001", "t1"), Sdk.LastCancel);
    }

    [Fact]
    public void AnAdLoadsShowsRewardsAndIsDismissedWithItsFrameLayoutRemoved()
    {
        // Only the click, show, dismiss, load and reward handlers are given; the other slots are
        // null.
        var ad = new HGRiskControlSystemAdCallBack(() => said.Add("click"), o => said.Add("show " + o.Call<string>("getString", "adpos_name")), null,
            () => said.Add("dismiss"), null, null, () => said.Add("load"), o => said.Add("reward"));
        sdk.gromoreLoadAdSpace("a1", "3", "scene", "pos", ad);
        Host.Frame();
        // Loading an ad space plays load, show, reward and dismiss, and all four arrive in the
        // same frame.
        Assert.Equal(new[] { "load", "show pos", "reward", "dismiss" }, said);

        sdk.gromoreLoadAdContent("a1", "3", "pos", "3", "激励", "s");
        Assert.Equal("0", Sdk.Calls[^1].Args[6]);
        sdk.gromoreLoadAdContent("a2", "2", "pos", "2", "banner", "s", 900, 300);
        // A 900 by 300 pixel size reaches the SDK as 300 by 100 dp. dpToPx(100) giving 300 shows
        // the factor is 3 here.
        Assert.Equal(new object[] { 300, 100 }, Sdk.Calls[^1].Args[6..]);   // px to dp
        Assert.Equal(300, AndroidToUnityHelperNative.Instance.dpToPx(100));

        sdk.gromoreAdShow("a0", "0", "0", "splash", "开屏", "s");
        // A splash ad registers a frame layout flagged Splash, and a banner's layout keeps the x
        // and y it was given.
        Assert.True(AdManagerHelper.FrameLayouts["a0"].Splash);
        sdk.gromoreAdShow("a2", "2", "2", "banner", "banner", "s", 40, 60);
        Assert.Equal((40, 60), (AdManagerHelper.FrameLayouts["a2"].X, AdManagerHelper.FrameLayouts["a2"].Y));
        sdk.gromoreAdShow("i1", "1", "1", "inter", "插屏", "s");
        Assert.Null(Sdk.Calls[^1].Args[6]);
        sdk.gromoreAdShow("a1", "3", "3", "reward", "激励", "s");
        // An interstitial passes no layout (null argument 6), while a reward ad passes the layout
        // registered under its id.
        Assert.Same(AdManagerHelper.FrameLayouts["a1"], Sdk.Calls[^1].Args[6]);

        sdk.gromoreAdClick("a1", "3", "3", "reward");
        sdk.gromoreAdClose("a1", "3");
        Assert.False(AdManagerHelper.FrameLayouts.ContainsKey("a1"));
        Host.Frame();
        // Close removes the id's frame layout at once, but the click and dismiss callbacks arrive
        // only on the next frame, after the four earlier entries.
        Assert.Equal(new[] { "click", "dismiss" }, said.GetRange(4, 2));
    }

    [Fact]
    public void TrackedEventsReachTheSdkWithTheirPropertiesAndABadOneIsLoggedAndDropped()
    {
        AndroidToUnityHelperNative.Instance.InitAppLogConfig("app1", "test");
        Assert.Equal(("app1", "test"), (AndroidToUnityHelper.AppLogAppId, AndroidToUnityHelper.AppLogChannel));
        TaAPIHelper.Track("start");
        TaAPIHelper.Track("pass", new Dictionary<string, object> { { "stage", 3 }, { "first", true } });
        TaAPIHelper.Track("bad", new Dictionary<string, object> { { "stage", null } });
        // The null property value makes the "bad" event fail: it is logged as an error and not
        // recorded, so two of the three events are tracked.
        Assert.Equal(2, Sdk.Tracked.Count);
        Assert.Equal(("start", null), Sdk.Tracked[0]);
        // Property values arrive as strings, so 3 becomes "3" and true becomes "True".
        Assert.Equal(("3", "True"), (Sdk.Tracked[1].Properties.getString("stage"), Sdk.Tracked[1].Properties.getString("first")));
        Assert.Contains(Logs, l => l.StartsWith("Error: 埋点失败"));
    }

    [Fact]
    public void TheDeviceIdIsOneStableIdReturnedOrHandedToTheListenerOnTheMainThread()
    {
        var shuzi = ShuziNative.Instance;
        shuzi.ShuZiInit(act, "app1");
        Assert.Equal("app1", ShuziMain.AppId);
        var id = shuzi.getQueryID(act, "test", "m");
        string heard = null;
        // With a listener the call still returns the ID, and it also hands the same ID to the
        // listener, but only on the next frame.
        var returned = shuzi.getQueryID(act, "test", "m", 1, new ShuziNativeListener(s => heard = s));
        Assert.Null(heard);
        Host.Frame();
        Assert.Equal((id, id), (heard, returned.ToString()));
        Assert.StartsWith("DU", id);
    }
}
