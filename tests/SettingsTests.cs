/*
 * Checks the settings popup and the profile reply. The first test walks every settings button in
 * turn, using the clipboard, toasts, sprite names, logged URL and SDK lines, and the risk-control
 * cancel record as evidence. The second reads GameManager's fields after launch. The third covers
 * the sound toggle and AudioManger's sources.
 */
using System;
using System.Linq;
using Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The settings screen from the main screen, each of its buttons, and the profile reply it reads.</summary>
public class SettingsTests : Harness
{
    [Fact]
    public void EveryButtonOfTheSettingsScreenOpenedFromTheMainScreenDoesItsJob()
    {
        Launch();
        Tap("MainPanel/Setting_Button");
        Assert.Equal("PopupCanvas", Find("SettingPanel").transform.parent.name);
        Assert.Equal("10001", TextOf("SettingPanel/Board/tmpUid"));
        Assert.Equal("当前版本:1.0.0", TextOf("SettingPanel/Board/tmpVersion"));

        // Clearing the clipboard first means that 10001 can only come from the copy button.
        GUIUtility.systemCopyBuffer = "";
        Tap("saveBtn");
        Assert.Equal("10001", GUIUtility.systemCopyBuffer);             // the profile's id, set on GameManager
        Assert.Equal("内容已复制到当前剪贴板", Toasts.Last());

        Tap("Voice_button");
        Assert.Equal("AudioClose", Find("Voice_button").GetComponent<Image>().sprite.name);

        Tap("GamePlay_button");
        Tap("BaseGamePlay_button");
        Assert.NotNull(Find("PopupCanvas/UITurorial_Setting"));
        Tap("UITurorial_Setting/Close");
        Assert.Null(Find("UITurorial_Setting"));
        Tap("RankUPGamePlay_button");
        Assert.Equal("暂未开放，敬请期待", Toasts.Last());
        Tap("GamePlayPanel/Board/Close_button");
        Assert.Null(Find("GamePlayPanel"));

        Tap("Privacypolicy_button");
        Tap("Useragreement_button");
        Assert.Contains("OpenURL https://example.com/privacy_policy?product_id=101", Logs);   // the links getUserAgreementUrl gave
        Assert.Contains("OpenURL https://example.com/user_agreement?product_id=101", Logs);

        Tap("Feedback_button");
        Assert.Contains("SDK help(False, True, 10001)", Logs);
        // Logout hands the user id and its token to the risk-control cancel, which records them as
        // a pair.
        Tap("Logout_button");
        Assert.Equal(("10001", "token-10001"), HGRiskControlSystemCenter.LastCancel);

        Tap("SettingPanel/Board/Close_button");
        Assert.Null(Find("SettingPanel"));
        NoErrors();
    }


    [Fact]
    public void TheProfileReplySetsThePlayersIdGoldLevelAndStaminaTimerOnGameManager()
    {
        var now = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);
        // The clock moves 200 s after the server state is set and before launch; CostSeconds 1000
        // is consistent with a 1200 s life interval minus those 200 s.
        Server.Now = () => now;
        Server.Stage = 4;
        Server.GoldIngot = 250;
        Server.Lives = 6;
        now = now.AddSeconds(200);
        Launch();
        var game = Single<GameManager>.Instance;
        Assert.Equal((10001, 250, 4, 1000), (game.UID, game.gold_ingot, game.CurrentLevel, game.CostSeconds));
    }

    [Fact]
    public void TheSoundButtonsSecondTapSwapsBackToTheOpenIcon()
    {
        Launch();
        Tap("Setting_Button");
        Tap("Voice_button");
        Tap("Voice_button");
        Assert.Equal("AudioOpen", Find("Voice_button").GetComponent<Image>().sprite.name);

        var audio = Single<AudioManger>.Instance;
        Assert.Equal(2, audio.GetComponents<AudioSource>().Length);     // its background and effect sources
        // The test ends once an effect plays against a button without throwing; there is no
        // assertion after it.
        audio.PlayEffectAudio(AudioType.right_Audio, Find("Voice_button").GetComponent<Button>());
    }
}
