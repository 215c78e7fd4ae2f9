/*
 * Checks the shop tabs by starting saved games with chosen prefs, tapping tab and row buttons by
 * name, and reading the player's fields and the row labels back. Rows are named RowN, with buy
 * buttons UpN. In these tests rows 0–3 are stats, 10–11 vehicles, 20–27 costumes, 30–39 items,
 * 40–42 skills, 50 the revival and 51–60 accessories. Expected prices are written out as power
 * formulas and passed through Cost, so they format the same way as the labels.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The tabs and their rows (stats, vehicles, costumes, items, skills, accessories) and the revival.
public class MenuTests
{
    /// <summary>
    /// Builds the expected cost label: the Text(31) prefix followed by the price rounded to a whole
    /// number with group separators in the current culture, so 1800 gives the prefix plus 1,800
    /// under English formatting.
    /// </summary>
    static string Cost(double price) { return Game.Text(31) + price.ToString("N0"); }

    [Fact]
    public void EachTabButtonBringsItsTabUpAndARowOnAnotherTabIgnoresItsButton()
    {
        // Enough coins that no row is held back by price, so only which tab is up decides what a
        // tap does.
        Game.StartSaved(("PlayerCoinMount", "100000"));
        // The two arrays are parallel. The settings button has no tab of its own, so its null
        // entry is skipped in the loop and in the depth checks; it is tapped separately at the
        // end.
        string[] buttons = { "BtnLevel", "BtnSkill", "BtnTraning", "BtnCostum", "BtnItem", "BtnSetting", "BtnAccesary" };
        string[] tabs = { "TabLevel", "TabSkill", "TabTraning", "TabCostum", "TabItem", null, "TabAccesary" };
        for (int i = 0; i < buttons.Length; i++)
        {
            if (tabs[i] == null) continue;
            Game.Run("tap " + buttons[i]);
            Assert.Equal(i, Game.User._iScrollTabIndex);
            for (int j = 0; j < buttons.Length; j++)
            {
                // The selected button keeps a full red channel and the others are dimmed to
                // 128/255. The selected tab's panel sits at depth 1 and every other tab at -2.
                Assert.Equal(i == j ? 1f : 128 / 255f, Game.Find(buttons[j]).GetComponent<UISprite>().color.r);
                if (tabs[j] != null) Assert.Equal(i == j ? 1 : -2, Game.Find(tabs[j]).GetComponent<UIPanel>().depth);
            }
        }
        // The loop ends on the accessory tab, so once the rows are laid out, show lists accessory
        // rows such as Row51 and no stat rows.
        Game.Run("wait 1.2");
        Assert.DoesNotContain("Row0.Level", Game.Run("show"));
        Assert.Contains("Row51.Level", Game.Run("show"));

        // Up0 (a stat) and Up10 (a vehicle) sit on hidden tabs. Their levels stay at 0 and the
        // default 1, and the 100000 coins are untouched, so a tap reaches only the rows of the tab
        // that is up.
        Game.Run("tap Up0", "tap Up10");
        Assert.Equal(0, Game.User._playerStatLevel[0]);
        Assert.Equal(1, Game.User._iVehicleLevel[0]);
        Assert.Equal(100000, Game.User.PlayerCoinMount);

        // Settings opens a popup rather than a tab, and _iSettingClicked becomes 1 while it is
        // open.
        Game.Run("tap BtnSetting");
        Assert.True(Game.Shown("Setting"));
        Assert.Equal(1, Game.User._iSettingClicked);
    }

    [Fact]
    public void StatsCostMoreEachLevelLessWithTheShoesAndStopWhenCoinsOrLevelsRunOut()
    {
        // 2440 coins covers exactly the three purchases below: 2440 - 1800 - 180 - 409 leaves 51,
        // which is too little for the next stat level. Critical sits at 50, where its row no
        // longer sells, and AccesaryLevel7, the shoes, is at 10.
        Game.StartSaved(("PlayerCoinMount", "2440"), ("playerCriticalLevel", 50), ("AccesaryLevel7", 10));
        Game.Run("tap BtnLevel", "wait 1.2");
        Assert.Equal(Cost(1800), Game.Label("Row1.Cost"));
        Game.Run("tap Up1");
        Assert.Equal(2.3f, Game.User.GetFeaverPoint(), 3);
        Assert.Equal(Cost(180), Game.Label("Row0.Cost"));
        // Paying 180 after 1800 leaves 2440 - 1800 - 180 = 460. The first stat level raises attack
        // to 2, and the level label becomes the Text(1) prefix plus 1.
        Game.Run("tap Up0");
        Assert.Equal(460, Game.User.PlayerCoinMount);
        Assert.Equal(1, Game.User._playerStatLevel[0]);
        Assert.Equal(2, Game.User.GetPlayerAttack());
        Assert.Equal(Game.Text(1) + 1, Game.Label("Row0.Level"));
        // Next price at level 1: 2^1.7 ≈ 3.249, × 0.7 ≈ 2.274, × 200 ≈ 454.8, × 0.9 ≈ 409.3, so
        // the label reads the prefix plus 409. Likewise 180 is 200 × 0.9.
        double price = 0.7 * Math.Pow(2, 1.7f) * 200 * 0.9;
        Assert.Equal(Cost(price), Game.Label("Row0.Cost"));
        // This purchase takes the coins from 460 to 51 and raises attack to 4.
        Game.Run("tap Up0");
        Assert.Equal(4, Game.User.GetPlayerAttack());

        // After a short wait the row refreshes. With 51 coins the button's collider is off and the
        // label turns to Text(48), so the engine refuses the tap before it reaches the row.
        Game.Run("wait 0.2");
        Assert.False(Game.Enabled("Up0"));
        Assert.Equal(Game.Text(48), Game.Label("Row0.Buy"));
        Assert.Contains("refused: Up0 is disabled", Game.Run("tap Up0"));

        // At level 50 the critical row shows Text(50) and Text(36) instead of a price, and the
        // percentage stays at 50.
        Assert.False(Game.Enabled("Up3"));
        Assert.Equal(Game.Text(50), Game.Label("Row3.Buy"));
        Assert.Equal(Game.Text(36), Game.Label("Row3.Cost"));
        Assert.Equal(50, Game.User.GetCriticalPercentage());
    }

    [Fact]
    public void VehiclesAreBoughtAndUpgradedAndPayTheirCoinsWhenTheirBarIsFull()
    {
        // Vehicle 0 at level 6 is one short of the 7 that opens vehicle 1, so Row11 shows Text(49)
        // and is disabled.
        Game.StartSaved(("PlayerCoinMount", "10000"), ("VehicleLevel0", 6));
        Game.Run("wait 1.2");
        Assert.EndsWith(" Vehicle0", Game.View());
        Assert.False(Game.Enabled("Up11"));
        Assert.Equal(Game.Text(49), Game.Label("Row11.Buy"));

        // 7^1.56 ≈ 20.81, and × 0.5 × 500 that makes ≈ 5203 coins for the upgrade to level 7.
        double price = 0.5 * Math.Pow(7, 1.56f) * 500;
        Assert.Equal(Cost(price), Game.Label("Row10.Cost"));
        Game.Run("tap Up10", "wait 0.2");
        Assert.Equal(7, Game.User._iVehicleLevel[0]);
        // At level 7 vehicle 0 makes 240 coins per fill, and reaching 7 enables Up11.
        Assert.Equal(240, Game.User.GetVehicleMount(0));
        Assert.True(Game.Enabled("Up11"));
        // Buying vehicle 1 costs 1500 and adds Vehicle1 plus an UpgradeEffect to the view. Coins
        // end near 10000 - 5203 - 1500 = 3297.
        Game.Run("tap Up11");
        Assert.Equal(1, Game.User._iVehicleLevel[1]);
        Assert.EndsWith(" Vehicle0 Vehicle1 UpgradeEffect", Game.View());
        Assert.Equal(10000 - price - 1500, Game.User.PlayerCoinMount, 2);

        // ReadyToGet turns 1 when the row's bar is full (the slider reads 1). Until plays at most
        // 21 s of game time waiting for it.
        ComponentUpgrade row = Game.Find("Row10").GetComponent<ComponentUpgrade>();
        Game.Until(() => row.ReadyToGet == 1, 21);
        Assert.Equal(1f, Game.Find("Row10").GetComponent<UISlider>().value);
        double coins = Game.User.PlayerCoinMount;
        // Tapping the attack button collects the full bar: +240 coins, the +240 label, and vehicle
        // 0's make counter back to 0.
        Game.Run("tap BtnAttack");
        Assert.Equal(coins + 240, Game.User.PlayerCoinMount);
        Assert.Equal("+240", Game.Label("CoinGetLabel"));
        Assert.Equal(0f, Game.User._fCurMakeMount[0]);

        // On the next fill no tap is made, yet the 240 coins still arrive within 1.1 s, so a full
        // bar also pays out on its own.
        Game.Until(() => row.ReadyToGet == 1, 21);
        coins = Game.User.PlayerCoinMount;
        Game.Run("wait 1.1");
        Assert.Equal(coins + 240, Game.User.PlayerCoinMount);
    }

    [Fact]
    public void CostumesAreBoughtWithMedalsWornTakenOffAndStillOwnedAfterARestart()
    {
        // 700 medals covers costume 0 at 300 and costume 7 at 330, with 70 left.
        Game.StartSaved(("PlayerMedalMount", "700"));
        Game.Run("tap BtnCostum", "wait 1.2");
        Assert.Equal("x300", Game.Label("Row20.Desc"));
        // Buying costume 0 both spends the medals and wears it: the set becomes 0, two sub-heroes
        // appear in the view, and the row shows Text(45).
        Game.Run("tap Up20", "wait 0.4");
        Assert.Equal(400, Game.User.PlayerMedalMount);
        Assert.Equal(0, Game.User._playerCostumSet);
        Assert.StartsWith("view: SubHero0 SubHero1 Vehicle0", Game.View());
        Assert.Equal(Game.Text(45), Game.Label("Row20.Desc"));

        // Costume 7 costs 330 (400 → 70) and brings a third sub-hero.
        Game.Run("tap Up27", "wait 0.4");
        Assert.Equal(70, Game.User.PlayerMedalMount);
        Assert.Equal(7, Game.User._playerCostumSet);
        Assert.StartsWith("view: SubHero0 SubHero1 SubHero2 Vehicle0", Game.View());
        // Tapping the row of an owned costume wears it. Tapping the one being worn takes it off
        // and leaves _playerCostumSet at -1.
        Game.Run("tap Up20", "wait 0.4");
        Assert.Equal(0, Game.User._playerCostumSet);
        Game.Run("tap Up20", "wait 0.4");
        Assert.Equal(-1, Game.User._playerCostumSet);
        Assert.False(Game.Enabled("Up21"));
        Assert.Equal(Game.Text(57), Game.Label("Row21.Buy"));

        // The wait comes before the restart so the purchases reach the data folder. After the
        // restart costume 7 is still owned, and its row shows Text(46) with the button enabled.
        Game.Run("wait 2.1");
        Game.Start(Game.Folder);
        Game.Run("tap BtnCostum", "wait 1.3");
        Assert.True(Game.User._playerCostumEnable[7] > 0);
        Assert.Equal(Game.Text(46), Game.Label("Row27.Desc"));
        Assert.True(Game.Enabled("Up27"));
    }

    [Fact]
    public void ItemsAskBillingWhichRefusesPayAdsOnceAndRunMedalBuffsForTheirTime()
    {
        // 35 medals plus the 5 from the second ad make 40, enough for one 30-medal item but not
        // for another.
        Game.StartSaved(("PlayerMedalMount", "35"));
        Game.Run("tap BtnItem", "wait 1.2");
        // Each medal pack goes to billing, which refuses here. Each tap raises the Wait overlay,
        // which is gone 2.1 s later with no medals added.
        foreach ((string button, string sku) in new[] { ("Up30", "100"), ("Up31", "700"), ("Up39", "1500") })
        {
            Assert.Contains("billing: purchase of opm_buy_medal_" + sku + " refused", Game.Run("tap " + button));
            Assert.True(Game.Shown("Wait"));
        }
        Game.Run("wait 2.1");
        Assert.False(Game.Shown("Wait"));
        Assert.Equal(35, Game.User.PlayerMedalMount);

        double coins = Game.User.PlayerCoinMount;
        // Watching the first ad to the end pays coins and Up33 pays 5 medals. Both taps count
        // toward _iAdsClicCount = 2, and Row32 then locks behind a label starting with 29:.
        Assert.Contains("ad shown to the end", Game.Run("tap Up32"));
        Assert.True(Game.User.PlayerCoinMount > coins);
        Game.Run("tap Up33", "wait 1.2");
        Assert.Equal(40, Game.User.PlayerMedalMount);
        Assert.False(Game.Enabled("Up32"));
        Assert.StartsWith("29:", Game.Label("Row32.Buy"));
        Assert.Equal(2, Game.User._iAdsClicCount);

        // Item 0 costs 30 (40 → 10) and shows Text(56) while it runs. With 10 medals left, Row35
        // is disabled with Text(57).
        Game.Run("tap Up34", "wait 0.3");
        Assert.Equal(10, Game.User.PlayerMedalMount);
        Assert.Equal(1, Game.User._playerItemEnable[0]);
        Assert.Equal(Game.Text(56), Game.Label("Row34.Buy"));
        Assert.False(Game.Enabled("Up35"));
        Assert.Equal(Game.Text(57), Game.Label("Row35.Buy"));

        // A fresh save with item 2 running and 297 stored in itemTime2. Its buff sets the critical
        // percentage to 1.5, and within 3 s it ends, clears the flag and drops back to 1.
        Game.StartSaved(("itemEnable2", 1), ("itemTime2", 297f));
        Game.Run("wait 0.1");
        Assert.Equal(1.5, Game.User.GetCriticalPercentage());
        Game.Run("wait 3");
        Assert.Equal(0, Game.User._playerItemEnable[2]);
        Assert.Equal(1, Game.User.GetCriticalPercentage());
    }

    [Fact]
    public void SkillsAreUpgradedWithCoinsOpenAtLevelSevenOfTheOneBeforeAndStopAtThirty()
    {
        // Skill 0 at 6 keeps skill 1 closed until skill 0 reaches 7. Skill 1 at 7 already opens
        // skill 2, which sits at the top level of 30.
        Game.StartSaved(("PlayerCoinMount", "100000"), ("SkillLevel0", 6), ("SkillLevel1", 7), ("SkillLevel2", 30));
        Game.Run("tap BtnSkill", "wait 1.2");
        Assert.False(Game.Enabled("Up41"));
        Assert.Equal(Game.Text(49), Game.Label("Row41.Buy"));
        // 7^1.2 ≈ 10.33, and × 0.5 × 1000 that makes ≈ 5164, shown with the Text(122) prefix and a
        // G suffix.
        double price = 0.5 * Math.Pow(7, 1.2f) * 1000;
        Assert.Equal(Game.Text(122) + price.ToString("N0") + "G", Game.Label("Row40.Cost"));
        double power = Game.Hero.GetSkillPower(0);

        Game.Run("tap Up40", "wait 0.3");
        Assert.Equal(7, Game.User._iSkillLevel[0]);
        Assert.True(Game.Hero.GetSkillPower(0) > power);
        Assert.Equal(100000 - price, Game.User.PlayerCoinMount, 2);
        // Raising skill 0 to 7 is what lets Up41 work now.
        Game.Run("tap Up41");
        Assert.Equal(8, Game.User._iSkillLevel[1]);

        // At level 30 the cost shows Text(121), and a tap changes neither the level nor the coins.
        Assert.Equal(Game.Text(121), Game.Label("Row42.Cost"));
        double coins = Game.User.PlayerCoinMount;
        Game.Run("tap Up42");
        Assert.Equal(30, Game.User._iSkillLevel[2]);
        Assert.Equal(coins, Game.User.PlayerCoinMount);
    }

    [Fact]
    public void AccessoriesAreBoughtWithMedalsCostMoreEachLevelWorkWhereTheyCountAndStopAtTheirTop()
    {
        // Accessory 4 starts at 40, its top level. SkillLevel0 at 1 fixes the skill price that is
        // checked later.
        Game.StartSaved(("PlayerMedalMount", "2000"), ("AccesaryLevel4", 40), ("SkillLevel0", 1));
        Game.Run("tap BtnAccesary", "wait 1.2");
        // Row51 sells accessory 1 for 30 medals. After one level it costs 36, and attack reads
        // 1.01.
        Assert.Equal("x30", Game.Label("Row51.Desc"));
        Game.Run("tap Up51");
        Assert.Equal(1970, Game.User.PlayerMedalMount);
        Assert.Equal(1.01, Game.User.GetPlayerAttack(), 6);
        Assert.Equal("x36", Game.Label("Row51.Desc"));

        // Up54 is left out because accessory 4 is already at its top. One level of each other
        // accessory yields the values below, and Up60 raises accessory 10.
        Game.Run("tap Up52", "tap Up53", "tap Up55", "tap Up56", "tap Up57", "tap Up58", "tap Up59", "tap Up60");
        Assert.Equal(1.01, Game.User.GetCriticalPercentage(), 6);
        Assert.Equal(3.09, Game.User.GetCriticalDamage(), 6);
        Assert.Equal(4.95f, Game.Hero.GetWaitTime(0), 4);
        Assert.Equal(48, Game.User.GetFeaverMaxTime());
        Assert.Equal(1, Game.User._iAccesaryLevel[10]);
        Game.Run("tap BtnLevel", "wait 2.1");
        // 198 is 200 × 0.99, the stat price at level 0 with one percent off.
        Assert.Equal(Cost(198), Game.Label("Row0.Cost"));
        Game.Run("tap BtnSkill", "wait 2.1");
        // Skill 0 at level 1: 2^1.2 ≈ 2.297, × 500 ≈ 1148.7, × 0.99 ≈ 1137.2, shown as 1,137.
        Assert.Equal(Game.Text(122) + (0.5 * Math.Pow(2, 1.2f) * 1000 * 0.99).ToString("N0") + "G", Game.Label("Row40.Cost"));
        Game.Run("tap BtnTraning", "wait 2.1");
        // Vehicle 0 at its default level 1: 2^1.56 ≈ 2.949, × 250 ≈ 737.2, × 0.99 ≈ 729.8, shown
        // as 730.
        Assert.Equal(Cost(0.5 * Math.Pow(2, 1.56f) * 500 * 0.99), Game.Label("Row10.Cost"));
        Assert.StartsWith("Get 120G / 19.8sec", Game.Label("Row10.Desc"));

        Game.Run("tap BtnAccesary", "wait 0.2");
        // Accessory 4 at 40 shows Text(50), refuses the tap and keeps its level.
        Assert.False(Game.Enabled("Up54"));
        Assert.Equal(Game.Text(50), Game.Label("Row54.Buy"));
        Assert.Contains("refused: Up54", Game.Run("tap Up54"));
        Assert.Equal(40, Game.User._iAccesaryLevel[4]);
    }

    [Fact]
    public void RevivalFromStageTenResetsTheProgressForMedalsAndStartsAgain()
    {
        // playerStage 9 is not yet enough, so Row50 stays disabled with Text(58).
        Game.StartSaved(("playerStage", 9));
        Game.Run("tap BtnAccesary", "wait 0.2");
        Assert.False(Game.Enabled("Up50"));
        Assert.Equal(Game.Text(58), Game.Label("Row50.Buy"));

        // A stage 12 game with progress to be wiped (step, coins, a stat, a vehicle) and things
        // that survive a revival (an accessory, a costume).
        Game.StartSaved(("playerStage", 12), ("playerStep", 40), ("PlayerCoinMount", "5000"), ("PlayerAttackLevel", 5),
            ("VehicleLevel1", 3), ("AccesaryLevel1", 2), ("CoustumEnable0", 1));
        Game.Run("tap BtnAccesary", "wait 0.2", "tap Up50");
        // 12 / 7.5 = 1.6, 1.6^1.7 ≈ 2.223, × 70 ≈ 155.6, so the label reads +156 followed by the
        // range. The label's newline is flattened for the comparison.
        double medals = 0.7 * Math.Pow(12 / 7.5f, 1.7f) * 100;
        Assert.Equal("+" + medals.ToString("N0") + " (-20% ~ +30%)", Game.Label("RevivalMedalLabel").Replace("\n", " "));
        Game.Run("tap BtnRevivalCancel");
        Assert.False(Game.Shown("Revival"));

        // Confirming loads RevivalScene. A frame later the progress is at zero and the medals lie
        // within 80%–130% of 155.6 with 1 of slack, about 123.5 to 203.3.
        Assert.Contains("load scene: RevivalScene", Game.Run("tap Up50", "tap BtnRevivalConfirm"));
        Game.Run("wait 0.1");
        Assert.Equal(0, Game.User.playerStage);
        Assert.Equal(0, Game.User.playerStep);
        Assert.Equal(0, Game.User.PlayerCoinMount);
        Assert.Equal(0, Game.User._playerStatLevel[0]);
        Assert.Equal(0, Game.User._iVehicleLevel[1]);
        Assert.InRange(Game.User.PlayerMedalMount, medals * 0.8 - 1, medals * 1.3 + 1);
        Assert.Equal(1, Game.User._iRevivalCount);
        Assert.Equal(2, Game.User._iAccesaryLevel[1]);
        Assert.Equal(1, Game.User._playerCostumEnable[0]);
    }
}
