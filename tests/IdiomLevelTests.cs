/*
 * Plays idiom levels from start to finish against the game server. Start sets the server's stage,
 * launches the game, taps the start button and waits for the board. Tests then touch cells and
 * bottom tiles by world position and read each Word's character and its sprite name (True, NoTrue
 * or Base). In level 1 the column 杯弓蛇影 (cells 3,3 to 3,6) and the row 画蛇添足 (cells 2,4 to 5,4)
 * share 蛇 at (3,4), and its bottom tiles 蛇, 弓 and 足 lie at x 0 to 2, y -2. Beyond the board, tests
 * check the red-packet bar, the pass, explain and help panels, and the server's stage and stamina.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Issue 4: an idiom level from the main screen, its board rules, the pass screen and the red-packet bar.</summary>
public class IdiomLevelTests : Harness
{
    void Start(int stage = 1)
    {
        // The stage is written to the server before Launch, so the start button opens that level.
        Server.Stage = stage;
        Launch();
        Tap("StartGame_Button");
        Host.Wait(2);
    }

    /// <summary>The active cell or tile at a world position.</summary>
    static Word At(float x, float y) => Object.FindObjectsOfType<Word>().FirstOrDefault(w => w.gameObject.activeInHierarchy
        && (w.transform.position - new Vector3(x, y, 0)).magnitude < 0.5f);
    static void Touch(float x, float y) => Host.Touch(new Vector3(x, y, 0));
    /// <summary>Touches the shown bottom tile with that character (tiles of levels above 1 are shuffled).</summary>
    static void Fill(string ch)
    {
        // First throws when no active bottom tile shows the character, which fails the test at the
        // Fill call.
        var tile = Object.FindObjectsOfType<Word>().First(w => w.IsBottomWord && w.gameObject.activeInHierarchy && w.Word_TMP.text == ch);
        Host.Touch(tile.transform.position);
    }
    static float Bar => Find("RedPacket_Slider").GetComponent<UnityEngine.UI.Slider>().value;

    [Fact]
    public void PlaysLevelOneFromTheMainScreenToThePassAndTheServerMovesOn()
    {
        Start();
        Assert.NotNull(Find("Canvas/idiomGamePanel"));
        Assert.Null(Find("MainPanel"));
        Assert.Equal(9, Server.Lives);                          // the level's stamina
        Assert.Equal("画", At(2, 4).Word_TMP.text);
        Assert.Equal(new[] { "蛇", "弓", "足" }, new[] { 0, 1, 2 }.Select(k => At(k, -2).Word_TMP.text));
        Assert.True(At(3, 4).IsSelecting);                      // the lowest blank comes selected

        // 蛇 goes into the preselected (3,4), then the selection moves on, so 弓 and 足 land in (3,5)
        // and (5,4).
        Touch(0, -2); Touch(1, -2); Touch(2, -2);
        Host.Wait(1);
        Assert.Equal("足", At(5, 4).Word_TMP.text);
        // (3,6) holds the given 杯, so its True sprite shows that the whole column was marked
        // solved, not only the filled cells.
        Assert.Equal("True", At(3, 6).Word_SpriteRender.sprite.name);
        Assert.NotNull(Find("Canvas/GameSuceessPanel"));
        Assert.Null(Find("idiomGamePanel"));
        Assert.Equal("第1关", TextOf("Level_text"));
        // The pass reached the server, which now holds stage 2.
        Assert.Equal(2, Server.Stage);
        NoErrors();
    }

    [Fact]
    public void AWrongTileIsMarkedNotSolvedAndCanBeTakenBackOrReplaced()
    {
        Start();
        Touch(0, -2); Touch(2, -2);                               // 足 lands in 弓's cell and completes 杯弓蛇影 wrongly
        var cell = At(3, 5);
        Assert.Equal("足", cell.Word_TMP.text);
        // Only the wrong cell turns NoTrue: the column's given cell stays Base and the bar stays
        // at 0, because the idiom is complete but not solved.
        Assert.Equal("NoTrue", cell.Word_SpriteRender.sprite.name);
        Assert.True(cell.IsSelecting);
        Assert.False(cell.IsSuceess);
        Assert.Equal("Base", At(3, 6).Word_SpriteRender.sprite.name);
        Assert.Equal(0f, Bar);
        // A tile placed on the board is deactivated, so At finds nothing at its spot.
        Assert.Null(At(2, -2));

        Host.Wait(1);                                             // the shake
        Touch(3, 5);                                              // takes 足 back
        // A cleared cell shows a single space, not an empty string, and the tile goes back to its
        // own spot at (2,-2).
        Assert.Equal(" ", cell.Word_TMP.text);
        Assert.Equal("足", At(2, -2).Word_TMP.text);

        Touch(2, -2); Host.Wait(1);                               // wrong again, then 弓 replaces it
        // The wrong 足 still fills the selected cell, so touching 弓 swaps them: 弓 goes in and 足
        // returns to (2,-2).
        Touch(1, -2);
        Assert.Equal("弓", cell.Word_TMP.text);
        Assert.Equal("足", At(2, -2).Word_TMP.text);
        Assert.Equal("True", cell.Word_SpriteRender.sprite.name);
        // Each solved idiom adds 0.25 here: level 1 starts at 0, and 杯弓蛇影 is now solved.
        Assert.Equal(0.25f, Bar);
        Touch(2, -2);
        Host.Wait(1);
        Assert.NotNull(Find("GameSuceessPanel"));
        NoErrors();
    }

    [Fact]
    public void ASharedCellFilledLastCompletesBothIdioms()
    {
        Start();
        Touch(3, 5); Touch(1, -2);                                // select 弓's cell, fill it
        Touch(5, 4); Touch(2, -2);                                // select 足's cell, fill it
        // Neither fill completes an idiom, because both still lack the shared 蛇, so the bar stays
        // at 0 and the selection falls back to (3,4).
        Assert.Equal(0f, Bar);
        Assert.True(At(3, 4).IsSelecting);
        Touch(0, -2);                                             // 蛇 sits in both idioms
        Assert.All(new[] { (2, 4), (3, 3), (3, 4), (3, 5), (3, 6), (4, 4), (5, 4) }, p => Assert.Equal("True", At(p.Item1, p.Item2).Word_SpriteRender.sprite.name));
        Host.Wait(1);
        Assert.NotNull(Find("GameSuceessPanel"));
        Assert.Equal(2, Server.Stage);
    }

    [Fact]
    public void ATakenBackCellIsListedOnceSoTheLastTileGoesToTheLastBlank()
    {
        Start();
        Touch(0, -2); Touch(2, -2);                               // 蛇, then 足 wrongly in 弓's cell
        Host.Wait(1);
        Touch(3, 5); Touch(3, 4);                                 // both taken back
        // (3,5) was cleared first and (3,4) second. After 弓 and 足 are placed, the selection must
        // move on to (3,4), the only blank left, so the final 蛇 completes the board.
        Touch(3, 5); Touch(1, -2); Touch(2, -2);                  // 弓 and 足 in their cells
        Assert.True(At(3, 4).IsSelecting);
        Assert.False(At(3, 5).IsSelecting);
        Touch(0, -2);
        Host.Wait(1);
        Assert.NotNull(Find("GameSuceessPanel"));
    }

    [Fact]
    public void ARightCellOverwrittenWithAWrongTileNoLongerCountsAsRight()
    {
        Start();
        Touch(3, 5); Touch(2, -2);                                // 足 wrongly in 弓's cell
        Touch(0, -2); Host.Wait(1);                               // 蛇 right, 杯弓蛇影 flagged
        Touch(1, -2); Host.Wait(1);                               // 弓 over 蛇
        Touch(3, 5); Touch(5, 4); Touch(2, -2);                   // 足 back, into its own cell
        Assert.Equal("弓", At(3, 4).Word_TMP.text);
        // The row now reads 画弓添足. 足 is right in its own cell, but the row is not solved, so (5,4)
        // is not True and no idiom counts toward the bar.
        Assert.NotEqual("True", At(5, 4).Word_SpriteRender.sprite.name);
        Assert.Equal(0f, Bar);
    }

    [Fact]
    public void ACorrectTileDoesNotMarkAnotherWrongCellThatNeedsTheSameCharacter()
    {
        // The level file is written into the game's resources and deleted in finally, so it is
        // gone even when an assertion fails.
        var file = System.IO.Path.Combine(Resources.Root, "IdomsLevel_Data/Data/level_13.json");
        System.IO.File.WriteAllText(file, "[{\"idiomId\":1,\"grids\":[15,24,33,42],\"selectedGrids\":[0,1,0,1]},\n"
            + "{\"idiomId\":2,\"grids\":[11,20,29,38],\"selectedGrids\":[0,1,1,0]}]");   // 蛇 is a blank in both idioms
        try
        {
            Start(13);
            Touch(3, 2); Fill("足");                              // wrong in 杯弓蛇影's 蛇 cell
            Touch(2, 6); Fill("蛇");                              // right in 画蛇添足's
            Fill("弓");
            // Placing 蛇 correctly in the other idiom leaves the wrong 足 cell NoTrue, although that
            // cell also needs 蛇, and no idiom counts toward the bar.
            Assert.Equal("NoTrue", At(3, 2).Word_SpriteRender.sprite.name);
            Assert.Equal(0f, Bar);
        }
        finally { System.IO.File.Delete(file); }
    }

    [Fact]
    public void ReshuffleEmptiesTheBoardAndKeepsTheTiles()
    {
        Start(3);
        Fill("蜜");
        Assert.Equal("蜜", At(2, 3).Word_TMP.text);
        Tap("ReStart_button");
        Assert.Equal(" ", At(2, 3).Word_TMP.text);
        var tiles = Object.FindObjectsOfType<Word>().Where(w => w.IsBottomWord && w.gameObject.activeInHierarchy).ToList();
        // Reshuffle returns every tile, the placed 蜜 included, to x 0 to 3 at y -2 in some order,
        // so both lists are sorted before they are compared.
        Assert.Equal(new[] { "剑", "舟", "蜜", "釜" }, tiles.Select(w => w.Word_TMP.text).OrderBy(s => s));
        Assert.Equal(new[] { 0f, 1, 2, 3 }, tiles.Select(w => w.transform.position.x).OrderBy(x => x));
        Assert.All(tiles, w => Assert.Equal(-2f, w.transform.position.y));
        Assert.True(At(2, 3).IsSelecting);
        foreach (var ch in new[] { "蜜", "釜", "剑", "舟" }) Fill(ch);
        Host.Wait(1);
        Assert.NotNull(Find("GameSuceessPanel"));
    }

    [Fact]
    public void ReshuffleTakesTheBarBackToTheLevelsStart()
    {
        Start(2);
        Fill("公"); Touch(4, 5); Fill("龙");
        Assert.Equal(0.75f, Bar);
        Tap("ReStart_button");
        // Level 2's bar starts at 0.5, so a reshuffle returns it there, not to 0.
        Assert.Equal(0.5f, Bar);
        Fill("公"); Touch(4, 5); Fill("龙"); Fill("睛");
        Host.Wait(1);
        Assert.NotNull(Find("GetRedPacketPanel"));
    }

    [Fact]
    public void HelpShowsTheGuideStepsAndCloseAndReturnGoBack()
    {
        Start();
        Tap("Help_button");
        Assert.Null(Find("idiomGamePanel"));
        Tap("Last_button");
        // Last is tapped on the first step, and the first point keeps its True sprite.
        Assert.Equal("True", Find("Bottom_Content/Point").GetComponent<UnityEngine.UI.Image>().sprite.name);
        for (int i = 0; i < 4; i++) Tap("Next_button");
        Assert.Equal("完成所有成语即可过关！", TextOf("Tip_TMP"));
        Assert.Null(Find("Bottom_Content/Point", 1).GetComponent<UnityEngine.UI.Image>().sprite);
        // Find's second argument picks the nth Point, so the highlight has left the first point
        // and a later one shows a sprite.
        Assert.NotNull(Find("Bottom_Content/Point", 4).GetComponent<UnityEngine.UI.Image>().sprite);
        Tap("Last_button");
        Assert.Equal("填满正确的字可以完成成语！", TextOf("Tip_TMP"));
        Assert.Null(Find("shi"));                                 // the second step hid it
        Tap("GuidePanel/Close_button");
        Assert.Null(Find("GuidePanel"));
        Assert.NotNull(Find("idiomGamePanel"));
        Touch(0, -2);
        // With the guide closed the board takes touches again, and 蛇 fills the preselected (3,4).
        Assert.Equal("蛇", At(3, 4).Word_TMP.text);

        Tap("Return_button");
        // One more frame after Tap's own frame comes before the main panel and the removed
        // GameScene are checked.
        Host.Frame();
        Assert.NotNull(Find("Canvas/MainPanel"));
        Assert.Null(Find("GameScene(Clone)"));
        NoErrors();
    }

    [Fact]
    public void ThePassScreenExplainsItsIdiomsGoesOnAndGoesBackWithTheLevelMovedOn()
    {
        Start();
        Touch(0, -2); Touch(1, -2); Touch(2, -2);
        Host.Wait(1);
        Tap("IdiomExplain_button");
        // The second Idiom(Clone) entry on this pass screen is 杯弓蛇影, and tapping it opens its
        // explanation.
        Assert.Equal("杯弓蛇影", Find("Idiom(Clone)", 2).GetComponent<TMPro.TMP_Text>().text);
        Tap("Idiom(Clone)", 2);
        Assert.Equal("杯弓蛇影", TextOf("Title_text"));
        Assert.StartsWith("把映在酒杯里的弓影当成蛇", TextOf("ExplainConten_text"));
        Tap("Confirm_button");
        Assert.Null(Find("idiomExplainPanel"));

        Tap("btnNext");
        Host.Wait(2);
        Assert.Null(Find("GameSuceessPanel"));
        Assert.NotNull(Find("idiomGamePanel"));
        Assert.Equal("叶", At(1, 5).Word_TMP.text);
        Assert.Equal(3, Object.FindObjectsOfType<Word>().Count(w => w.IsBottomWord && w.gameObject.activeInHierarchy));
        // Next loads level 2 with three bottom tiles and spends one stamina point, 9 to 8.
        Assert.Equal(8, Server.Lives);
        Fill("公"); Touch(4, 5); Fill("龙"); Fill("睛");
        Host.Wait(1);
        Assert.Equal("第2关", TextOf("Level_text"));

        Tap("btnBack");
        Host.Wait(1);
        Assert.NotNull(Find("Canvas/MainPanel"));
        Assert.Null(Find("GameScene(Clone)"));
        // Going back from the level 2 pass leaves the game and the server both on stage 3.
        Assert.Equal(3, Single<GameManager>.Instance.CurrentLevel);
        Assert.Equal(3, Server.Stage);
        NoErrors();
    }

    [Fact]
    public void NextTappedTwiceBeforeTheStageReplyStartsTheLevelOnce()
    {
        Start();
        Touch(0, -2); Touch(1, -2); Touch(2, -2);
        Host.Wait(1);
        var next = Find("btnNext");
        Host.Tap(next); Host.Tap(next);                           // the reply comes a frame later
        int events = 0;
        // Subscribing after the two taps still catches the level start, because it comes only when
        // the reply arrives during the wait.
        EventManager.OnNextLevel.AddEventListener(() => events++);
        Host.Wait(2);
        Assert.Equal(1, events);
        // One OnNextLevel and stamina down by exactly one (9 to 8) show that the second tap
        // started nothing.
        Assert.Equal(8, SingletonTemplate<NetDataManager>.Instance.user.power_live);
        NoErrors();
    }

    [Fact]
    public void WithoutStaminaNextLevelShowsTheToast()
    {
        // The server starts with one stamina point and no free claims; with these values Next
        // answers with the toast below.
        Server.Lives = 1;
        Server.FreeClaimsLeft = 0;
        Start();
        Touch(0, -2); Touch(1, -2); Touch(2, -2);
        Host.Wait(1);
        Tap("btnNext");
        Assert.Contains("体力不足!无法进行下一关", TextOf("FlapScreen(Clone)/Content"));
        Host.Wait(2);
        // The pass screen stays up after the toast.
        Assert.NotNull(Find("GameSuceessPanel"));
    }

    /// <summary>Level 2 starts the bar at half; its two idioms fill it, and the bar's pass post answers the reward.</summary>
    [Theory]
    [InlineData("Open_button", 390)]
    [InlineData("Close_button", 130)]
    public void TheRedPacketBarFillsFromCompletedIdiomsAndItsRewardPanelsPost(string button, int gold)
    {
        Start(2);
        Assert.Equal(0.5f, Bar);
        Fill("公"); Touch(4, 5); Fill("龙");
        Assert.Equal(0.75f, Bar);                                 // 叶公好龙 complete
        Fill("睛");
        Host.Wait(1);
        // The pass reaches the server (stage 3) and the bar's reward panel opens on top of the
        // pass screen.
        Assert.Equal(3, Server.Stage);
        Assert.NotNull(Find("GetRedPacketPanel"));
        Assert.NotNull(Find("GameSuceessPanel"));
        Tap(button);
        Host.Wait(1);
        // Each case pairs a button with the GoldIngot total the server should hold after it: 390
        // for Open and 130 for Close.
        Assert.Equal(gold, Server.GoldIngot);
        Assert.Null(Find("GetRedPacketPanel"));
        Assert.NotNull(Find("idiomGameGetRedPacketPanel"));
        Host.Wait(3);
        // The small packet panel closes by itself within three seconds.
        Assert.Null(Find("idiomGameGetRedPacketPanel"));
        NoErrors();
    }

    [Fact]
    public void AnErrorReplyToTheBarShowsTheSmallPacketAtOnce()
    {
        Start(2);
        Fill("公"); Touch(4, 5); Fill("龙");
        Server.Stage = 5;                                         // the server no longer agrees
        Fill("睛");
        Host.Wait(1);
        // The server's error answer skips GetRedPacketPanel and shows the small packet panel
        // straight away.
        Assert.NotNull(Find("idiomGameGetRedPacketPanel"));
        Assert.Null(Find("GetRedPacketPanel"));
        NoErrors();
    }

    [Fact]
    public void OnTheMainScreenTheRedPacketOpensMoneyPanelWhoseGetShowsTheAmount()
    {
        Start(2);
        Fill("公"); Touch(4, 5); Fill("龙"); Fill("睛");
        Host.Wait(1);
        Tap("btnBack");                                           // the normal state again
        Tap("Open_button");
        Assert.Null(Find("GetRedPacketPanel"));
        // From the main screen, Open leads to MoneyPanel instead of the small packet panel, and
        // MoneyPanel's Get closes it and shows RedBagManiPanel.
        Tap("Get_button");
        Assert.Null(Find("MoneyPanel"));
        Assert.NotNull(Find("RedBagManiPanel"));
        NoErrors();
    }
}
