/*
 * Drives the main screen's rewards with taps and waits after Launch. The GetMoney bar fills with
 * each tap and opens a reward panel after enough full bars. Coins are counted as GoldCoin clones
 * under the Gold node. The money tree and shake buttons open their panels, and the red-packet rain
 * runs a countdown, falling packets and a closing cash panel. Timed panels are checked just before
 * and just after their deadline to pin it down.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main screen's rewards: the coin bar, the money tree, shake and the red-packet rain.</summary>
public class MainRewardsTests : Harness
{
    static float Bar => Find("GetMoney_Slider").GetComponent<UnityEngine.UI.Slider>().value;
    /// <summary>
    /// This counts every GoldCoin clone under MainPanel/Gold, the self-thrown coin included.
    /// </summary>
    static int Coins => Find("MainPanel/Gold").GetComponentsInChildren<Transform>().Count(t => t.name == "GoldCoin(Clone)");

    static void TapMoney(int times)
    {
        for (int i = 0; i < times; i++) Tap("GetMoney_Button");
    }

    [Fact]
    public void TheThirdFullBarOpensTheRewardWhoseButtonOpensTheRedBagThatClosesItself()
    {
        Launch();
        TapMoney(7);
        // Each tap adds 1/8, so seven taps give 0.875.
        Assert.Equal(0.875f, Bar);
        TapMoney(16);
        Assert.Null(Find("RestRedPacketPanel"));
        Tap("GetMoney_Button");
        // The bar fills three times in 24 taps. After 23 taps no reward is open yet, and the 24th
        // tap both empties the bar and opens RestRedPacketPanel.
        Assert.Equal(0, Bar);
        Tap("RestRedPacketPanel/Get_button");
        Assert.Null(Find("RestRedPacketPanel"));
        Assert.NotNull(Find("Canvas/RedBagManiPanel"));
        Host.Wait(2.9f);
        Assert.NotNull(Find("RedBagManiPanel"));
        Host.Wait(0.2f);
        // The red bag is still up at 2.9 s and gone by 3.1 s, so it closes itself after about
        // three seconds.
        Assert.Null(Find("RedBagManiPanel"));
        NoErrors();
    }

    [Fact]
    public void AtMostFiveRewardsWhileTheMainScreenLives()
    {
        Launch();
        for (int i = 0; i < 5; i++)
        {
            TapMoney(24);
            Tap("RestRedPacketPanel/Close_button");
            // Each round takes 24 taps to a reward and closes it with Close_button, which still
            // leads to RedBagManiPanel.
            Assert.NotNull(Find("RedBagManiPanel"));
            Host.Wait(3.1f);
        }
        Tap("GetMoney_Button");
        Assert.Equal(0, Bar);
        TapMoney(24);
        // After the fifth reward a tap no longer moves the bar, and 24 more taps open no panel.
        Assert.Null(Find("RestRedPacketPanel"));
    }

    [Fact]
    public void ATapThrowsSixToThirteenCoinsAndTheSelfThrownCoinGoesOnAfterABurst()
    {
        Launch();
        // At launch only the self-thrown coin is on screen.
        Assert.Equal(1, Coins);
        Host.Wait(1.2f);                      // a fresh self-thrown coin
        Tap("GetMoney_Button");
        // One tap adds 6 to 13 coins to the one already in flight, hence 7 to 14.
        Assert.InRange(Coins, 7, 14);
        TapMoney(2);                          // every pooled coin in the air
        // The count caps at 14, the size of the coin pool.
        Assert.Equal(14, Coins);
        Host.Wait(3);
        // Three seconds later only the self-thrown coin is left, so it carries on after the burst.
        Assert.Equal(1, Coins);
    }

    [Fact]
    public void TheMoneyTreeOpensTheRedBagForThreeSeconds()
    {
        Launch();
        Tap("MoneyTree_Button");
        Assert.NotNull(Find("RedBagManiPanel"));
        Host.Wait(3.1f);
        Assert.Null(Find("RedBagManiPanel"));
        Assert.NotNull(Find("MainPanel"));
    }

    [Fact]
    public void ShakeOpensTheCashPanelWhoseAdShowsTheAmountAndWhoseCloseSaysItIsOver()
    {
        int over = 0;
        // The listener is added before Launch so that every OnCommonCashPanelOver raised after
        // start is counted.
        EventManager.OnCommonCashPanelOver.AddEventListener(() => over++);
        Launch();
        Tap("Shake_Button");
        Tap("UICommonCashADPanel/Bg/AD_button");
        Assert.Null(Find("UICommonCashADPanel/Bg"));
        Assert.Equal("+1321564", TextOf("SubCash(Clone)/Content"));
        Tap("SubCash(Clone)/Close_button");
        Assert.Null(Find("UICommonCashADPanel"));
        // Closing through the ad's SubCash panel does not raise the over event; the cash panel's
        // own Close below raises it once.
        Assert.Equal(0, over);

        Tap("Shake_Button");
        Assert.NotNull(Find("UICommonCashADPanel/Bg"));
        Tap("UICommonCashADPanel/Bg/Close_button");
        Assert.Null(Find("UICommonCashADPanel"));
        Assert.Equal(1, over);
        NoErrors();
    }

    /// <summary>Start, 3-2-1, packets, taps, the cash panel after five seconds; its close ends the rain.</summary>
    void PlayRain()
    {
        Tap("MoneyRain_Button");
        // The game area stays hidden until the start panel's button is tapped.
        Assert.Null(Find("RedPacketGamePanel/Game"));
        Tap("GrabRedPacketPanel/Start_button");
        Assert.Null(Find("Start_button"));
        Assert.Equal("3", TextOf("GrabRedPacketPanel/Time"));
        Host.Wait(1);
        Assert.Equal("2", TextOf("GrabRedPacketPanel/Time"));
        Host.Wait(1);
        Assert.Equal("1", TextOf("GrabRedPacketPanel/Time"));
        Host.Wait(1);
        Assert.Null(Find("GrabRedPacketPanel"));
        Assert.Equal(0.8f, Find("Game/Slider").GetComponent<UnityEngine.UI.Slider>().value);
        Host.Wait(0.5f);
        var packet = Find("Game/Point/RainyItem(Clone)");
        Assert.True(packet.transform.localPosition.y < 0);   // falling
        Tap("Game/Point/RainyItem(Clone)");
        // A tapped packet is destroyed (null by Unity's equality), and two tapped packets score
        // 2000.
        Assert.True(packet == null);
        Tap("Game/Point/RainyItem(Clone)");
        Assert.Equal("2000", TextOf("Game/Score"));
        Host.Wait(4.4f);
        Assert.Null(Find("UICommonCashADPanel"));
        Host.Wait(0.1f);
        // Counting from the end of the countdown, the cash panel is absent at 4.9 s (0.5 + 4.4)
        // and present at 5.0 s.
        Assert.NotNull(Find("UICommonCashADPanel"));
        Tap("UICommonCashADPanel/Bg/Close_button");
        // The extra frame lets the rain panel be destroyed before the checks.
        Host.Frame();
        Assert.Null(Find("RedPacketGamePanel"));
        Assert.Null(Find("UICommonCashADPanel"));
    }

    [Fact]
    public void TheRainCountsDownRainsPacketsScoresThemAndEndsWithTheCashPanelTwice()
    {
        Launch();
        PlayRain();
        // A second full rain shows that the game restarts cleanly after its cash panel is closed.
        PlayRain();
        NoErrors();
    }

    [Fact]
    public void TheRainsCloseEndsItAtOnceAndLeavesNoPacketsBehind()
    {
        Launch();
        Tap("MoneyRain_Button");
        Tap("GrabRedPacketPanel/Start_button");
        Host.Wait(4);
        Tap("RedPacketGamePanel/Close_button");
        Host.Frame();
        Assert.Null(Find("RedPacketGamePanel"));
        Assert.Null(Find("RainyItem(Clone)"));
        Host.Wait(3);
        // The rain is closed one second after the 3-second countdown. No packet is left, and no
        // cash panel appears in the next three seconds; a full rain still plays after it.
        Assert.Null(Find("UICommonCashADPanel"));
        PlayRain();
        NoErrors();
    }
}
