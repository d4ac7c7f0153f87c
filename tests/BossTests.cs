/*
 * Drives the boss fights through Play's command strings and checks the result in the BossManager,
 * GameManger and GameSetting statics, in PlayerPrefs and in the text the UI shows. Fight starts
 * from the menu with a fixed seed, sets bossModeIndex and presses the boss-mode button. For bosses
 * 1 and 2 it then also plays the opening run until contact. TapUntilTheBossDies attacks until
 * bossLifeValue reaches zero. BossTip and CardTip read the tip texts that the refresh and card
 * tests compare with exact strings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BossTests
{
    /// <summary>
    /// This reads the boss tip's child 1, then that child's child 2, so the exact strings asserted
    /// below depend on that layout.
    /// </summary>
    static string BossTip() { return Uimanager._instance.bossTip.transform.GetChild(1).GetChild(2).GetComponent<Text>().text; }
    static string CardTip() { return GameManger._instance.tipPanel.GetComponent<TipPanel>().tipText.text; }

    /// <summary>From the menu into the fight with the current boss (a seed that puts an enemy next, which carries the boss's attacks);
    /// WangNian and TanNian open on a run: the hero taps along its floors, jumping the gaps, until the contact.</summary>
    static void Fight(int boss = 0)
    {
        Play.Menu();
        // The index has to be set before the button is pressed, because the button loads that
        // boss's scene: boss 2 loads build index 6.
        GameSetting.bossModeIndex = boss;
        // Seed 2 fixes the random draws, so an enemy is ahead when the fight opens.
        Random.InitState(2);
        Play.Do("send Uimanager OnBossModeButtonDown", "wait 1.2");
        // Only bosses 1 and 2 open with a run while isBossMove is true. Each pass jumps a kongdi
        // gap or attacks, then waits 0.3 s, and the loop stops after 50 passes if contact never
        // comes.
        for (int i = 0; i < 50 && (boss == 1 || boss == 2) && BossManager._instance.isBossMove; i++)
            Play.Do("send playercontrol " + (floorcreat.enmylist[0].CompareTag("kongdi") ? "OnJumpButtonDown" : "OnAttackButtonDown"), "wait 0.3");
    }

    static void TapUntilTheBossDies()
    {
        // At most 100 taps, stopping once bossLifeValue is zero or less. The 4 s wait lets the
        // game-over sequence finish before the caller checks GameOver and isSuccess.
        for (int i = 0; i < 100 && BossManager._instance.bossLifeValue > 0; i++) Play.Do("send playercontrol OnAttackButtonDown");
        Play.Do("wait 4");
    }

    [Fact]
    public void BossModeOpensTheCurrentBossAndAWonHuntShowsTheRefreshTipInstead()
    {
        Fight();
        Assert.Equal("ZhiNian", SceneManager.GetActiveScene().name);
        Assert.True(BossManager._instance.isZhiNianBoss);
        TapUntilTheBossDies();
        Assert.True(GameManger.GameOver);
        Assert.True(GameManger._instance.isSuccess);
        // The won hunt is stored as isBossShoulie in PlayerPrefs, so it is still there after the
        // restart below.
        Assert.Equal(1, PlayerPrefs.GetInt("isBossShoulie"));
        Play.Restart();
        // The 7 s wait covers the loading scenes. Pressing boss mode again then keeps the menu
        // (build index 2) and shows the refresh tip instead of loading a fight.
        Play.Do("wait 7", "send Uimanager OnBossModeButtonDown", "wait 1.2");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Uimanager._instance.bossTip.activeSelf);
        Assert.Equal("快速刷新BOSS", BossTip());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void EachTapTakesTheHerosAttackFromTheBossAndItsBars(int boss)
    {
        Fight(boss);
        // Boss scenes take build indexes in the order of bossModeIndex, from 4 for boss 0 to 7 for
        // boss 3.
        Assert.Equal(4 + boss, SceneManager.GetActiveScene().buildIndex);
        BossManager bm = BossManager._instance;
        Play.Do("send playercontrol OnAttackButtonDown");
        float hit = playercontrol._instance.playerDamage;
        // playerDamage is read after the tap, and the range accepts any hit from 50 to 80.
        Assert.InRange(hit, 50, 80);
        // The boss starts with 3000 life, and the yellow bar shows the top 1000 of it. A hit of 60
        // leaves 2940 life and a yellow bar of 940.
        Assert.Equal(3000 - hit, bm.bossLifeValue);
        Assert.Equal(1000 - hit, bm.bossLifeSliderYellow.value);
        while (bm.bossLifeValue >= 1000) Play.Do("send playercontrol OnAttackButtonDown");
        // Once life is under 1000, the yellow and violet bars are empty and only the red bar is
        // left, showing at least 1 and at most the remaining life.
        Assert.Equal(0, bm.bossLifeSliderYellow.value);
        Assert.Equal(0, bm.bossLifeSliderViolet.value);
        Assert.InRange(bm.bossLifeSliderRed.value, 1, bm.bossLifeValue);
        // The hunt flag stays false while the boss lives and turns true only when it dies.
        Assert.False(GameSetting.isBossShoulie);
        TapUntilTheBossDies();
        Assert.True(GameSetting.isBossShoulie);
        Assert.True(GameManger._instance.isSuccess);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void WangNianAndTanNianHitBackThroughTheEnemyAheadInTheirFirstContactAndCanBeBeaten(int boss)
    {
        Fight(boss);
        // The opening loop must have ended by reaching contact, not by running out of passes.
        Assert.False(BossManager._instance.isBossMove);
        bool hit = false; // the first attack comes 3.5 s into the contact and lands 0.5 s later
        // 252 frames of 1/60 s make 4.2 s, which is past the 4 s at which the first attack lands.
        // Any single frame whose life drop is 2 or more counts as that hit.
        for (int i = 0; i < 252; i++)
        {
            float life = GameManger.num_lifetime;
            Play.Do("wait 0.0166667");
            hit |= life - GameManger.num_lifetime >= 2;
        }
        Assert.True(hit);
        TapUntilTheBossDies();
        Assert.True(GameManger._instance.isSuccess);
        Assert.True(GameSetting.isBossShoulie);
    }

    [Fact]
    public void AScrollRunThatEndsEarlyAtTheBossLetsTheNextScrollStartAnother()
    {
        Play.Menu();
        GameSetting.bossModeIndex = 1;
        Random.InitState(2);
        // This repeats what Fight(1) does but skips its run loop, so an item can be put ahead
        // before contact.
        Play.Do("send Uimanager OnBossModeButtonDown", "wait 1.2");
        playercontrol p = playercontrol._instance;
        ParticleSystem effect = p.texiao_juanzhou.GetComponent<ParticleSystem>();
        // Placing daoju[0] ahead makes the next attack take that item. Its first-use help panel is
        // closed right away, because it would otherwise hold the game.
        floorcreat.enmylist[0] = Object.Instantiate(p.daoju[0]);
        Play.Do("send playercontrol OnAttackButtonDown", "send GameManger CloseFrist_juanzhouMemu", "wait 2");
        Assert.False(BossManager._instance.isBossMove); // the run of 10 steps ended at the boss after 3
        // Waits up to 15 s for the boss to start moving again.
        for (int i = 0; i < 150 && !BossManager._instance.isBossMove; i++) Play.Do("wait 0.1");
        floorcreat.enmylist[0] = Object.Instantiate(p.daoju[0]);
        Play.Do("send playercontrol OnAttackButtonDown", "wait 0.1");
        // The item's particle effect still playing shows that the second item started a new run.
        Assert.False(effect.isStopped);
        float z = p.transform.position.z;
        Play.Do("wait 1");
        // The hero moves toward lower z, so more than 10 units in 1 s means it is being carried
        // along the floors.
        Assert.True(p.transform.position.z < z - 10); // the new run carries the hero along the floors
    }

    [Fact]
    public void ChenNiansLifeIsTakenByHittingTheFloorsThatComeAtTheHero()
    {
        // No opening-run loop runs here, because Fight only plays the run for bosses 1 and 2.
        Fight(4);
        Play.Do("wait 2");
        Assert.True(floorcreat.floorlist.Count > 0);
        // The move is chosen from the tag ahead: attack an enemy, jump anything else.
        string action = floorcreat.enmylist[0].CompareTag("enmy") ? "OnAttackButtonDown" : "OnJumpButtonDown";
        Play.Do("send playercontrol " + action, "wait 0.1");
        // One right move takes exactly one playerDamage off the 3000 life.
        Assert.Equal(3000 - playercontrol._instance.playerDamage, BossManager._instance.bossLifeValue);
    }

    [Fact]
    public void TheBossHitsBackAfter3Point5SecondsOfContactAndLosingEndsTheRun()
    {
        Fight();
        Assert.True(floorcreat.enmylist[0].CompareTag("enmy"));
        // With life set to 1, a single boss hit ends the run.
        GameManger.num_lifetime = 1;
        Play.Do("wait 3.5");
        // At 3.5 s the attack has started but not landed. Within the next second it lands and
        // takes the last point.
        Assert.Equal(1, GameManger.num_lifetime);
        Play.Do("wait 1");
        Assert.Equal(0, GameManger.num_lifetime);
        // The 8 s wait covers the game-over sequence before the lost fight is checked.
        Play.Do("wait 8");
        Assert.True(GameManger.GameOver);
        Assert.False(GameManger._instance.isSuccess);
        Assert.False(GameSetting.isBossShoulie);
    }

    [Fact]
    public void AfterAWonFightAFlippedCardPaysItsRewardAndItIsSaved()
    {
        Fight();
        TapUntilTheBossDies();
        int hunhuo = GameSetting.hunhuonum, pieces = GameSetting.suiPianNum;
        Play.Do("send jiuzi0 OnButtonDown");
        // The XOR needs exactly one of the two counts to grow: a card pays hunhuo or fragments,
        // never both.
        Assert.True(GameSetting.hunhuonum > hunhuo ^ GameSetting.suiPianNum > pieces);
        Assert.Equal((int)GameSetting.suiPianNum, PlayerPrefs.GetInt("suipiannum"));
        // The hunhuo count is also written into the myuser JSON kept in ObscuredPrefs.
        Assert.Contains("\"userhunhuonum\":" + GameSetting.hunhuonum, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("myuser"));
    }

    /// <summary>Flips a card; returns what it cost, given the reward it shows and where that went.</summary>
    static int Flip(string card, params string[] sends)
    {
        int hunhuo = GameSetting.hunhuonum, pieces = GameSetting.suiPianNum;
        foreach (string s in sends) Play.Do("send " + card + " " + s);
        // The reward value is read from child 1 of the card named by the card argument, under
        // MemuGameover.
        int reward = int.Parse(GameManger._instance.MemuGameover.transform.Find(card).GetChild(1).GetComponent<Text>().text);
        // With 600 hunhuo, a 500 flip showing a 50 hunhuo reward leaves 150, so the cost is 600 −
        // 150 + 50 = 500. A fragment reward adds nothing back.
        return hunhuo - GameSetting.hunhuonum + (GameSetting.suiPianNum > pieces ? 0 : reward);
    }

    [Fact]
    public void TwoCardsFlipFreeThenEachAsksItsPriceOfFlipsTimes250OrSaysThereIsTooLittleHunhuo()
    {
        Fight();
        // Plenty of hunhuo, so nothing refuses the free flips.
        GameSetting.hunhuonum = 1000;
        Assert.Equal(0, Flip("jiuzi0", "OnButtonDown"));
        Assert.Equal(0, Flip("jiuzi1", "OnButtonDown"));
        // The third card's price is 2 flips × 250 = 500, so 400 is too little.
        GameSetting.hunhuonum = 400;
        Play.Do("send jiuzi2 OnButtonDown");
        Assert.Equal("需要消耗500魂火", CardTip());
        // OnOK with too little hunhuo shows the shortage tip and takes nothing. A second OnOK
        // closes the panel.
        Play.Do("send jiuzi2 OnOK");
        Assert.Equal("魂火不足", CardTip());
        Assert.Equal(400, (int)GameSetting.hunhuonum);
        Play.Do("send jiuzi2 OnOK", "wait 0.3");
        Assert.False(GameManger._instance.tipPanel.activeSelf);
        GameSetting.hunhuonum = 600;
        Assert.Equal(500, Flip("jiuzi2", "OnButtonDown", "OnOK"));
        // After three flips the next price is 3 × 250 = 750.
        Assert.Equal(750, (int)GameManger._instance.jiuZiCost);
        // A card already flipped does not offer a paid flip again.
        Play.Do("wait 0.3", "send jiuzi0 OnButtonDown", "wait 0.3");
        Assert.False(GameManger._instance.tipPanel.activeSelf);
    }

    [Fact]
    public void RefreshWith3000HunhuoSavesTheNextBossOrSaysThereIsTooLittle()
    {
        Play.Menu();
        // One short of the 3000 price, so the refresh is refused and the index stays 0.
        GameSetting.hunhuonum = 2999;
        Play.Do("send Uimanager OnBossHunHuoButtonDown");
        Assert.Equal("魂火不足", BossTip());
        Assert.Equal(0, GameSetting.bossModeIndex);
        GameSetting.hunhuonum = 3500;
        // The two presses spend 3000 only once (3500 − 3000 = 500) and move the index one step,
        // from 0 to 1.
        Play.Do("send Uimanager OnBossHunHuoButtonDown", "send Uimanager OnBossHunHuoButtonDown");
        Assert.Equal(1, GameSetting.bossModeIndex);
        Assert.Equal(500, (int)GameSetting.hunhuonum);
        // After a restart both values are unchanged, which shows they were saved and not only held
        // in memory.
        Play.Restart();
        Play.Do("wait 7");
        Assert.Equal(1, GameSetting.bossModeIndex);
        Assert.Equal(500, (int)GameSetting.hunhuonum);
    }

    [Fact]
    public void RefreshByAdSavesTheNextBossAndWrapsAfterTheFifth()
    {
        Play.Menu();
        // Index 4 is the fifth boss. It is saved in PlayerPrefs and loaded again by the restart.
        PlayerPrefs.SetInt("bossModeIndex", 4);
        Play.Restart();
        Play.Do("wait 7", "send Uimanager _WatchForBossUpdate", "wait 0.1");
        Assert.Equal(0, GameSetting.bossModeIndex);
        // The -1 default would only appear if the key were missing, so the wrapped 0 must have
        // been written.
        Assert.Equal(0, PlayerPrefs.GetInt("bossModeIndex", -1));
    }
}
