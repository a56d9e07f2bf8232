/*
 * Drives the prize wheel through the harness by reading the wheel's z rotation, label texts, logs
 * and the stub server's counters. Spin is the shared step: it waits for one new matching log line
 * per spin, then checks where the wheel came to rest. The server's remaining draws decide whether
 * a tap spins at all.
 */
using UnityEngine;
using Xunit;

/// <summary>The prize wheel: opened from the main screen, spun to the server's prize, its popups and progress.</summary>
public class TurntableTests : Harness
{
    /// <summary>
    /// Launches and opens the wheel from the main screen, then waits a second before anything in it
    /// is looked up.
    /// </summary>
    void Open()
    {
        Launch();
        Tap("GetPhone_Button");
        Host.Wait(1);
    }

    /// <summary>Spins, waits for the wheel to stop and checks it stands on the sector, 45 degrees a sector, clockwise;
    /// each frame it turns on clockwise, never back nor a quarter turn at once as the slowdown starts.</summary>
    void Spin(int sector)
    {
        // Counting the existing matches first lets the loop stop on the first new one, even after
        // earlier spins in the same test.
        int stops = Logs.FindAll(l => l.StartsWith("获取的转盘id")).Count;
        Tap("rotateBtn");
        float z = Find("RollPanel").transform.eulerAngles.z;
        // If no new line comes within 300 frames, the loop gives up and the rest-angle check below
        // decides.
        for (int i = 0; i < 300 && Logs.FindAll(l => l.StartsWith("获取的转盘id")).Count == stops; i++)
        {
            Host.Frame();
            float now = Find("RollPanel").transform.eulerAngles.z;
            // Adding 540 keeps the operand positive and folds each step into -180 to 180, so
            // wrapping past 0 counts as a small step. For example, 10 to 350 gives 880 % 360 - 180
            // = -20, which is a 20-degree clockwise turn.
            Assert.InRange((now - z + 540) % 360 - 180, -90f, 0f);
            z = now;
        }
        Host.Frame();
        // On target this comes to 0. Sector 2 should rest near 270, and (270 + 90 + 180) % 360 -
        // 180 = 0.
        float off = (Find("RollPanel").transform.eulerAngles.z + 45 * sector + 180) % 360 - 180;
        Assert.InRange(off, -1f, 1f);
    }

    [Fact]
    public void TheMainScreenOpensTheWheelWhoseSpinStopsOnARedPacketThatCloses()
    {
        Open();
        Assert.Equal("抽奖\n30/30", TextOf("rotateBtn/LotteryTxt"));
        Assert.Equal("0/20", TextOf("grid1/Slider/Rate"));
        Assert.StartsWith("本期活动时间:", TextOf("grid2/Date"));
        Spin(0);
        Assert.Equal("抽奖\n29/30", TextOf("rotateBtn/LotteryTxt"));
        Assert.Equal("3", TextOf("UITrunRedBag/textTime"));
        Tap("UITrunRedBag/textKnow");
        Assert.Equal("恭喜获得111红包卷", TextOf("gopre/redCount"));
        Tap("gopre/closeBtn2");
        Host.Frame();
        Assert.Null(Find("UITrunRedBag"));
        Tap("UITurnTable/closeBtn");
        Host.Frame();
        Assert.Null(Find("UITurnTable"));
        Assert.NotNull(Find("MainPanel"));
        NoErrors();
    }

    /// <summary>The server's table in order: 101 106 red packet, 102 phone, 104 money card, 103 107 again, 105 108 stamina.</summary>
    [Fact]
    public void EachPrizeStopsOnItsSectorAndOpensItsPopupOrProgress()
    {
        Open();
        // Sectors by prize: 101 and 106 rest on 0, 102 on 7, 103 and 107 on 2, 104 on 5, 105 and
        // 108 on 1.
        Spin(0);                                        // 101
        Host.Wait(3);
        Tap("UITrunRedBag/closeBtn");                   // shown after 3-2-1
        Host.Frame();
        Assert.Null(Find("UITrunRedBag"));

        Spin(7);                                        // 102
        Assert.Equal("1/20", TextOf("phone/Rate"));
        // 0.05 is one shard of 20 as the slider's fraction.
        Assert.Equal(0.05f, Find("phone/Slider").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal("1/20", TextOf("grid1/Slider/Rate"));
        Tap("phone/close");
        Assert.Null(Find("phone"));

        Spin(2);                                        // 103: again, the draw is given back
        Assert.Contains(Logs, l => l == "看广告");
        Assert.Equal("抽奖\n28/30", TextOf("rotateBtn/LotteryTxt"));

        Spin(5);                                        // 104
        Assert.Equal("1/20", TextOf("money/Rate"));
        Assert.Equal("1/20", TextOf("grid2/Slider/Rate"));
        Tap("money/close");
        Assert.Null(Find("money"));

        Spin(1);                                        // 105
        // While its label still shows the countdown, the plain close button is absent.
        Assert.Null(Find("UITurnPower/closeBtn2"));
        Assert.Equal("我知道了 3", TextOf("UITurnPower/closeBtn2Know"));
        Tap("UITurnPower/closeBtn2Know");
        Host.Frame();
        Assert.Null(Find("UITurnPower"));

        Spin(0);                                        // 106
        Tap("UITrunRedBag/ADBTn");
        Tap("gopre/closeBtn2Know");
        Host.Frame();
        Assert.Null(Find("UITrunRedBag"));

        Spin(2);                                        // 107
        Assert.Null(Find("UITrunRedBag"));
        Assert.Null(Find("UITurnPower"));

        Spin(1);                                        // 108
        Host.Wait(3);
        // Three seconds on, the countdown has left the label and the close button can be tapped.
        Assert.Equal("我知道了", TextOf("UITurnPower/closeBtn2Know"));
        Tap("UITurnPower/closeBtn2");
        Host.Frame();
        Assert.Null(Find("UITurnPower"));
        // Eight spins from 30 with two draws given back leave 24. Prize 102 gave the one phone
        // shard and 104 the one money card.
        Assert.Equal((1, 1, 24), (Server.PhoneShards, Server.MoneyCards, Server.DrawsLeft));
        NoErrors();
    }

    [Fact]
    public void ASpinWithNoDrawsLeftFailsAndTheWheelStays()
    {
        Server.DrawsLeft = 0;
        Open();
        Assert.Equal("抽奖\n0/30", TextOf("rotateBtn/LotteryTxt"));
        Tap("rotateBtn");
        // The seven-second wait gives the refused request time to log. The wheel must not have
        // turned and no popup may open.
        Host.Wait(7);
        Assert.Contains(Logs, l => l == "请求上传转盘数据失败");
        Assert.DoesNotContain(Logs, l => l.StartsWith("rollID"));
        Assert.Equal(0, Find("RollPanel").transform.eulerAngles.z);
        Assert.Null(Find("UITrunRedBag"));
    }
}
