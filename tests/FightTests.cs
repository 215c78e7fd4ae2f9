using System.Linq;
using UnityEngine;
using Xunit;

// The fight, its bosses and stages, the tap attack, fever, the effects and the skills.
public class FightTests
{
    static GameObject[] DamageTexts()
    {
        return Engine.Active().Where(go => go.name == "DamageText").ToArray();
    }

    [Fact]
    public void EnemiesWalkInAndTheHeroAndHisHelperBeatThemForCoinsAndSteps()
    {
        // An attack of 3 lets the first enemy take many hits, so its vital bar and labels can be
        // read while the fight is still going.
        Game.StartSaved(("PlayerCurAttackPoint", "3"));
        Game.Run("wait 1");
        Assert.Contains("walking in", Game.Run("show"));
        Assert.Equal("OPMRun", Game.Hero._playerSprite.GetComponent<Animator>().state);

        Game.Until(() => Game.Hero.isTriggerEnemy, 3);
        MinionObject enemy = Game.Enemy;
        Assert.Same(enemy, Game.Hero.minion);
        Assert.InRange(enemy.transform.localPosition.x, 5.4f, 6f);
        Game.Until(() => Game.Find("SubHero0").GetComponent<Animator>().state.StartsWith("SubHeroAttack"), 2);
        Game.Run("wait 0.2");
        // The name must be one of texts 215 to 238 (24 ids from 215).
        Assert.Contains(Game.Label("EnemyNameLabel"), Enumerable.Range(215, 24).Select(Game.Text));
        Assert.True(enemy.fVital < enemy.fVitalMax);
        Assert.Equal(enemy.fVital.ToString("N0"), Game.Label("VitalLabel"));
        // The slider shows vital over maximum vital, compared to 3 decimal places.
        Assert.Equal((float)enemy.fVital / enemy.fVitalMax, Game.Hero.sliderVital.GetComponent<UISlider>().value, 3);
        Assert.StartsWith("OPMAttack", Game.Hero._playerSprite.GetComponent<Animator>().state);

        double coins = Game.User.PlayerCoinMount;
        Game.Until(() => Game.User.playerStep == 1, 15);
        Assert.True(Game.User.PlayerCoinMount > coins);
        Game.Run("wait 0.25");
        // The floating text is the coins gained, formatted N0 in the current culture, e.g. a gain
        // of 1234 reads "+1,234" in English.
        Assert.Contains(DamageTexts(), text => text.GetComponent<UILabel>().text == "+" + (Game.User.PlayerCoinMount - coins).ToString("N0"));
        // The label shows playerStage plus one, so stage 0 reads 1; after one kill playerStep is
        // 1.
        Assert.Equal(Game.Text(73) + 1 + Game.Text(74) + 1 + Game.Text(75), Game.Label("StageLabel"));
        Game.Until(() => Game.Enemy != null && Game.Enemy != enemy, 2);
        // A destroyed Unity object converts to false, so this checks that the beaten enemy was
        // removed.
        Assert.False(enemy);
        Assert.Equal(0, Game.User.PlayerMedalMount);
    }

    [Fact]
    public void EachTenthStepIsABossWithAMedalTheBossEffectTheDashAndSlowMotion()
    {
        // A saved step of 20 makes the current enemy a boss (every tenth step). A high attack
        // kills it quickly, and the step moves to 21.
        Game.StartSaved(("playerStep", 20), ("PlayerCurAttackPoint", "100000"));
        Game.Until(() => Game.User.playerStep == 21, 5);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(0, Game.User._iMinionGenerator);
        Assert.EndsWith(" BossDead slow motion", Game.View());
        Assert.Equal(1, Game.User.PlayerMedalMount);
        Game.Until(() => Game.View().Contains(" MedalEffect"), 1);

        // The hero dashes off to the left past x -20. He is back at x 0 once he meets the next
        // enemy.
        Game.Until(() => Game.Hero._playerSprite.transform.localPosition.x < -20, 2);
        Assert.True(Game.Shown("Transition"));
        Game.Run("wait 1.5");
        Assert.DoesNotMatch("BossDead|slow motion", Game.View());
        Game.Until(() => Game.User._iMinionGenerator == 1 && Game.Enemy != null, 2);
        Game.Until(() => Game.Hero.isTriggerEnemy, 4);
        Assert.Equal(0f, Game.Hero._playerSprite.transform.localPosition.x);
    }

    [Fact]
    public void StepTenOfTheFirstStageGivesTheFirstMedalStoryAndStepHundredTheNextStage()
    {
        Game.StartSaved(("playerStep", 10), ("PlayerCurAttackPoint", "100000"));
        Game.Until(() => Game.User.playerStep == 11, 5);
        Game.Until(() => Game.Shown("Story"), 3);
        Assert.Equal(1, Game.User.PlayerMedalMount);
        Assert.Equal(Game.Text(240), Game.Label("StoryLabel"));
        Game.Run("tap BtnStoryClose");

        // Step 100 is the last of a stage. Beating it moves playerStage to 1, resets the step to
        // 1, and asks for a background change.
        Game.StartSaved(("playerStep", 100), ("PlayerCurAttackPoint", "100000"));
        Game.Until(() => Game.User.playerStage == 1, 5);
        Assert.Equal(1, Game.User.playerStep);
        Assert.Equal(1, Game.Hero._iNeedChangeBG);
        Game.Run("wait 0.1");
        Assert.Equal(Game.Text(73) + 2 + Game.Text(74) + 1 + Game.Text(75), Game.Label("StageLabel"));
        Assert.Equal(Game.Text(241), Game.Label("StoryLabel"));
    }

    [Fact]
    public void TheAttackButtonHitsTheEnemyNearWithCriticalsAtTheCriticalRate()
    {
        // Critical level 50 gives a 50% rate. Plain hits deal 10 and criticals 13.
        Game.StartSaved(("playerStage", 5), ("playerCriticalLevel", 50), ("playerCriticalDamageLevel", 10), ("PlayerCurAttackPoint", "10"));
        // With no enemy near, the tap counts nothing and shows no damage.
        Game.Run("tap BtnAttack", "wait 0.2");
        Assert.Equal(0, Game.User._iFeaverTapCount);
        Assert.Empty(DamageTexts());

        Game.Until(() => Game.Hero.isTriggerEnemy, 3);
        Game.Run("wait 1.1");
        ulong vital = Game.Enemy.fVital;
        for (int i = 0; i < 40; i++) Game.Run("tap BtnAttack");
        Game.Run("wait 0.2");
        Assert.Equal(40, Game.User._iFeaverTapCount);
        UILabel[] texts = DamageTexts().Select(go => go.GetComponent<UILabel>()).ToArray();
        Assert.True(texts.Length >= 40);
        // Critical texts are the ones coloured with no green.
        int critical = texts.Count(text => text.color.g == 0f);
        // At a 50% rate, anything from a quarter to three quarters of the hits is accepted.
        Assert.InRange(critical, texts.Length / 4, texts.Length * 3 / 4);
        Assert.All(texts, text => Assert.Equal(text.color.g == 0f ? "13" : "10", text.text));
        // 40 taps of at least 10 damage each make at least 400.
        Assert.True(vital - Game.Enemy.fVital >= 400);
    }

    [Fact]
    public void HitsFillTheFeverGaugeAndFeverAttacksFasterUntilItsTimeRunsOut()
    {
        Game.StartSaved(("playerStage", 5));
        Game.Until(() => Game.Hero.isTriggerEnemy, 3);
        // Fever cannot start before the gauge is full, and filling it may take up to 60 s of game
        // time.
        Game.Run("tap BtnFever");
        Assert.Equal(0, Game.User._iFeaverEnable);
        Game.Until(() => Game.User._iFeaver == 1, 60);
        Game.Run("wait 0.02");
        Assert.Equal("100.0%", Game.Label("FeverLabel"));

        Game.Run("tap BtnFever", "wait 1");
        Assert.Equal(1, Game.User._iFeaverEnable);
        Assert.Contains(" FeverAnimation", Game.View());
        Assert.True(DamageTexts().Length >= 10);
        // One second into fever the label counts the time left down. Fever must end within the
        // next 7.2 s.
        Assert.Equal("7.0Sec", Game.Label("FeverLabel"));
        Game.Until(() => Game.User._iFeaverEnable == 0, 7.2f);
        Game.Run("wait 0.02");
        Assert.DoesNotContain("FeverAnimation", Game.View());
        Assert.EndsWith("%", Game.Label("FeverLabel"));
    }

    [Fact]
    public void TouchAndHitEffectsAndDamageTextsGoAwayByThemselves()
    {
        Game.StartSaved(("playerStage", 5));
        Game.Until(() => Game.Hero.isTriggerEnemy, 3);
        Game.Run("tap BtnAttack", "touch", "wait 0.1");
        Assert.Matches(" TouchEffect.* HitEffect", Game.View());
        Assert.True(Game.Shown("DamageText"));
        Game.Run("key escape", "wait 1.2");
        Assert.DoesNotMatch("TouchEffect|HitEffect", Game.View());
        Assert.False(Game.Shown("DamageText"));
    }

    [Fact]
    public void ALearnedSkillChargesFiresFromItsButtonAndFromLevelTenByItself()
    {
        // Skill 0 is learned and fires from button skillUse1. Skill 1 at level 10 fires on its
        // own, as "Skill2".
        Game.StartSaved(("playerStage", 8), ("PlayerCurAttackPoint", "100"), ("SkillLevel0", 1), ("SkillLevel1", 10));
        Game.Until(() => Game.Hero.isTriggerEnemy, 3);
        Assert.False(Game.Enabled("skillUse1"));
        Assert.Contains("refused: skillUse1", Game.Run("tap skillUse1"));
        float charge = Game.Find("skillUse1").GetComponent<UISlider>().value;
        Game.Run("wait 1");
        // The slider falls while the skill charges.
        Assert.True(Game.Find("skillUse1").GetComponent<UISlider>().value < charge);

        Game.Until(() => Game.Enabled("skillUse1"), 3);
        Assert.Equal(Game.Text(3), Game.Label("skillUse1.Touch"));
        ulong vital = Game.Enemy.fVital;
        Game.Run("tap skillUse1", "wait 0.12");
        Assert.Equal("Skill1", Game.Find("SkillMotion").GetComponent<Animator>().trigger);
        // Firing resets the skill's current time to near zero.
        Assert.True(Game.Hero._fPlayerSkillCurTime[0] < 0.2f);
        Assert.True(vital - Game.Enemy.fVital >= (ulong)Game.Hero.GetSkillPower(0));

        Game.Until(() => Game.Find("SkillMotion").GetComponent<Animator>().trigger == "Skill2", 3);
        Assert.True(Game.Hero._fPlayerSkillCurTime[1] < 0.5f);
    }
}
