/*
 * Checks the start sequence. A normal launch lands on the main screen with the profile's level,
 * lives and rank. A refused login shows the failure panel, whose refresh logs in again once the
 * server accepts.
 */
using UnityEngine;
using Xunit;

/// <summary>The start: SDK sign-in, the game server's login and profile, then the main screen.</summary>
public class StartTests : Harness
{
    [Fact]
    public void LauncherSignsInAndShowsTheMainScreenWithTheProfile()
    {
        Server.Stage = 3;
        Server.Lives = 7;
        Launch();
        Assert.NotNull(Find("Canvas/MainPanel"));
        Assert.Null(Find("UISplash"));
        Assert.Equal(3, Single<GameManager>.Instance.CurrentLevel);
        Assert.Equal("7", TextOf("UIPhysical/Physical_Button/Count"));
        Assert.Equal("主簿", TextOf("Rank_Name_text"));
        Assert.Equal(14, Find("MainPanel/Gold").transform.childCount - 1);   // the coin pool beside its template
        Assert.Contains(Logs, l => l.Contains("获取人物配置成功"));
        NoErrors();
    }

    [Fact]
    public void AFailedLoginShowsTheFailurePanelWhoseRefreshLogsInAgain()
    {
        // A refused login keeps the main panel from appearing; switching the server back before
        // Refresh lets the retry succeed.
        Server.RefuseLogin = true;
        Launch();
        Assert.NotNull(Find("UINetConnectFail"));
        Assert.Contains("登录失败", TextOf("FlapScreen(Clone)/Content"));
        Assert.Null(Find("MainPanel"));

        Server.RefuseLogin = false;
        Tap("UINetConnectFail/Refresh_button");
        Host.Wait(1);
        Assert.Null(Find("UINetConnectFail"));
        Assert.NotNull(Find("Canvas/MainPanel"));
    }
}
