/*
 * Exercises stamina: the bar's count and countdown, lives spent by Start and Next, and the
 * exhaustion panel's free claim. TieClock makes the fake server's clock follow simulated time, so
 * waits move the server's life timer too. The tests show one life gained per 1200 s: 1100 s
 * elapsed leaves 100. At 10 lives the bar shows Full and no countdown, and a server reply of full
 * lives must stop a countdown already running.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Stamina: the bar's count and countdown, spending lives on levels, the exhaustion panel's free claim.</summary>
public class StaminaTests : Harness
{
    /// <summary>The server's clock runs with the simulated time.</summary>
    void TieClock()
    {
        var start = new DateTime(2024, 5, 1, 8, 0, 0);
        double t0 = Time.realtimeSinceStartupAsDouble;
        // t0 is captured once, so Now advances exactly by the simulated seconds since this call,
        // starting from a fixed instant.
        Server.Now = () => start.AddSeconds(Time.realtimeSinceStartupAsDouble - t0);
    }

    [Fact]
    public void LivesSpentByStartAndNextRunOutAndTheFreeClaimBringsThemBack()
    {
        TieClock();
        Server.Lives = 1;
        Launch();
        Assert.Equal("1", TextOf("UIPhysical/Physical_Button/Count"));
        // Start lowers the shown count at once, from 1 to 0; the server shows the spend after the
        // wait.
        Tap("StartGame/StartGame_Button");
        Assert.Equal("0", TextOf("UIPhysical/Physical_Button/Count"));
        Host.Wait(2);
        Assert.Equal(0, Server.Lives);
        Assert.True(Server.State);
        foreach (var x in new[] { 0, 1, 2 }) { Host.Touch(new Vector3(x, -2, 0)); Host.Wait(1); }   // 蛇, 弓, 足
        Host.Wait(3);
        Assert.NotNull(Find("GameSuceessPanel"));
        Assert.Equal("0", TextOf("UIPhysical/Physical_Button/Count"));
        // With zero lives, a fresh 1200 s countdown reads 19:xx.
        Assert.StartsWith("19:", TextOf("UIPhysical/Physical_Button/Time"));

        // Next with no lives opens the exhaustion panel; its free claim sets lives to 5 and leaves
        // 2 claims.
        Tap("GameSuceessPanel/btnNext");
        Host.Wait(1);
        Tap("ExhaustionPanel/Get_button");
        Host.Wait(1);
        Assert.Null(Find("ExhaustionPanel"));
        Assert.Equal("5", TextOf("UIPhysical/Physical_Button/Count"));
        Assert.Equal((5, 2), (Server.Lives, Server.FreeClaimsLeft));

        // Next now spends one of the 5 and starts level 2.
        Tap("GameSuceessPanel/btnNext");
        Host.Wait(2);
        Assert.Equal(4, Server.Lives);
        Assert.Equal(2, Single<GameManager>.Instance.CurrentLevel);
        Assert.NotNull(Find("idiomGamePanel"));
        NoErrors();
    }

    [Fact]
    public void BelowTenTheCountdownRunsEachSecondAndAddsALifeAtZeroUntilFull()
    {
        TieClock();
        Server.Lives = 8;
        Server.LivesSince = Server.Now().AddSeconds(-1100);   // 100 s to the next life
        Launch();
        Assert.Equal("8", TextOf("UIPhysical/Physical_Button/Count"));
        Assert.Null(Find("UIPhysical/Physical_Button/Full"));
        var shown = TextOf("UIPhysical/Physical_Button/Time");
        Host.Wait(1);
        // The shown text is parsed as mm:ss into seconds, so the checks need not know the exact
        // remainder; for example, 01:40 → 100, then 01:39 after a second.
        var left = (int)TimeSpan.ParseExact(shown, @"mm\:ss", null).TotalSeconds;
        Assert.Equal(StringUtil.ConvertTime(left - 1), TextOf("UIPhysical/Physical_Button/Time"));
        // The count stays 8 at 00:00; the life arrives one second later, and 9 starts the next
        // 1200 s countdown.
        Host.Wait(left - 1);
        Assert.Equal(("8", "00:00"), (TextOf("UIPhysical/Physical_Button/Count"), TextOf("UIPhysical/Physical_Button/Time")));
        Host.Wait(1);
        Assert.Equal("9", TextOf("UIPhysical/Physical_Button/Count"));
        Assert.StartsWith("19:5", TextOf("UIPhysical/Physical_Button/Time"));   // the next life's countdown runs
        // 1200 s more reaches 10, which hides the countdown and shows Full; Server.Tick confirms
        // that the server agrees.
        Host.Wait(1200);
        Assert.Equal("10", TextOf("UIPhysical/Physical_Button/Count"));
        Assert.NotNull(Find("UIPhysical/Physical_Button/Full"));
        Assert.Null(Find("UIPhysical/Physical_Button/Time"));
        Server.Tick();
        Assert.Equal(10, Server.Lives);
    }

    [Fact]
    public void AFullReplyEndsTheRunningCountdown()
    {
        TieClock();
        Server.Lives = 9;
        Server.LivesSince = Server.Now().AddSeconds(-1100);   // 100 s to the next life
        Launch();
        Server.Lives = 10;                                     // e.g. the wheel's stamina prize
        Single<PanelMgr>.Instance.ShowPanel<UIPhysicalPanel>();   // the bar shown again asks for the power
        Host.Wait(1);
        // At 30 frames a second, 3300 frames cover 110 s, longer than the 100 s left when the
        // count was 9, and the count is checked on every frame.
        for (int f = 0; f < 110 * 30; f++)                     // past the old countdown's end
        {
            Host.Frame();
            Assert.Equal("10", TextOf("UIPhysical/Physical_Button/Count"));
        }
    }

    [Fact]
    public void TenLivesShowFullWithoutACountdown()
    {
        Launch();
        Assert.Equal("10", TextOf("UIPhysical/Physical_Button/Count"));
        Assert.NotNull(Find("UIPhysical/Physical_Button/Full"));
        Assert.Null(Find("UIPhysical/Physical_Button/Time"));
    }

    [Theory]
    [InlineData(3)]
    [InlineData(0)]
    public void WithNoLivesStartOffersTheFreeClaimOnlyWhileOneIsLeft(int claims)
    {
        // With zero lives Start never opens the game. With 3 claims the exhaustion panel opens,
        // and closing it keeps 0 lives. With 0 claims a shortage toast shows instead.
        Server.Lives = 0;
        Server.FreeClaimsLeft = claims;
        Launch();
        Tap("StartGame/StartGame_Button");
        Host.Wait(1);
        Assert.Null(Find("idiomGamePanel"));
        Assert.Equal(claims > 0, Find("ExhaustionPanel") != null);
        if (claims > 0)
        {
            Tap("ExhaustionPanel/Close_button");
            Assert.Null(Find("ExhaustionPanel"));
            Assert.Equal(0, Server.Lives);
        }
        else Assert.Equal("体力不足!无法进行下一关", TextOf("FlapScreen(Clone)/Content"));
    }

    [Fact]
    public void TheTipsAndFreePopupsCloseByTheirButtons()
    {
        Launch();
        Tap("Physical_Button");
        Tap("PhysicalTipsPanel/Close_button");
        Assert.Null(Find("PhysicalTipsPanel"));
        foreach (var b in new[] { "Close_button", "SeeAD_button" })
        {
            // The free popup is shown again for each button, since each button closes it.
            Single<PanelMgr>.Instance.ShowPanel(new ExhaustionFreePanel());
            Tap("ExhaustionFreePanel/" + b);
            Assert.Null(Find("ExhaustionFreePanel"));
        }
    }
}
