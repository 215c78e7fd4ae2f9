/*
 * Drives the settings popup, cloud save and load, social reporting, the rating and page popups and
 * the billing start-up. It checks both the game's fields and the lines the engine prints for
 * outside calls, such as opened URLs, scene loads, billing and leaderboard posts. Several tests
 * restart on the same data folder to see what persists, and the cloud test edits the cloud file on
 * disk between loads.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The settings, the cloud save, the leaderboards and achievements, the rating popups and billing.
public class ServiceTests
{
    /// <summary>
    /// The exact line the engine prints when the game opens the store page; FacebookPage is the
    /// matching line for the page button.
    /// </summary>
    const string StorePage = "open url: https://play.google.com/store/apps/details?id=com.elnevia.onepushman";
    const string FacebookPage = "open url: https://www.facebook.com/ElneVia/";

    static void AssertMuted(bool muted)
    {
        // Without this check Assert.All would pass on an empty list.
        Assert.NotEmpty(Game.User._audioGlobal);
        Assert.All(Game.User._audioGlobal, audio => Assert.Equal(muted, audio.mute));
    }

    [Fact]
    public void SettingsTurnTheSoundOffForGoodOpenTheirPagesAndInitAsksBeforeItWipesTheGame()
    {
        // 5000 coins, so the later wipe shows up as a return to a new game's 1500.
        Game.StartSaved(("PlayerCoinMount", "5000"));
        Game.Run("wait 0.1", "tap BtnSetting");
        Assert.Equal(Game.Text(99) + "1.58", Game.Label("VersionLabel"));
        UISprite sound = Game.Find("BtnSound").GetComponent<UISprite>();
        Assert.Equal("sprite_buttons_setting_soundOn", sound.spriteName);
        Assert.Equal(Game.Text(105), Game.Label("Caption36"));
        AssertMuted(false);
        // The sound button swaps its sprite, mutes every global audio source, and turns caption 36
        // from Text(105) to Text(106).
        Game.Run("tap BtnSound");
        Assert.Equal("sprite_buttons_setting_soundOff", sound.spriteName);
        AssertMuted(true);
        Game.Run("tap BtnClose");
        Assert.False(Game.Shown("Setting"));
        Assert.Equal(0, Game.User._iSettingClicked);
        Game.Run("tap BtnSetting");
        Assert.Equal(Game.Text(106), Game.Label("Caption36"));

        Game.Run("wait 2.1");
        // Restarting on the same folder keeps the sound off: _iSoundEnable is 0 and the sources
        // start muted.
        Game.Start(Game.Folder);
        Game.Run("wait 0.1");
        Assert.Equal(0, Game.User._iSoundEnable);
        AssertMuted(true);

        Game.Run("tap BtnSetting");
        Assert.Contains("achievements shown", Game.Run("tap BtnAchievement"));
        Assert.Contains("leaderboards shown", Game.Run("tap BtnLeaderboard"));
        Assert.Contains(FacebookPage, Game.Run("tap BtnFacebook"));
        Assert.Contains(StorePage, Game.Run("tap BtnRate"));
        // Init asks first. Cancel leaves the coins alone; OK loads DummyScene, after which the
        // game is new, with 1500 coins and the tutorial.
        Game.Run("tap BtnInit");
        Assert.True(Game.Shown("InitConfirm"));
        Game.Run("tap BtnInitConfirmCancel", "wait 0.1");
        Assert.False(Game.Shown("InitConfirm"));
        Assert.Equal(5000, Game.User.PlayerCoinMount);
        Assert.Contains("load scene: DummyScene", Game.Run("tap BtnInit", "tap BtnInitConfirmOk"));
        Game.Run("wait 0.1");
        Assert.Equal(1500, Game.User.PlayerCoinMount);
        Assert.True(Game.Shown("Tutorial"));
    }

    [Fact]
    public void ACloudSaveThenACloudLoadPutsTheSavedGameBackAndALoadOfNothingChangesNothing()
    {
        Game.StartSaved(("PlayerCoinMount", "4321"));
        // A device that writes a decimal comma: the cloud save's own commas still part its fields.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // A load before any save finds nothing in the cloud, so the coins stay at 4321.
        Game.Run("wait 2.1", "tap BtnSetting", "tap BtnLoad", "tap BtnLoadConfirmOk", "wait 0.1");
        Assert.Equal(4321, Game.User.PlayerCoinMount);

        Game.Run("wait 2.1", "tap BtnSetting", "tap BtnSave");
        Assert.True(Game.Shown("SaveConfirm"));
        // Played time counts this session's waits, 2.1 + 2.1 = 4.2 s, hence the range 4 to 5.
        Assert.InRange(PlayedSeconds(Game.Run("tap BtnSaveConfirmOk")), 4, 5);
        // CloudLabel shows Text(305) right after the save and Text(308) one frame later, by which
        // time the confirm popup is gone.
        Assert.Equal(Game.Text(305), Game.Label("CloudLabel"));
        Game.Run("wait 0.02");
        Assert.Equal(Game.Text(308), Game.Label("CloudLabel"));
        Assert.False(Game.Shown("SaveConfirm"));
        Game.Run("tap BtnCloudClose", "tap BtnClose");
        Assert.False(Game.Shown("CloudView"));

        Game.Run("tap Up10", "wait 2.1");
        Assert.True(Game.User.PlayerCoinMount < 4321);
        // Cancelling a load hides its popup and leaves _stopUpdate at 0, so play goes on.
        Game.Run("tap BtnSetting", "tap BtnLoad", "tap BtnLoadConfirmCancel");
        Assert.False(Game.Shown("LoadConfirm"));
        Assert.Equal(0, Game.User._stopUpdate);
        Game.Run("tap BtnLoad", "tap BtnLoadConfirmOk");
        // A confirmed load shows Text(311), then loads DummyScene on the next frame. Afterwards
        // the coins and the vehicle level are those of the save.
        Assert.Equal(Game.Text(311), Game.Label("CloudLabel"));
        Assert.Contains("load scene: DummyScene", Game.Run("wait 0.02"));
        Game.Run("wait 0.1");
        Assert.Equal(4321, Game.User.PlayerCoinMount);
        Assert.Equal(1, Game.User._iVehicleLevel[0]);

        // A save from an older version, with fewer fields: what it holds is loaded, the rest is kept.
        string cloud = Path.Combine(Game.Folder, "cloud-SavedGame.bin");
        // Keeps the first 19 comma-separated fields plus a trailing comma. The load then restores
        // the coins, which lie among those fields, while vehicle 0 stays at the level 2 just
        // bought.
        File.WriteAllText(cloud, string.Join(",", File.ReadAllText(cloud).Split(',').Take(19)) + ",");
        Game.Run("tap Up10", "wait 2.1", "tap BtnSetting", "tap BtnLoad", "tap BtnLoadConfirmOk", "wait 0.12");
        Assert.Equal(4321, Game.User.PlayerCoinMount);
        Assert.Equal(2, Game.User._iVehicleLevel[0]);

        // The next save, in a new session, counts on from the play time of the one before.
        Game.Start(Game.Folder);
        Game.Run("wait 3", "tap BtnSetting", "tap BtnSave");
        // The earlier save's 4–5 s plus the 3 s waited here gives 7 to 8.
        Assert.InRange(PlayedSeconds(Game.Run("tap BtnSaveConfirmOk")), 7, 8);
    }

    static double PlayedSeconds(string output)
    {
        // Parsed with the invariant culture because the test switched the current culture to
        // de-DE.
        return double.Parse(Regex.Match(output, "saved game SavedGame: ([0-9.]+) s played").Groups[1].Value, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void WhenSignedInTheScoresAndAchievementsAreReported()
    {
        // Stage 1 with a strong attack, and 400 medals to pay for the costume bought at the end.
        Game.StartSaved(("playerStage", 1), ("PlayerCurAttackPoint", "100000"), ("PlayerMedalMount", "400"));
        string output = Game.Run("wait 6");
        Assert.True(Social.localUser.authenticated);
        Assert.Contains("leaderboard LEADERBOARD_ID_BOUT: ", output);
        Assert.Contains("leaderboard LEADERBOARD_ID_FEAVER_TAP: 0", output);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 2", output);
        Assert.StartsWith("SendReaderboard Success", Game.Label("DebugLabel"));
        // The first ad reports 1 to the ads leaderboard, and the first costume completes
        // achievement 003.
        Assert.Contains("leaderboard LEADERBOARD_ID_ADS: 1", Game.Run("tap BtnItem", "wait 1.2", "tap Up32"));
        Assert.Contains("achievement ACHIEVEMENT_ID_003: 100%", Game.Run("tap BtnCostum", "wait 1.2", "tap Up20"));
    }

    // Two times in three, beating the enemy at step 50 asks for a rating, or once that is answered, for a like.
    static void BeatStepFifty(params (string, object)[] values)
    {
        // Each try restarts the saved game and then reseeds Random over Start's fixed seed, so a
        // seed that brings no popup is followed by the next one; 20 seeds bound the search.
        int seed = 0;
        do
        {
            Assert.True(seed < 20);
            Game.StartSaved(values.Append(("playerStep", 50)).Append(("PlayerCurAttackPoint", "100000")).ToArray());
            UnityEngine.Random.InitState(seed++);
            // playerStep reaching 51 means the step 50 enemy was beaten, which must happen within
            // 5 s.
            Game.Until(() => Game.User.playerStep == 51, 5);
        }
        while (!Game.Shown("RatingPopup") && !Game.Shown("FBPopup"));
    }

    [Fact]
    public void AtStepFiftyTheRatingAndThenTheFacebookPopupAskNowLaterOrNever()
    {
        // With no RatingState only the rating popup comes. Later hides it and keeps the state at
        // 0, so it can come again.
        BeatStepFifty();
        Assert.False(Game.Shown("FBPopup"));
        Game.Run("tap BtnRateLater");
        Assert.False(Game.Shown("RatingPopup"));
        Assert.Equal(0, Game.User._iRatingState);

        BeatStepFifty();
        // Now opens the store page and sets RatingState 1, which is in the prefs file within 3 s.
        Assert.Contains(StorePage, Game.Run("tap BtnRateNow"));
        Assert.Equal(1, Game.User._iRatingState);
        Game.Run("wait 3");
        Assert.Contains("int RatingState 1", File.ReadAllLines(Path.Combine(Game.Folder, "PlayerPrefs.txt")));

        // With RatingState at 1 or 2 the page popup comes instead. Never sets _iFBState to 2; Now
        // opens the page and sets it to 1.
        BeatStepFifty(("RatingState", 1));
        Assert.False(Game.Shown("RatingPopup"));
        Game.Run("tap BtnFBNever");
        Assert.False(Game.Shown("FBPopup"));
        Assert.Equal(2, Game.User._iFBState);

        BeatStepFifty(("RatingState", 2));
        Assert.Contains(FacebookPage, Game.Run("tap BtnFBNow"));
        Assert.Equal(1, Game.User._iFBState);
    }

    [Fact]
    public void AtTheStartTheThreeBillingConsumeCallsRunOnceAndGrantNothing()
    {
        Game.StartSaved();
        string output = Game.Run("wait 5.5");
        // IndexOf gives -1 for a missing line, which the 0 <= check rejects. The rest requires the
        // three calls in the order 100, 700, 1500.
        int[] calls = new[] { "100", "700", "1500" }.Select(sku => output.IndexOf("billing: nothing to consume for opm_buy_medal_" + sku + "\n")).ToArray();
        Assert.True(0 <= calls[0] && calls[0] < calls[1] && calls[1] < calls[2]);
        // No billing lines in the next 6 s and still no medals: the calls run once and grant
        // nothing.
        Assert.DoesNotContain("billing", Game.Run("wait 6"));
        Assert.Equal(0, Game.User.PlayerMedalMount);
    }
}
