/*
 * Plays the run scene through Play. Run picks a difficulty from the menu with seed 7, so the
 * floors and items come out the same each time. Right and Wrong choose key X or Z from the tag of
 * the first thing ahead. Move plays the right move and closes any first-item help panel that froze
 * time. Die makes one move, empties the shield and lets life drain out. The tests read the
 * GameManger, playercontrol and GameSetting statics to check combos, drain, items, stage flights,
 * pause, death, revive, settlement, training and the time mode.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RunTests
{
    /// <summary>A second start, in the menu, then a difficulty picked: the run.</summary>
    internal static void Run(int nanDu)
    {
        Play.Menu();
        // The floors and their items are drawn at random: the same draws each time.
        Random.InitState(7);
        // Turns on the difficulty toggle and confirms. The 2 s wait covers loading the run scene
        // at build index 3.
        Play.Do("send nanDuTogoole[" + nanDu + "] set_isOn true", "send Uimanager OnSelectTogole", "wait 2");
    }

    static GameManger Gm { get { return GameManger._instance; } }
    static playercontrol P { get { return playercontrol._instance; } }

    /// <summary>The right move for what lies ahead: jump a gap, strike the rest.</summary>
    static string Right() { return floorcreat.enmylist[0].CompareTag("kongdi") ? "key X" : "key Z"; }
    /// <summary>
    /// The opposite key to Right, for example Z in front of a kongdi gap.
    /// </summary>
    static string Wrong() { return floorcreat.enmylist[0].CompareTag("kongdi") ? "key Z" : "key X"; }

    /// <summary>Death: the first move starts the drain, then the player stands still.</summary>
    internal static void Die()
    {
        // Life is checked every 0.5 s for at most 15 s. A further 1.5 s lets the game-over screen
        // appear.
        Play.Do(Right(), "wait 0.2");
        NoShield();
        for (int i = 0; i < 30 && !GameManger.GameOver; i++) Play.Do("wait 0.5");
        Play.Do("wait 1.5");
    }

    /// <summary>The right move; a first item's help panel, which stops the game, is closed.</summary>
    internal static void Move()
    {
        Play.Do(Right(), "wait 0.2");
        // timeScale 0 means an item's first help panel froze the game. Sending all three close
        // commands covers whichever panel opened.
        if (Time.timeScale == 0) Play.Do("send GameManger CloseFrist_juanzhouMemu", "send GameManger CloseFrist_wudiMemu", "send GameManger CloseFrist_xuepingMemu");
    }

    /// <summary>The first hero's skill shield, which takes a miss for 100 of its gauge, is spent.</summary>
    static void NoShield() { P.slider_skilltime_left.value = 0; }

    [Fact]
    public void ChosenDifficultyAppliesAndTheRunLoads()
    {
        Run(1);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.True(GameSetting.isZhongRen);
        // Difficulty 1 sets isZhongRen, a kouXueNum of 2 and a target of 8 levels, and stores
        // zhongren.
        Assert.Equal(2f, (float)GameSetting.kouXueNum);
        Assert.Equal(8, Gm.targetLevelNum);
        Assert.Equal(1, PlayerPrefs.GetInt("zhongren"));
    }

    [Fact]
    public void FirstLaunchPlaysTheTutorialToItsStageEnd()
    {
        Play.Fresh();
        Play.Do("wait 7");
        Assert.True(GameSetting.isJiaoCheng);
        Assert.Equal(1, Gm.targetLevelNum);
        // Moves until isfly shows the stage end has started, at most 80 times.
        for (int i = 0; i < 80 && !P.isfly; i++) Move();
        Play.Do("wait 3");
        Assert.True(Gm.isSuccess);
        Assert.True(Gm.MemuGameover.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("SuccessJiaoCheng"));
        Assert.Equal(1, PlayerPrefs.GetInt("fristopengame"));
    }

    [Fact]
    public void MovesHitOrMissByWhatLiesAheadAndBreakTheCombo()
    {
        Run(0);
        Play.Do(Right(), "wait 0.2");
        // The on-screen button scores like the keys: two right moves give combo 2 and score 2.
        Play.Do("send playercontrol " + (floorcreat.enmylist[0].CompareTag("kongdi") ? "OnJumpButtonDown" : "OnAttackButtonDown"), "wait 0.2");
        Assert.Equal(2, P.num_lianji);
        Assert.Equal(2, (int)playercontrol.score);
        float life = GameManger.num_lifetime;
        NoShield();
        Play.Do(Wrong());
        Assert.Equal(0, P.num_lianji);
        // With no shield, a wrong move resets the combo and costs 3 life at difficulty 0, checked
        // to one decimal.
        Assert.Equal(life - 3f, GameManger.num_lifetime, 1);
        Assert.True(P.miss.activeSelf);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(14, 2)]
    [InlineData(29, 4)]
    [InlineData(59, 8)]
    [InlineData(99, 14)]
    public void ComboTiersMultiplyTheScore(int combo, int times)
    {
        Run(0);
        P.num_lianji = combo;
        int score = playercontrol.score;
        Play.Do(Right());
        // Setting the combo first picks the multiplier tier for one right move: 0 gives 1 point,
        // 14 gives 2, 29 gives 4, 59 gives 8 and 99 gives 14.
        Assert.Equal(times, playercontrol.score - score);
    }

    [Theory]
    [InlineData(0, 0.5f, 3f)]
    [InlineData(2, 5f, 15.2f)]
    public void LifeDrainsAndMissesCostByDifficulty(int nanDu, float perSecond, float miss)
    {
        Run(nanDu);
        Play.Do(Right(), "wait 0.2");
        float life = GameManger.num_lifetime;
        Play.Do("wait 0.5");
        // Half a second drains perSecond × 0.5: 0.25 at difficulty 0 and 2.5 at difficulty 2.
        Assert.Equal(life - perSecond * 0.5f, GameManger.num_lifetime, 1);
        life = GameManger.num_lifetime;
        NoShield();
        Play.Do(Wrong());
        // A miss costs its amount plus one frame of drain. At difficulty 2 that is 15.2 + 5/60 ≈
        // 15.28.
        Assert.Equal(life - miss - perSecond / 60f, GameManger.num_lifetime, 1);
    }

    [Fact]
    public void PickupsHelpOnceAndApply()
    {
        Run(0);
        floorcreat.enmylist[0] = Object.Instantiate(P.daoju[2]);
        float life = GameManger.num_lifetime;
        Play.Do("key X");
        // Taking daoju[2] with X adds 100 to 102 life and pauses the game behind
        // frist_xuepingMemu. Closing the panel saves frist_xueping, so the panel shows only once.
        Assert.InRange(GameManger.num_lifetime, life + 100f, life + 102f);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Gm.frist_xuepingMemu.activeSelf);
        Play.Do("send GameManger CloseFrist_xuepingMemu", "wait 0.2");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("frist_xueping"));
        floorcreat.enmylist[0] = Object.Instantiate(P.daoju[1]);
        Play.Do("key Z");
        // Taking daoju[1] with Z turns on iswudi.
        Assert.True(P.iswudi);
    }

    [Fact]
    public void StageEndFliesOverHunhuoOrbsWithSteering()
    {
        Run(0);
        // Lowering num_creatfloor2chushi to 15 brings the stage end within 40 moves.
        floorcreat.num_creatfloor2chushi = 15;
        for (int i = 0; i < 40 && !P.isfly; i++) Move();
        Assert.True(P.isfly);
        float x = P.transform.position.x;
        // Holding X for 0.1 s during the flight steers toward larger x.
        Play.Do("key X 0.1");
        Assert.True(P.transform.position.x > x);
        Play.Do("wait 9");
        Assert.False(P.isfly);
        Assert.Equal(1, P.oncelevel);
        Assert.True(Gm.shoujihunhuonum > 0);
        // After 9 s the flight is over, oncelevel is 1, and the collected orbs are counted and
        // shown in shoujihunhuotext.
        Assert.Equal(Gm.shoujihunhuonum.ToString(), Gm.shoujihunhuotext.text);
    }

    [Fact]
    public void PauseStopsTheGameAndPlayResumesAfterTheCountdown()
    {
        Run(0);
        Play.Do("send GameManger OnPauseButtonDown", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(P.fangchuban.activeSelf);
        // After Play, a countdown keeps time at 0 with PauseText shown. About 3 s later time runs
        // again and the pause UI is hidden.
        Play.Do("send GameManger OnPlayButtonDown", "wait 2");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Gm.PauseText.activeSelf);
        Play.Do("wait 1.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(P.fangchuban.activeSelf);
        Assert.False(Gm.PauseText.activeSelf);
        Assert.False(Gm.pauseDaoJiShi.gameObject.activeInHierarchy);
    }

    [Fact]
    public void DeathEndsTheRunOnceRevivedThenSettlesAndReturnsToTheMenu()
    {
        Run(2);
        Die();
        Assert.True(GameManger.GameOver);
        Assert.True(Gm.fuHuoBtn.activeSelf);
        // The first death offers fuHuoBtn. Reviving clears GameOver and sets num_lifetime back to
        // num_blood.
        Play.Do("send GameManger _onfuhuoButtonDown", "wait 0.1");
        Assert.False(GameManger.GameOver);
        Assert.Equal(GameManger.num_blood, GameManger.num_lifetime, 0);
        int before = GameSetting.hunhuonum;
        Play.Do("wait 6");
        Die();
        // The second death offers no revive and shows the settlement menu.
        Assert.True(GameManger.GameOver);
        Assert.False(Gm.fuHuoBtn.activeSelf);
        Assert.True(Gm.MemuGameover.activeSelf);
        int earned = Gm.shoujihunhuonum;
        // Settlement adds shoujihunhuonum to hunhuonum, copies it to myuser and stores the score
        // as nowscore.
        Assert.Equal(before + earned, (int)GameSetting.hunhuonum);
        Assert.Equal((int)GameSetting.hunhuonum, (int)loadscence.myuser.userhunhuonum);
        Assert.Equal((int)playercontrol.score, ObscuredPrefs.GetInt("nowscore"));
        Play.Do("send GameManger OnHunHuoDoubleButtonDown", "wait 0.1");
        // The double button adds the earned amount once more.
        Assert.Equal(before + 2 * earned, (int)GameSetting.hunhuonum);
        System.IO.TextWriter stderr = System.Console.Error, errors = new System.IO.StringWriter();
        System.Console.SetError(errors);
        // stderr is captured during the return to the menu. 0.9 s is already past 80 % of the 1 s
        // transition.
        Play.Do("send GameManger _OnmemuButtonDown", "wait 0.9");
        System.Console.SetError(stderr);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex); // let in past 80 % of the 1 s transition
        Assert.Equal("", errors.ToString());
        string menu = Play.Do("wait 2.1", "show");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        // The menu's hunhuo text shows the total after the doubling.
        Assert.Contains("mMainHunHuoText: " + GameSetting.hunhuonum, menu);
    }

    [Fact]
    public void RestartLoadsAFreshRun()
    {
        Run(2);
        Die();
        Play.Do("send GameManger _OnRestartButtonDown", "wait 2");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.False(GameManger.GameOver);
        Assert.Equal(0, (int)playercontrol.score);
        // A restart loads scene 3 again with GameOver cleared, score 0 and new floors.
        Assert.True(floorcreat.floorlist.Count > 0);
    }

    [Theory]
    [InlineData(30, 0)]
    [InlineData(31, 5)]
    [InlineData(101, 10)]
    [InlineData(50001, 100)]
    public void SettlementAddsHunhuoByScore(int score, int bonus)
    {
        Run(0);
        playercontrol.score = score;
        // Starting the SettleScore coroutine runs its first step at once, and the asserts expect
        // the bonus set by then: 30 gives 0, 31 gives 5, 101 gives 10 and 50001 gives 100.
        Gm.StartCoroutine(Gm.SettleScore());
        Assert.Equal(bonus, (int)Gm.shoujihunhuonum);
    }

    [Fact]
    public void TrainingPlaysTheRolesStageAndSavesItsBest()
    {
        Play.Menu();
        Random.InitState(7);
        Play.Do("send Uimanager OnXueLianButtonDown bairen", "wait 2");
        Assert.True(GameSetting.isXueLianMode);
        // Training for the bairen hero plays level xuelian_num. After death and 6 s, the score is
        // saved as xueLianBaiRenScore.
        Assert.Equal(GameSetting.xuelian_num, P.cruentlevel);
        Die();
        Play.Do("wait 6");
        Assert.Equal(Gm.GetScore(), ObscuredPrefs.GetInt("xueLianBaiRenScore"));
    }

    [Fact]
    public void HundredSecondsRunOnTheClockWithStageBonus()
    {
        Run(4);
        Assert.True(Gm.isTimeMode);
        floorcreat.num_creatfloor2chushi = 15;
        Play.Do(Right(), "wait 0.5");
        // Difficulty 4 runs on a 100 s clock, which reads about 99.5 after one move and 0.5 s.
        Assert.InRange((float)Gm.timeModeTimer, 99.4f, 99.6f);
        for (int i = 0; i < 40 && !P.isfly; i++) Move();
        float clock = Gm.timeModeTimer;
        // Reaching the stage end shows a +10 bonus, and the clock stays above 90.
        Assert.Equal("+10", Gm.timeModeTimer_Ui.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        // Setting the clock to 0.5 lets it run out during the 9 s wait, and the run must be over
        // afterwards.
        Gm.timeModeTimer = 0.5f;
        Play.Do("wait 9", "key Z", "wait 3");
        Assert.True(GameManger.GameOver);
        Assert.True(clock > 90f);
    }
}
