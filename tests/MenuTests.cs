/*
 * Checks the menu scene through Play: the launch sequence, ads that grant hunhuo or unlocks, hero
 * and skin choices, settings, the back key, the achievement page, and the help, about and rating
 * panels. Most tests change something, restart with Play.Restart and wait 7 s for the menu to
 * return. They then check the value again, which proves it was saved and not only held in the
 * GameSetting or Uimanager statics.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartGoesThroughLoadingToTheMenuAndTheFirstLaunchToTheTutorialRun()
    {
        // Play.Fresh starts with no saved data, so the first-launch path is taken: two loading
        // scenes of about 2 s each, then the menu, then the tutorial run at build index 3.
        Play.Fresh();
        Play.Do("wait 2");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play.Do("wait 2");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Play.Do("wait 2");
        Assert.Equal("memu 2", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("fristGame"));
        Assert.True(GameSetting.isJiaoCheng);
        Play.Do("wait 1.5");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TvAdGivesHunhuoOnceAPer15SecondsAndTheUserKeepsIt()
    {
        Play.Menu();
        // The second press 0.1 s after the first pays nothing, so the total is 300. Only a press
        // 15 s later adds another 300.
        Play.Do("send Uimanager OnWatchAdButtonDown", "wait 0.1", "send Uimanager OnWatchAdButtonDown", "wait 0.1");
        Assert.Equal(300, (int)GameSetting.hunhuonum);
        Play.Do("wait 15", "send Uimanager OnWatchAdButtonDown", "wait 0.1");
        Assert.Equal(600, (int)GameSetting.hunhuonum);
        Assert.Contains("\"userhunhuonum\":600", ObscuredPrefs.GetString("myuser"));
        Play.Restart();
        Play.Do("wait 7");
        Assert.Equal(600, (int)GameSetting.hunhuonum);
    }

    [Fact]
    public void ALockedHeroShowsItsLockAndAnUnlockedChoiceIsSaved()
    {
        Play.Menu();
        Play.Do("send Uimanager OnDaoKuangButtonDown");
        // With nothing unlocked, the press shows the daokuangjiesuo lock and does not choose the
        // hero. With jiesuo_num at 1, the same press chooses it.
        Assert.True(Uimanager._instance.daokuangjiesuo.activeSelf);
        Assert.False(GameSetting.daokuangistrue);
        GameSetting.jiesuo_num = 1;
        Play.Do("send Uimanager OnDaoKuangButtonDown", "wait 0.5");
        Assert.True(GameSetting.daokuangistrue);
        Play.Restart();
        Play.Do("wait 7");
        Assert.True(GameSetting.daokuangistrue);
        // Choosing the daokuang hero leaves bairenistrue false.
        Assert.False(GameSetting.bairenistrue);
    }

    [Fact]
    public void SkinsBrowseAndUnlockWithFragmentsOrTellThereAreTooFew()
    {
        Play.Menu();
        Play.Do("send Uimanager OnBaiRenButtonDown");
        // Invoking onClick directly steps the browser to skin 1 without a send.
        Uimanager._instance.button_nextSkin.onClick.Invoke();
        Assert.Equal(1, GameSetting.jiesuoSkinNum);
        Play.Do("send Uimanager OnHuanHuaButtonDown");
        // The show command dumps the visible UI text, where the shortage tip is looked for.
        Assert.Contains("皮肤碎片不足", Play.Do("show"));
        Assert.False(GameSetting.jiesuoSkin[1]);
        // 30 fragments is exactly the price, so unlocking leaves 0.
        GameSetting.suiPianNum = 30;
        Play.Do("send Uimanager OnHuanHuaButtonDown");
        Assert.True(GameSetting.jiesuoSkin[1]);
        Assert.Equal(0, (int)GameSetting.suiPianNum);
        Play.Restart();
        Play.Do("wait 7");
        Assert.True(GameSetting.jiesuoSkin[1]);
        // A save from before the free-unlock deadlines were kept still browses to the skin one gates (Uimanager.cs:757).
        PlayerPrefs.DeleteKey("GRTime");
        Play.Do("send Uimanager OnBaiRenButtonDown");
        while (GameSetting.jiesuoSkinNum != 12) Uimanager._instance.button_nextSkin.onClick.Invoke();
        Assert.False(Uimanager._instance.mAdUnLockTimeText.transform.parent.gameObject.activeSelf);
        // The hero gift makes the skin it unlocks current, and a restart shows it; the next skin wraps to the hero's normal
        // one, and no skin outside the hero's list is shown or shows its stats (GameSetting.cs:592, 1834).
        for (int i = 0; i < 15; i++) GameSetting.jiesuoSkin[i] = i != (int)GameSetting.RoleSkin.daokuang_GuiWu;
        Play.Do("send Uimanager _WatchForHeroGift", "wait 0.1");
        Play.Restart();
        // After the restart, skinZhuShuXing01 shows entry 2 of list_daoKuang_GuiWu. After one
        // next-skin step it does not show YuLei's entry.
        Assert.Contains("skinZhuShuXing01: " + GameSetting.list_daoKuang_GuiWu[2], Play.Do("wait 7", "show"));
        Assert.DoesNotContain("skinZhuShuXing01: " + GameSetting.list_daoKuang_YuLei[2], Play.Do("send GameSetting OnDaoKuangChangeNextSkin", "show"));
        // Covers all 18 skinRole slots: every index outside RoleDict.daokuang must be inactive.
        Assert.All(Enumerable.Range(0, 18).Where(i => !RoleDict.daokuang.Contains(i)), i => Assert.False(Uimanager._instance.skinRole[i].activeSelf));
    }

    [Fact]
    public void SettingsAreAppliedAndRestored()
    {
        Play.Menu();
        // Turning the music and sound toggles on clears musicistrue and soundeffect. Dropdown
        // value 2 gives quality level 3, and the fanzhuan toggle stores handness 1.
        Play.Do("send BgmmusicT set_isOn true", "send soundeffectT set_isOn true", "send fanzhuanT set_isOn true", "send qualityDrop set_value 2");
        Assert.False(Uimanager.musicistrue);
        Assert.False(Uimanager.soundeffect);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Play.Restart();
        Play.Do("wait 7");
        Assert.False(Uimanager.musicistrue);
        Assert.False(Uimanager.soundeffect);
        Assert.Equal(1, PlayerPrefs.GetInt("handness"));
        // The dropdown shows 2 again after the restart.
        Assert.Equal(2, Uimanager._instance.qualityDrop.value);
    }

    [Fact]
    public void TheSecondBackKeyPressEndsTheGame()
    {
        Play.Menu();
        Play.Do("key Escape", "wait 0.1");
        // One Escape does not quit. A second press 0.1 s later requests the quit.
        Assert.False(Engine.QuitRequested);
        Play.Do("key Escape", "wait 0.1");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void AdsUnlockTrainingAndBossModes()
    {
        Play.Menu();
        // Each ad callback is sent by name, and each stores its own unlock flag. The training
        // cover liLianDangban is hidden afterwards.
        Play.Do("send Uimanager _WatchAdForLiLian", "wait 0.1", "send Uimanager _WacthAdForBoss", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("lilianUnLock"));
        Assert.Equal(1, PlayerPrefs.GetInt("bossUnLock"));
        Assert.False(Uimanager._instance.liLianDangban.activeSelf);
    }

    [Fact]
    public void AchievementPageShowsThePlayTime()
    {
        Play.Menu();
        Play.Do("send Uimanager OpenAchievementMemu", "wait 3");
        Assert.Equal(GameSetting.GetGameTime(), Uimanager._instance.gametimestr.text);
        // gametimestr uses GetGameTime's day-hour-minute-second format. After 3 s in the game it
        // must not read all zeros.
        Assert.NotEqual("00d00h00m00s", Uimanager._instance.gametimestr.text);
    }

    [Fact]
    public void AdsGiveAFreeSkinADailyHeroGiftAndAHunhuoTopUp()
    {
        Play.Menu();
        Play.Do("send Uimanager OnBaiRenButtonDown");
        Uimanager._instance.button_nextSkin.onClick.Invoke();
        // Unlocking skin 1 by ad shows mDayAwardBtn. The hero gift then unlocks exactly one more
        // skin and hides the button, which stays hidden after the restart.
        Play.Do("send Uimanager _WacthAdForSkin", "wait 0.1");
        Assert.True(GameSetting.jiesuoSkin[1]);
        Assert.True(Uimanager._instance.mDayAwardBtn.activeSelf);
        int unlocked = System.Array.FindAll(GameSetting.jiesuoSkin, b => b).Length;
        Play.Do("send Uimanager _WatchForHeroGift", "wait 0.1");
        Assert.Equal(unlocked + 1, System.Array.FindAll(GameSetting.jiesuoSkin, b => b).Length);
        Assert.False(Uimanager._instance.mDayAwardBtn.activeSelf);
        Play.Do("send Uimanager _WacthAdForHunHuoBuZu", "wait 0.1");
        // The top-up adds 300 to a start of 0 and is saved.
        Assert.Equal(300, (int)GameSetting.hunhuonum);
        Play.Restart();
        Play.Do("wait 7");
        Assert.False(Uimanager._instance.mDayAwardBtn.activeSelf);
        Assert.Equal(300, (int)GameSetting.hunhuonum);
    }

    [Fact]
    public void HelpAboutNoticeAndRatingAnswerTheirButtons()
    {
        Play.Menu();
        Play.Do("send Uimanager HelpZhuangBeiFuWen", "wait 0.5");
        Assert.True(Uimanager._instance.helpMenu.activeSelf);
        // Another help page opened while the last one still scales out stays open (TipPanel.cs:67).
        Play.Do("send Uimanager ClosedHelpMenu", "wait 0.1", "send Uimanager HelpHuiZhiFuWen", "wait 0.5");
        Assert.True(Uimanager._instance.helpMenu.activeSelf);
        // After closing and waiting 0.5 s, the about page opens with the help menu shut.
        Play.Do("send Uimanager ClosedHelpMenu", "wait 0.5", "send Uimanager OpenAboutMemu");
        Assert.False(Uimanager._instance.helpMenu.activeSelf);
        Assert.True(Uimanager._instance.AboutMemu.activeSelf);
        Play.Do("send Uimanager ClosedGongGaoMenu", "wait 0.5");
        Assert.False(Uimanager._instance.GongGao.activeSelf);
        Play.Do("send Uimanager _On5xinGood");
        // The five-star answer stores pingjia 1 and closes the rating panel.
        Assert.Equal(1, PlayerPrefs.GetInt("pingjia"));
        Assert.False(Uimanager._instance.pingjiamemu.activeSelf);
    }
}
