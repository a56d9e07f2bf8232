/*
 * Covers the servant merge board. Each test writes leading slot levels into the fake server and
 * opens the screen from the main screen. It then checks shown texts, EnergySystem's count, and the
 * server's slots and energy after buys, drags, merges, sales and the speed-up. Drag moves one
 * slot's item onto a target path and waits a second. Reopen leaves and re-enters, and Slots pads
 * levels to the server's twelve-slot array for equality checks. Comparing Server.Energy with the
 * local Energy confirms that the screen and the server agree.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ValnoRio;
using Xunit;

/// <summary>The servant merge screen: slots from the server, buying, dragging, the speed-up and the level-up popups.</summary>
public class ServantTests : Harness
{
    public ServantTests() => Server.Now = () => new DateTime(2024, 1, 1); // the server's clock stands, so its energy moves only by buys and sales

    void Open(params int[] slots)
    {
        // CopyTo writes from slot 0 onward only, so tests list just the leading levels.
        slots.CopyTo(Server.Slots, 0);
        Launch();
        Tap("Recruit_Button");
        Host.Wait(0.5f);
    }

    static void Reopen() { Tap("GuidSystem/Back"); Tap("Recruit_Button"); Host.Wait(0.5f); }
    static string Level(int slot) => TextOf($"Slot ({slot})/GuidItem(Clone)/Level");
    static void Drag(int slot, string onto) { Host.Drag(Find($"Slot ({slot})/GuidItem(Clone)"), Find(onto)); Host.Wait(1); }
    static double Energy => Single<EnergySystem>.Instance.EnergyCount;
    /// <summary>
    /// For example, Slots(3, 2, 1) gives 3, 2, 1 followed by nine zeros; more than 12 arguments
    /// makes a negative array length, which throws.
    /// </summary>
    static int[] Slots(params int[] first) => first.Concat(new int[12 - first.Length]).ToArray();

    [Fact]
    public void OpensWithTheServersServantsWhichEarnEnergyAndTheAudioAndBackButtonsWork()
    {
        // Levels 2 and 1 with 1234 energy show as 1.23K at 3 per second: production of 6 and 3
        // over a 3 s interval is 2 + 1 per second.
        Server.Energy = 1234;
        Open(2, 0, 1);
        Assert.Equal("2", Level(0));
        Assert.Null(Find("Slot (1)/GuidItem(Clone)"));
        Assert.Equal("1", Level(2));
        Assert.Equal("1.23K  3/秒", TextOf("QuickBuy/Energy"));
        Assert.Equal("当前等级: <color=#F7D307>Lv1</color> 小厮", TextOf("QuickBuy/Level"));
        Assert.Equal("5", TextOf("UpSpeed/Remain"));

        Host.Wait(5);   // each servant earns its level's production once in its first 3 to 5 s
        // 1234 + 6 + 3 is one production each from the level-2 and level-1 servants.
        Assert.Equal(1234 + 6 + 3, Energy);

        Tap("GuidSystem/Audio");
        Assert.Equal("AudioClose", Find("GuidSystem/Audio").GetComponent<Image>().sprite.name);
        Tap("GuidSystem/Back");
        Assert.Null(Find("GuidSystem"));
        NoErrors();
    }

    [Fact]
    public void LeavingInTheFrameAServantEarnsRaisesNoError()
    {
        Open(1);
        double before = Energy;
        // The first loop stops on the frame energy first changes, capped at 200 frames. The 89
        // frames after it put Back on the very frame of the second earning.
        for (int f = 0; f < 200 && Energy == before; f++) Host.Frame();   // its first earning
        for (int f = 0; f < 89; f++) Host.Frame();                         // the next is 3 s, 90 frames, later
        Tap("GuidSystem/Back");
        // before + 2 × 3 means that both the first earning and the one in the leaving frame
        // counted, without errors.
        Assert.Equal(before + 2 * 3, Energy);
        NoErrors();
    }

    [Theory]
    [InlineData(1.5e15, "1.50aa")]
    [InlineData(1e16, "10aa")]
    [InlineData(1e100, "10Cc")]
    public void EnergyOfSixteenDigitsAndMoreShowsItsLeadingDigitsAndUnit(double energy, string shown)
    {
        // With no servants the rate reads 0. For example, 1.5e15 shows as 1.50aa, 1e16 as 10aa and
        // 1e100 as 10Cc.
        Server.Energy = energy;
        Open();
        Assert.Equal(shown + "  0/秒", TextOf("QuickBuy/Energy"));
        NoErrors();
    }

    [Fact]
    public void ReenteringTheScreenOnItsKeptObjectLeavesOneHandlerAButton()
    {
        Open();
        Single<PanelMgr>.Instance.RemoveAll();                     // exits every panel but keeps their objects
        Tap("Recruit_Button");
        Host.Wait(0.5f);
        // One tap ending on AudioClose holds only if re-entry left a single click handler; two
        // handlers would toggle the icon back.
        Tap("GuidSystem/Audio");
        Assert.Equal("AudioClose", Find("GuidSystem/Audio").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void QuickBuyAndAShopCardChargeTheirPriceAndPlaceTheirLevelInTheFirstEmptySlot()
    {
        // Highest level 6 prices quick buy at level 2 for 250 energy. The first shop card costs
        // 100, the second is unmasked, and the third is locked until Lv.7.
        Server.HighestLevel = 6;
        Server.Energy = 1000;
        Open(3);
        Assert.Equal("250能量 Lv2", TextOf("QuickBuy/Buy/Price"));   // quick buy is four levels below the highest
        Tap("QuickBuy/Buy");
        Host.Wait(0.5f);
        Tap("GuidSystem/Shop");
        Host.Wait(1);
        var cards = Enumerable.Range(1, 11).Select(n => Find("ShopItem(Clone)", n)).ToArray();
        Assert.Equal("100", cards[0].transform.Find("Buy/Price").GetComponent<TMPro.TMP_Text>().text);
        Assert.False(cards[1].transform.Find("Mask").gameObject.activeSelf);
        Assert.Equal("Lv.7解锁", cards[2].transform.Find("Mask/Text").GetComponent<TMPro.TMP_Text>().text);
        Tap("ShopItem(Clone)/Buy");
        Host.Wait(0.5f);

        Assert.Equal(Slots(3, 2, 1), Server.Slots);   // the level-2 servant bought first stays level 2
        Assert.Equal("2", Level(1));
        Assert.Equal("1", Level(2));
        // 1000 − 250 for quick buy − 100 for the card = 650, on both the server and the screen.
        Assert.Equal(650, Server.Energy);
        Assert.Equal(650, Energy);
        NoErrors();
    }

    [Theory]
    [InlineData(500, 12, "当前格子已经满了，请合成")]
    [InlineData(50, 11, "金币不足")]
    public void ABuyWithEverySlotFullOrTooLittleEnergyPlacesAndChargesNothing(int energy, int servants, string toast)
    {
        // Case one: 12 level-1 servants fill the board, so the buy stops locally with the
        // full-board toast. Case two: 11 servants with 50 energy send the request, and the
        // shortage toast follows. Neither case changes slots or energy.
        Server.Energy = energy;
        Open(Enumerable.Repeat(1, servants).ToArray());
        Tap("QuickBuy/Buy");
        Host.Wait(0.5f);
        Assert.Contains(toast, Toasts);
        Assert.Equal(servants < 12, Logs.Exists(l => l.Contains("servant_store_records")));   // a full board asks no buy
        Assert.Equal(servants, Server.Slots.Count(l => l > 0));
        Assert.Equal(energy, Server.Energy);
        Assert.Equal(energy, Energy);
    }

    [Fact]
    public void DraggingOntoAnEmptySlotMovesOntoAnotherLevelSwapsAndElsewhereReturns()
    {
        // Slot 0 (level 1) moves into empty slot 5. It then swaps with slot 1's level 2. Dropped
        // on the Task button, it returns to slot 1, leaving levels 0, 1, 0, 0, 0, 2.
        Open(1, 2);
        Drag(0, "Slot (5)");
        Assert.Null(Find("Slot (0)/GuidItem(Clone)"));
        Assert.Equal("1", Level(5));
        Drag(5, "Slot (1)/GuidItem(Clone)");
        Assert.Equal("1", Level(1));
        Assert.Equal("2", Level(5));
        Drag(1, "GuidSystem/Task");
        Assert.Equal("1", Level(1));
        Assert.Equal(Slots(0, 1, 0, 0, 0, 2), Server.Slots);
        NoErrors();
    }

    [Fact]
    public void MergingTwoOfALevelMakesOneHigherAndANewHighestOpensTheUnlockPopupWhoseAdClaimsTheReward()
    {
        // Merging slot 0 into slot 1 makes a level 2, a new highest, so the unlock popup offers
        // 100. Its Ad tap credits 100 gold ingots and closes the popup.
        Open(1, 1, 1, 1);
        Drag(0, "Slot (1)/GuidItem(Clone)");
        Assert.Null(Find("Slot (0)/GuidItem(Clone)"));
        Assert.Equal("2", Level(1));
        Assert.Equal("1", Level(2));
        Assert.Equal(Slots(0, 2, 1, 1), Server.Slots);
        Assert.Equal("Lv.2 书童", TextOf("UnLockGuide/Lv"));
        Assert.Equal("恭喜获得100红包卷", TextOf("UnLockGuide/RedBag"));
        Assert.Equal("当前等级: <color=#F7D307>Lv2</color> 书童", TextOf("QuickBuy/Level"));

        Tap("UnLockGuide/Ad");
        Host.Wait(0.5f);
        Assert.Equal(100, Server.GoldIngot);
        Assert.Null(Find("UnLockGuide"));

        Reopen();                                                   // the next popup belongs to the reopened screen
        // Slot 2 into slot 3 makes a level 2, and slot 1's level 2 dropped onto it makes a level
        // 3, the next new highest, with a reward of 150.
        Drag(2, "Slot (3)/GuidItem(Clone)");
        Drag(1, "Slot (3)/GuidItem(Clone)");
        Assert.Equal("3", Level(3));
        Assert.Equal("Lv.3 杂役", TextOf("UnLockGuide/Lv"));
        Assert.Equal("恭喜获得150红包卷", TextOf("UnLockGuide/RedBag"));
        NoErrors();
    }

    [Fact]
    public void MergingAtTheTopLevelIsRefusedButSwappingWithAnotherLevelIsNot()
    {
        // Two level 11s, the top level, refuse to merge with a toast and both stay; the level 11
        // dropped on the level 3 swaps.
        Open(11, 11, 3);
        Drag(0, "Slot (1)/GuidItem(Clone)");
        Assert.Contains("当前已经满级", Toasts);
        Assert.Equal("11", Level(0));
        Assert.Equal("11", Level(1));
        Drag(0, "Slot (2)/GuidItem(Clone)");
        Assert.Equal("3", Level(0));
        Assert.Equal("11", Level(2));
    }

    [Fact]
    public void MergingIntoTwoBelowTheHighestOffersAFreeLevelUpWhoseAdRaisesTheServant()
    {
        // With highest level 4, merging two level 1s into a level 2, two below the highest, offers
        // a free raise to Lv.3 that saves 600 energy; the ad writes level 3 to slot 1 on the
        // server.
        Server.HighestLevel = 4;
        Open(1, 1);
        Drag(0, "Slot (1)/GuidItem(Clone)");
        Assert.Equal("Lv.3 杂役", TextOf("FreeUplevel/Lv"));
        Assert.Equal("节省600能量", TextOf("FreeUplevel/Spare"));
        Assert.Equal("Lv.2 书童", TextOf("FreeUplevel/Left"));
        Tap("FreeUplevel/Ad");
        Host.Wait(1);
        Assert.Null(Find("FreeUplevel"));
        Assert.Equal("3", Level(1));
        Assert.Equal(Slots(0, 3), Server.Slots);
        NoErrors();
    }

    [Fact]
    public void DraggingOntoTheShopButtonSellsForTheLevelsPrice()
    {
        // Dropping a level 2 on the quick-buy button removes it and adds 250, the level-2 price
        // seen on the quick-buy label.
        Server.Energy = 0;
        Open(0, 2);
        Drag(1, "QuickBuy/Buy");
        Assert.Null(Find("Slot (1)/GuidItem(Clone)"));
        Assert.Equal(Slots(), Server.Slots);
        Assert.Equal(250, Server.Energy);
        Assert.Equal(250, Energy);
        NoErrors();
    }

    [Fact]
    public void TheSpeedUpHalvesTheProductionIntervalFor100Seconds()
    {
        Open(1);
        Tap("GuidSystem/UpSpeed");
        Host.Wait(0.5f);
        // The popup shows five daily uses left; the ad spends one, so Remain reads 4.
        Assert.Equal("每日限加5次，剩余5次", TextOf("UpSpped/Tips"));
        Tap("UpSpped/Ad");
        Host.Wait(0.5f);
        Assert.Null(Find("UpSpped"));
        // The ad halves produtInterval from 3 to 1.5 and starts a 100 s countdown; tapping again
        // while it runs only shows a toast.
        Assert.Equal(1.5f, Single<EnergySystem>.Instance.produtInterval);
        Assert.Equal("100", TextOf("UpSpeedIma/Time"));
        Assert.Equal("加速中", TextOf("UpSpeed/Label"));
        Assert.Equal("4", TextOf("UpSpeed/Remain"));
        Tap("GuidSystem/UpSpeed");
        Assert.Contains("正在加速中哦~", Toasts);

        // After 99 s the countdown reads 1; one more second removes it, restores the label and
        // sets the interval back to 3.
        Host.Wait(99);
        Assert.Equal("1", TextOf("UpSpeedIma/Time"));
        Host.Wait(1);
        Assert.Null(Find("UpSpeedIma"));
        Assert.Equal("加速", TextOf("UpSpeed/Label"));
        Assert.Equal(3f, Single<EnergySystem>.Instance.produtInterval);

        Tap("GuidSystem/UpSpeed");                                  // leaving mid speed-up ends it
        Tap("UpSpped/Ad");
        Host.Wait(10);
        Reopen();
        Assert.Equal(3f, Single<EnergySystem>.Instance.produtInterval);
        NoErrors();
    }
}
