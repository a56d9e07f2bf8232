/*
 * Drives the side panels of the servant screen: industries, tasks, tutorials, offline earnings and
 * withdrawals. Each test seeds the fake server's state (highest level, owned industries, claimed
 * tasks, gold ingots, slots), opens a panel by tapping object paths, moves simulated time with
 * Host.Wait, and asserts on shown texts, server state and logged lines. Open is the shared entry
 * to the servant screen. AwayFor simulates leaving the app and coming back. A refused request
 * never shows up as an exception; it shows as a connection-failure log line while the server state
 * stays unchanged.
 */
using UnityEngine;
using ValnoRio;
using Xunit;

/// <summary>The servant side screens: industries, tasks, tutorials, offline earnings and withdrawals.</summary>
public class ServantScreensTests : Harness
{
    /// <summary>The main screen's servant button opens the servant screen.</summary>
    void Open()
    {
        Launch();
        Tap("Recruit_Button");
        // Side buttons are tapped only after this one-second wait, so the servant screen has
        // finished opening first.
        Host.Wait(1);
    }


    [Fact]
    public void TheIndustryButtonListsTheIndustriesAndARowUpgradesToTheHouse()
    {
        // With highest level 2, the upgrade on the first row is accepted, while the sixth row
        // reports its level-10 requirement with a progress of 0/10.
        Server.HighestLevel = 2;
        Open();
        Tap("GuidSystem/Industy");
        // Right after the tap, the sixth row still sits 300 units below its resting position; the
        // wait lets the slide-in finish at y 0.
        Assert.Equal(-300, Find("IndustySlot(Clone)/Row", 5).transform.localPosition.y);
        Host.Wait(2);                                           // the rows slide up one after another
        Assert.Equal(0, Find("IndustySlot(Clone)/Row", 5).transform.localPosition.y);
        Assert.Equal("+20/秒", TextOf("IndustySlot(Clone)/Row/Level"));
        Assert.Equal("官职达到lv.10", TextOf("Row/Need", 5));
        Assert.Equal("0/10", TextOf("Row/Rate", 5));
        // Tapping the first row's button posts the upgrade: the server records industry 1, and the
        // UpHouse popup names the new building and its rate gain.
        Tap("IndustySlot(Clone)/Row/Btn");
        Host.Wait(0.5f);
        Assert.Equal(new[] { 1 }, Server.Industries);
        Assert.Equal("产业升级为茶馆", TextOf("UpHouse/Name"));
        Assert.Equal("收益速度+20/秒", TextOf("UpHouse/Rate"));
        Single<PanelMgr>.Instance.GetPanel<Industy>().OnInit();      // reloading the list shows the upgrade
        Host.Wait(2);
        // After the reload, the first row's off marker is hidden, which is the upgraded state that
        // the next test checks row by row.
        Assert.False(Find("IndustPanel/List").transform.GetChild(0).Find("Row/Btn/off").gameObject.activeSelf);
        // The guide screen's house image now uses background sprite index 1.
        var gs = Single<PanelMgr>.Instance.GetPanel<GuideSystem>().mCtrl;
        Assert.Same(gs.SpritesOfBG[1], gs.imageHouse.sprite);
        Tap("UpHouse/Close");
        Assert.Null(Find("IndustPanel"));
        // Going back and reopening, then repeating the sprite check, shows that the upgraded house
        // outlives the screen it was made on.
        Tap("GuidSystem/Back");
        Tap("Recruit_Button");
        Host.Wait(1);
        gs = Single<PanelMgr>.Instance.GetPanel<GuideSystem>().mCtrl;
        Assert.Same(gs.SpritesOfBG[1], gs.imageHouse.sprite);      // the reopened screen keeps the upgraded house
        NoErrors();
    }

    [Fact]
    public void IndustryRowsShowUpgradedOpenAndLockedAndALockedUpgradeIsRefused()
    {
        // Highest level 4 with industry 1 already owned gives all three row states, each read from
        // the off and hou markers under a row's button.
        Server.HighestLevel = 4;
        Server.Industries.Add(1);
        Open();
        Tap("GuidSystem/Industy");
        Host.Wait(1);
        var list = Find("IndustPanel/List").transform;
        // On reports whether the named marker child of a row's button is active; the pair of
        // markers encodes upgraded, open and locked.
        bool On(int row, string mark) => list.GetChild(row).Find("Row/Btn/" + mark).gameObject.activeSelf;
        Assert.False(On(0, "off") || On(0, "hou"));            // upgraded
        Assert.True(On(1, "off") && !On(1, "hou"));             // open
        Assert.True(On(2, "hou") && !On(2, "off") && On(4, "hou")); // locked
        // Tapping the fourth row, a locked one, still sends the request; the refusal shows as a
        // failure log for the industry endpoint, with no new industry and no UpHouse popup.
        Tap("IndustySlot(Clone)/Row/Btn", 3);
        Host.Wait(0.5f);
        Assert.Contains("连接失败:/new_phrase/servant_industry", Logs);
        Assert.Equal(new[] { 1 }, Server.Industries);
        Assert.Null(Find("UpHouse"));
        Tap("IndustPanel/Close");
        Assert.Null(Find("IndustPanel"));
    }

    [Fact]
    public void TheTaskButtonListsTheTasksAndAClaimableRowClaimsAndClosesTheList()
    {
        // At highest level 4, the first task (claimable at level 2) reads 2/2, while the fourth
        // shows 4/6.
        Server.HighestLevel = 4;
        Open();
        Tap("GuidSystem/Task");
        Host.Wait(1);
        Assert.Equal("2级可领", TextOf("TaskSlot(Clone)/Row/Level"));
        Assert.Equal("2/2", TextOf("TaskSlot(Clone)/Row/Rate"));
        Assert.Equal("4/6", TextOf("TaskSlot(Clone)/Row/Rate", 3));
        // The slider value is progress over goal, so 4 / 6f, about 0.667.
        Assert.Equal(4 / 6f, Find("TaskSlot(Clone)/Row/Slider", 3).GetComponent<UnityEngine.UI.Slider>().value);
        Single<PanelMgr>.Instance.GetPanel<Task>().OnInit();         // reloading the list plays every row again
        Host.Wait(1);
        Assert.Equal(0, Find("TaskSlot(Clone)/Row", 3).transform.localPosition.y);
        // The third row's NoDone button claims: the server adds 200 gold ingots, the reward is
        // logged, and the task list closes.
        Tap("Row/Btn/NoDone", 2);
        Host.Wait(0.5f);
        Assert.Contains("任务回调奖励:200", Logs);
        Assert.Equal(200, Server.GoldIngot);
        Assert.Null(Find("Task/List"));
        NoErrors();
    }

    [Fact]
    public void ClaimedAndLockedTaskRowsShowDoneAndTheirClaimIsRefused()
    {
        Server.HighestLevel = 4;
        // Task 1 is marked claimed before opening, so the End markers and refusals below come from
        // the server's record.
        Server.TasksClaimed.Add(1);
        Open();
        Tap("GuidSystem/Task");
        Host.Wait(1);
        Assert.NotNull(Find("Row/Btn/End", 2));                  // rows 1 and 3
        Assert.Null(Find("Row/Btn/End", 3));
        // Both taps hit rows that are not claimable; each is refused with a task-endpoint failure
        // line, giving exactly two, and the gold stays 0.
        Tap("Row/Btn/NoDone");
        Tap("Row/Btn/NoDone", 3);
        Host.Wait(0.5f);
        Assert.Equal(2, Logs.FindAll(l => l == "连接失败:/new_phrase/servant_task").Count);
        Assert.Equal(0, Server.GoldIngot);
        Tap("Task/Close");
        Assert.Null(Find("Task/List"));
    }


    /// <summary>
    /// Shows the offline panel before pausing, so it exists when the app resumes. Pausing posts a
    /// logout time, which must be positive. The server clock is then pinned to that time plus the
    /// given seconds before resuming, so the earnings cover exactly that gap.
    /// </summary>
    void AwayFor(int seconds)
    {
        Single<PanelMgr>.Instance.ShowPanel(new OfflineEarn());
        Host.ApplicationPause(true);
        Host.Wait(0.5f);
        long at = Server.LogoutTime;
        Assert.InRange(at, 1, long.MaxValue);
        // The clock returns one fixed instant: for example, logout 1000 and 100 seconds away gives
        // 1100.
        Server.Now = () => System.DateTimeOffset.FromUnixTimeSeconds(at + seconds).UtcDateTime;
        Host.ApplicationPause(false);
        Host.Wait(0.5f);
    }

    [Fact]
    public void OfflineEarningsPostTheLogoutTimeShowTheEnergyMadeSinceAndDoubleItOnce()
    {
        // One level-1 servant in slot 0 gives a nonzero rate, so 100 seconds away makes Floor(rate
        // × 100) energy, expected between 1 and 999.
        Server.Slots[0] = 1;
        Open();
        AwayFor(100);
        double made = System.Math.Floor(Server.Rate() * 100);
        Assert.InRange(made, 1, 999);
        Assert.Equal($"恭喜你获得{made}能量", TextOf("OfflineEarning/Offline/Text"));
        double energy = Server.Energy;
        // The first double tap adds the made energy once more and shows a success toast; the
        // second is refused by the server, with a failure log and the energy unchanged.
        Tap("Offline/Double");
        Host.Wait(0.5f);
        Assert.Equal(energy + made, Server.Energy);
        Assert.Equal("领取成功", TextOf("FlapScreen(Clone)/Content"));
        Tap("Offline/Double");
        Host.Wait(0.5f);
        Assert.Contains("连接失败:/new_phrase/servant/gain_double_source", Logs);
        Assert.Equal(energy + made, Server.Energy);
        // Closing removes only the Offline child; the OfflineEarning panel object stays in place.
        Tap("Offline/Close");
        Assert.Null(Find("Offline"));
        Assert.NotNull(Find("OfflineEarning"));
    }

    [Fact]
    public void NoOfflinePopupWhenNothingWasMade()
    {
        // With every slot empty the rate is zero, so a logged line carries if_double false and no
        // popup appears.
        Open();
        AwayFor(100);
        Assert.Contains(Logs, l => l.Contains("\"if_double\":false"));
        Assert.Null(Find("Offline"));
        NoErrors();
    }

    [Fact]
    public void TheTutorialButtonsOpenBothPagesWhoseCloseButtonsClose()
    {
        // Both tutorial pages open on top of each other; each Close removes only its own page, and
        // the tutorial panel closes on its own.
        Open();
        Tap("GuidSystem/Tutorial");
        Tap("UITutorpanel/Base");
        Tap("UITutorpanel/Super");
        Assert.NotNull(Find("UITurorial_Servant"));
        Tap("UITurorialSuper_Servant/Close");
        Assert.Null(Find("UITurorialSuper_Servant"));
        Tap("UITurorial_Servant/Close");
        Tap("UITutorpanel/Close");
        Assert.Null(Find("UITurorial_Servant"));
        Assert.Null(Find("UITutorpanel"));
        NoErrors();
    }

    [Fact]
    public void TheMoneyScreenOpensTheTiersWhoseWithdrawPostsItsNumberAndSpends()
    {
        // 1200 ingots show as about 1.2 yuan, which matches 1000 per yuan. The third tier costs
        // 1000, the first pays 0.3, and the tiers beyond the balance show Lack instead of a
        // withdraw button.
        Server.GoldIngot = 1200;
        Launch();
        Single<PanelMgr>.Instance.ShowPanel(new UIMoneyPanel());
        Tap("MoneyUI/Withdraw");
        Host.Wait(1);
        Assert.Equal("1200", TextOf("Deposit/Remain"));
        Assert.Equal("约<color=#F74D3E>1.2</color>元", TextOf("Deposit/Yuan"));
        Assert.Equal("消耗<color=#F74D3E>1000</color>红包卷", TextOf("DepostItem(Clone)/Cost", 2));
        Assert.Equal("0.3", TextOf("DepostItem(Clone)/Cash"));
        Assert.Null(Find("DepostItem(Clone)/Withdraw", 3));    // 5 and 20 yuan cost more than there is
        Assert.NotNull(Find("DepostItem(Clone)/Lack", 2));
        // Withdrawing the third tier spends its 1000, leaving 1200 − 1000 = 200, and the reply's
        // count of 200 is logged.
        Tap("DepostItem(Clone)/Withdraw", 2);
        Host.Wait(0.5f);
        Assert.Equal(200, Server.GoldIngot);
        Assert.Contains("收到的红包卷数量200", Logs);
        Tap("Deposit/Close");
        Assert.Null(Find("Deposit"));
        NoErrors();
    }

    [Fact]
    public void TheStateScreenOpensTheTiersWhereAWithdrawalWithoutEnoughFailsAndDoneTiersShow()
    {
        // After the third tier leaves 200, a withdrawal from the 300 first tier fails with an
        // upload-failure log; the server keeps 200 and its withdrawals list holds only 1.
        Server.GoldIngot = 1200;
        Launch();
        Single<PanelMgr>.Instance.ShowPanel(new UIDepositStatePanel());
        Tap("DepositState/Btn");
        Host.Wait(1);
        Tap("DepostItem(Clone)/Withdraw", 2);
        Host.Wait(0.5f);
        Tap("DepostItem(Clone)/Withdraw");                      // 300 of the 200 left
        Host.Wait(0.5f);
        Assert.Equal(200, Server.GoldIngot);
        Assert.Equal(new[] { 1 }, Server.Withdrawals);
        Assert.Contains("请求上传提现数据失败", Logs);
        Tap("Deposit/Close");
        // Reopening reads the server again: 200 remaining, a Lack and a Done item, and no withdraw
        // button on the first item.
        Tap("DepositState/Btn");
        Host.Wait(1);
        Assert.Equal("200", TextOf("Deposit/Remain"));
        Assert.NotNull(Find("DepostItem(Clone)/Lack"));
        Assert.NotNull(Find("DepostItem(Clone)/Done"));
        Assert.Null(Find("DepostItem(Clone)/Withdraw"));
    }
}
