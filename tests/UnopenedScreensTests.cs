/*
 * Opens screens directly through the panel manager after a launch and checks each one's buttons,
 * self-closing rewards, timed animations and the stub server's counters. It then plays the
 * falling-envelope game over two rounds and moves a hand-made bubble on a shifted canvas. Last, it
 * switches scenes through GameRoot's SceneSystem. Panels stay in the scene until a tap or a timer
 * removes them, so the checks look each one up by path after every step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The screens and parts no button opens: shown by a call, each from its prefab (a bubble by hand), doing what its code says.</summary>
public class UnopenedScreensTests : Harness
{
    /// <summary>
    /// This is the panel manager singleton that every test shows and hides panels through.
    /// </summary>
    static PanelMgr Panels => Single<PanelMgr>.Instance;

    [Fact]
    public void EachScreenOpensFromItsPrefabAndItsButtonsLeadOn()
    {
        // Stage 4 sets the box reward checked below: 50 + 10 × 4 = 90 gold ingots.
        Server.Stage = 4;
        Launch();

        Panels.ShowPanel(new SignInPanel());                        // days 1-6 ticked, day 7 lit
        for (int d = 1; d <= 6; d++)
            Assert.True(Find($"Day{d}/2/Tick") != null && Find($"Day{d}/2/Glow") != null, "day " + d);
        Assert.Equal(Color.green, Find("Day7/1/Reward").GetComponent<Image>().color);
        Tap("SignInPanel/Close_button");
        Assert.Null(Find("SignInPanel"));
        Panels.ShowPanel(new SignInPanel());
        // Claiming closes sign-in and opens a red bag that is gone three seconds later.
        Tap("SignInPanel/Get_button");
        Assert.Null(Find("SignInPanel"));
        Assert.NotNull(Find("RedBagManiPanel"));
        Host.Wait(3);
        Assert.Null(Find("RedBagManiPanel"));

        Panels.ShowPanel(new RankPanel());
        Tap("RankPanel/Money_toggle");
        Assert.True(Find("Money_toggle").GetComponent<Toggle>().isOn);
        Tap("Canvas/RankPanel");                                    // the panel itself closes it
        Assert.Null(Find("RankPanel"));

        Panels.ShowPanel(new BoxPanel());
        Tap("BoxPanel/Close_button");
        Assert.Null(Find("BoxPanel"));
        Panels.ShowPanel(new BoxPanel());
        Tap("BoxPanel/Get_button");
        Assert.Null(Find("BoxPanel"));
        Assert.NotNull(Find("idiomGameGetRedPacketPanel"));
        Host.Wait(3);                                               // the reward closes itself
        Assert.Null(Find("idiomGameGetRedPacketPanel"));
        Assert.Equal(90, Server.GoldIngot);                         // 50 + 10 x level 4
        Assert.Contains("GetTreasureAward-------------90", Logs);

        Panels.ShowPanel(new RankUpCongratulationPanel());
        Host.Wait(0.5f);
        // The scale is compared to three decimals and must have reached 0.7 half a second after
        // opening.
        Assert.Equal(0.7f, Find("RankUpCongratulationPanel/Board").transform.localScale.x, 3);   // popped up
        Tap("RankUpCongratulationPanel/Close_button");
        Assert.Null(Find("RankUpCongratulationPanel"));
        Panels.ShowPanel(new RankUpCongratulationPanel());
        Tap("RankUpCongratulationPanel/Get_button");
        Assert.Null(Find("RankUpCongratulationPanel"));
        Assert.NotNull(Find("idiomGameGetRedPacketPanel"));
        Host.Wait(3);

        Panels.ShowPanel(new GrabRedPacketPanel());
        Host.Wait(1);
        Assert.Equal(20, Find("Hand_image").transform.localEulerAngles.z, 2);   // the hand has turned
        Tap("GrabRedPacketPanel/Close_button");
        Assert.Null(Find("GrabRedPacketPanel"));
        Assert.NotNull(Find("Canvas/MainPanel"));

        // The loading panel's slider and text fields must be the very Progress and Value
        // components found under it in the scene.
        Panels.ShowPanel(new GetRedBagPanel());
        Assert.NotNull(Find("Canvas/GetRedBagPanel"));
        var loading = new LoadingPanel();
        Panels.ShowPanel(loading);
        Assert.Same(Find("LoadingPanel/Progress").GetComponent<Slider>(), loading.slider);
        Assert.Same(Find("LoadingPanel/Value").GetComponent<Text>(), loading.text);
        NoErrors();
    }

    /// <summary>Taps the lowest falling packet: one that has already sent for the next.</summary>
    static void TapPacket()
    {
        // The rain's envelopes are the RedPacketRainIUI components under the game panel.
        var packets = Find("Canvas/RedPacketGamePanel").GetComponentsInChildren<RedPacketRainIUI>();
        Assert.True(packets.Length > 1);
        // Ordering by world y ascending makes First the lowest on screen. Asserting Host.Tap's
        // result makes a missed tap fail here rather than at the count.
        Assert.True(Host.Tap(packets.OrderBy(p => p.transform.position.y).First().gameObject));
    }

    [Fact]
    public void FallingEnvelopesCountEachTapAndTheTimeBarOpensTheReward()
    {
        Launch();
        // Both rounds expect the same counts and timings, so a count or bar left over from round
        // one would fail round two.
        for (int round = 0; round < 2; round++)
        {
            Panels.ShowPanel(new GrabRedPacketPanel());
            Tap("GrabRedPacketPanel/RedPacket_button");
            Assert.Null(Find("GrabRedPacketPanel"));
            Assert.Equal(GameState.MoneyRain, Single<GameManager>.Instance.gameState);
            var bar = Find("Time_Slider").GetComponent<Slider>();
            Host.Wait(1.2f);                                        // the first packet has sent for a second
            Assert.Equal(0.8f, bar.value, 3);
            for (int tap = 1; tap <= 4; tap++)                      // tapped packets go back to the pool and fall again
            {
                TapPacket();
                // Each tap adds 1000, so after the third tap the text reads 3000.
                Assert.Equal((tap * 1000).ToString(), TextOf("RedPacket_Count_text"));
                Host.Wait(1);
            }
            Assert.Null(Find("GetRedPacketPanel"));
            // The taps end at 5.2 s with no reward shown. By 7.2 s the bar is at 0 and the reward
            // is up.
            Host.Wait(2);                                           // the bar runs out, a second later the reward
            Assert.Equal(0, bar.value);
            Assert.NotNull(Find("GetRedPacketPanel"));
            // Round one claims the reward through the money panel and round two only closes it.
            // Either way the game panel must be gone afterwards.
            if (round == 0)
            {
                Tap("GetRedPacketPanel/Open_button");
                Tap("MoneyPanel/Get_button");
                Assert.NotNull(Find("RedBagManiPanel"));
                Host.Wait(3);
                Assert.Null(Find("RedBagManiPanel"));
            }
            else Tap("GetRedPacketPanel/Close_button");
            Host.Frame();
            Assert.Null(Find("GetRedPacketPanel"));
            Assert.Null(Find("RedPacketGamePanel"));                // the round is over: back on the main screen
            Assert.NotNull(Find("Canvas/MainPanel"));
        }
        Tap("MoneyTree_Button");                                    // the money tree's red bag closes itself as before
        // 3.1 s is just past the three seconds the red bag takes to close.
        Host.Wait(3.1f);
        Assert.Null(Find("RedBagManiPanel"));
        NoErrors();
    }

    [Fact]
    public void OnACanvasAtTheScreensCentreEnvelopesLeaveAtTheBottomAndABubbleComesBackToItsStart()
    {
        Launch();
        var canvas = Find("Canvas").transform;
        canvas.position = new Vector3(540, 960, 0);                // where Unity puts a screen-space canvas
        var bubble = new GameObject("Bubble");
        bubble.transform.SetParent(canvas, false);
        // The bubble is placed by hand at local 0 under the moved canvas, and its path is measured
        // in local x.
        bubble.AddComponent<BubbleBoxUI>();
        Panels.ShowPanel(new GrabRedPacketPanel());
        Tap("GrabRedPacketPanel/RedPacket_button");
        // Both extremes start at 0, the bubble's starting x, so least records any move to the left
        // of it and most the furthest move to the right.
        float least = 0, most = 0;
        for (int f = 0; f < 40 * 30; f++)
        {
            Host.Frame();
            least = System.Math.Min(least, bubble.transform.localPosition.x);
            most = System.Math.Max(most, bubble.transform.localPosition.x);
            if (f == 8 * 30)                                        // the first envelopes are past the bottom, -1060 local
                Assert.All(Find("Canvas/RedPacketGamePanel").GetComponentsInChildren<RedPacketRainIUI>(),
                    p => Assert.True(p.transform.localPosition.y > -1070));
        }
        // World x 2000 less the canvas's 540 is 1460 local, and 4 units of slack give the 1456
        // bound.
        Assert.True(most > 2000 - 540 - 4);                         // out to x 2000 in the world
        // Least staying above -4 means the bubble never went more than 4 units left of its start.
        Assert.True(least > -4);                                    // and back to where it began
    }

    [Fact]
    public void SceneStatesLoadTheirScenesAndReachTheMainScreen()
    {
        Launch();
        Single<GameRoot>.CreateInstance();
        Host.Frame();                                               // GameRoot starts in MainScene
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find("Canvas/MainPanel"));

        // MainPanel is hidden by hand before the switch. The checks after it then show that
        // StartScene brings up StartPanel and not MainPanel.
        Panels.HidePanel(Panels.GetPanel<MainPanel>());
        Single<GameRoot>.Instance.SceneSystem.SetScene(new StartScene());
        Host.Frame();
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find("Canvas/StartPanel"));
        Assert.Null(Find("Canvas/MainPanel"));

        Tap("StartPanel/Play");                                     // Play: MainScene through GameRoot's SceneSystem
        // Play has to land in the Main scene with MainPanel showing, as GameRoot's first start
        // did.
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find("Canvas/MainPanel"));
        NoErrors();
    }
}
