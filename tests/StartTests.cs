/*
 * Starts the game from an empty data folder or a prepared save and checks the first screens, what
 * a restart reads back, the offline box, the pause flow and the periodic save. Restarts reuse
 * Game.Folder, so prefs written by one run are read by the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The first start, a later start, the offline reward, the pause and the autosave.
public class StartTests
{
    [Fact]
    public void FirstStartSavesTheDefaultsThenWalksTheTutorialAndTheIntroStory()
    {
        Game.Start();
        Game.Run("wait 0.1");
        // On first start the defaults are written to the prefs file, 1500 coins among them.
        Assert.Contains("string PlayerCoinMount 1500", File.ReadAllLines(Path.Combine(Game.Folder, "PlayerPrefs.txt")));
        Assert.Equal("1,500", Game.Label("CoinLabel"));
        Assert.Equal(Game.Text(73) + 1 + Game.Text(74) + 0 + Game.Text(75), Game.Label("StageLabel"));
        Assert.Equal("x0", Game.Label("MedalLabel"));

        UISprite page = Game.Find("Tutorial").GetComponent<UISprite>();
        Assert.Equal("tutorial_en01", page.spriteName);
        // Prev is refused on the first page. The loop pages through 2 to 8, after which Next is
        // hidden.
        Assert.Contains("refused: BtnPrev", Game.Run("tap BtnPrev"));
        for (int i = 2; i <= 8; i++)
        {
            Game.Run("tap BtnNext");
            Assert.Equal("tutorial_en0" + i, page.spriteName);
        }
        Assert.False(Game.Shown("BtnNext"));
        Game.Run("tap BtnPrev");
        Assert.Equal("tutorial_en07", page.spriteName);
        // No enemy appears while the tutorial or the story is up.
        Game.Run("wait 2");
        Assert.Null(Game.Enemy);

        Game.Run("tap BtnNext", "tap BtnEnd", "wait 0.1");
        Assert.False(Game.Shown("Tutorial"));
        Assert.Equal(Game.Text(239), Game.Label("StoryLabel"));
        Game.Run("wait 2");
        Assert.Null(Game.Enemy);

        // Closing the story starts play, and the hero engages an enemy.
        Game.Run("tap BtnStoryClose", "wait 3");
        Assert.False(Game.Shown("Story"));
        Assert.True(Game.Hero.isTriggerEnemy);
    }

    [Fact]
    public void ALaterStartReadsTheSavedGameBackInKorean()
    {
        // LANG is set only around the start and reset in finally, so later tests run in the
        // default language while the labels built here stay Korean.
        Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
        try
        {
            Game.StartSaved(("PlayerCoinMount", "12345"), ("PlayerMedalMount", "42"), ("PlayerAttackLevel", 4),
                ("playerStep", 37), ("playerStage", 2), ("CoustumEnable0", 1), ("VehicleLevel3", 2));
            Game.Run("wait 0.1");
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", null);
        }
        Assert.Equal("12,345", Game.Label("CoinLabel"));
        Assert.Equal("x42", Game.Label("MedalLabel"));
        Assert.Equal("LV.7", Game.Label("LevelLabel"));
        // Stage index 2 shows as stage 3. Costume 0 brings two sub-heroes, Vehicle3 comes from its
        // saved level and Vehicle0 from its default.
        Assert.Equal("스테이지 3 - 37단계", Game.Label("StageLabel"));
        Assert.Equal("view: SubHero0 SubHero1 Vehicle0 Vehicle3", Game.View());
    }

    [Fact]
    public void AfterFiveMinutesAwayTheFlyingBoxGivesGoldOnce()
    {
        // SaveLastTime is ten minutes back, written in the current culture's date format.
        Game.StartSaved(("SaveLastTime", DateTime.Now.AddMinutes(-10).ToString()));
        Game.Run("wait 0.5");
        Assert.False(Game.Shown("FlyingBox"));
        // The box is absent at 0.5 s but present by 21.5 s.
        Game.Run("wait 1", "wait 20");
        Assert.True(Game.Shown("FlyingBox"));

        double coins = Game.User.PlayerCoinMount;
        // One tap pays the gold, shows the same amount in FlyGoldLabel and removes the box. After
        // the popup closes, the box does not come back.
        Game.Run("tap FlyingBox");
        double gold = Game.User.PlayerCoinMount - coins;
        Assert.True(gold > 0);
        Assert.Equal("+" + gold.ToString("N0"), Game.Label("FlyGoldLabel"));
        Assert.False(Game.Shown("FlyingBox"));
        Game.Run("tap BtnFlyClose", "wait 3");
        Assert.False(Game.Shown("FlyPopup"));
        Assert.False(Game.Shown("FlyingBox"));
    }

    [Fact]
    public void EscapePausesPlayAndCancelOrEscapeGoesOnAndExitQuits()
    {
        Game.StartSaved();
        // Escape pauses: over 2 s the enemy keeps its x and all audio is muted.
        Game.Run("wait 1", "key escape");
        float x = Game.Enemy.transform.localPosition.x;
        Game.Run("wait 2");
        Assert.True(Game.Shown("Pause"));
        Assert.Equal(x, Game.Enemy.transform.localPosition.x);
        Assert.All(Game.User._audioGlobal, audio => Assert.True(audio.mute));

        // Cancel resumes: the enemy moves to a smaller x and the sound returns.
        Game.Run("tap BtnPauseCancel", "wait 0.5");
        Assert.False(Game.Shown("Pause"));
        Assert.True(Game.Enemy.transform.localPosition.x < x);
        Assert.All(Game.User._audioGlobal, audio => Assert.False(audio.mute));

        // A second escape closes the pause the first one opened, and _stopUpdate is back at 0.
        Game.Run("key escape", "key escape");
        Assert.False(Game.Shown("Pause"));
        Assert.Equal(0, Game.User._stopUpdate);

        Assert.Contains("quit", Game.Run("key escape", "tap BtnPauseExit"));
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void TheGameSavesItselfAndSendsItsAnalyticsAndARestartGoesOnWhereItStopped()
    {
        Game.StartSaved(("PlayerCurAttackPoint", "1000"));
        string output = Game.Run("wait 30");
        // The split count minus one is the number of GamePlayTime analytics lines, and 30 s yields
        // 2 or 3 of them.
        Assert.InRange(output.Split("analytics: GamePlayTime").Length - 1, 2, 3);
        Assert.True(Game.User.playerStep > 3);
        // The step and coins read after this wait are what the restart must read back.
        Game.Run("wait 2.1");
        int step = Game.User.playerStep;
        double coins = Game.User.PlayerCoinMount;

        Game.Start(Game.Folder);
        Game.Run("wait 0.1");
        Assert.Equal(step, Game.User.playerStep);
        Assert.Equal(coins, Game.User.PlayerCoinMount);
    }
}
