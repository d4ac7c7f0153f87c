using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    static MyWeaponGM Gm { get { return MyWeaponGM._instance; } }

    /// <summary>A second start, which stays in the menu, with the weapon page open; carried = a summon counter left by earlier holds.</summary>
    static void WeaponPage(int carried = 0)
    {
        Play.Menu();
        if (carried > 0) PlayerPrefs.SetInt("lastReduceHunHuo", carried);
        Play.Restart();
        Play.Do("wait 7", "send Uimanager OnWeaponButtondown", "wait 1");
    }

    /// <summary>The menu's MyWeaponGM, starting the menu if it is not up.</summary>
    static MyWeaponGM Menu()
    {
        if (Gm == null) WeaponPage();
        return Gm;
    }

    static void SummonPage(int carried = 0)
    {
        WeaponPage(carried);
        Play.Do("send weaponUiManager OpenZhaoYuPage", "wait 3");
    }

    /// <summary>Holds the summon button that many seconds, starting with that much hunhuo.</summary>
    static void Hold(int hunhuo, int seconds)
    {
        GameSetting.hunhuonum = hunhuo;
        Play.Do("send MyWeaponGM OnMouseButonDown", "wait " + seconds, "send MyWeaponGM OnMouseButonUp", "wait 0.1");
    }

    /// <summary>A 3 s hold, then the card taken: the weapon got.</summary>
    static MyWeapon Summon()
    {
        Hold(5000, 3);
        Play.Do("send weaponUiManager OnOkButtonDown", "wait 0.1");
        return Gm.myWeapons.Last();
    }

    /// <summary>Back to the weapon page, the gallery on a role that holds this weapon, its row tapped.</summary>
    static void SelectInList(MyWeapon weapon)
    {
        Play.Do("send weaponUiManager ClosedSelectWeaponPage", "send weaponUiManager ClosedZhaoYuPage", "wait 0.5",
            "send HorizontalGalleryDemoScript OnChangeRole " + weapon.WeaponType * 4, "wait 0.1");
        Gm.weaponItems.First(row => row.MyWeapon == weapon).MyOnPointerDown();
    }

    static List<MyWeapon> Saved()
    {
        return LitJson.JsonMapper.ToObject<List<MyWeapon>>(ObscuredPrefs.GetString("myWeapos6"));
    }

    [Fact]
    public void WeaponPageAndSummonPageOpen()
    {
        WeaponPage();
        Assert.True(Uimanager._instance.WeaponMenu.activeInHierarchy);
        Assert.Equal(6, Gm.weaponItems.Count);
        Play.Do("send weaponUiManager OpenZhaoYuPage", "wait 3");
        Assert.True(Gm.isZhaoYuMenu);
        Assert.True(Gm.weaponuiManager.ZhaoYuPage.activeSelf);
        Assert.All(Gm.weaponsModel, m => Assert.True(m.activeSelf));
    }

    [Fact]
    public void HoldingSpendsHunhuoAndOffersTheCaughtWeapons()
    {
        SummonPage();
        Hold(5000, 3);
        Assert.InRange((int)GameSetting.hunhuonum, 4000, 4799);
        Assert.InRange(Gm.selectWeapons.Count, 1, 3);
        Assert.True(Gm.weaponuiManager.SelectWeaponPage.activeSelf);
    }

    [Fact]
    public void HoldingWith200HunhuoOnlyShowsTheNotEnoughMenu()
    {
        SummonPage();
        Hold(200, 3);
        Assert.True(myfuwen._instance.hunhuobuzuMemu.activeSelf);
        Assert.Equal(200, (int)GameSetting.hunhuonum);
        Assert.Empty(Gm.selectWeapons);
    }

    [Fact]
    public void AReleaseBeforeAnyCatchGivesTheHunhuoBack()
    {
        SummonPage();
        Hold(5000, 1);
        Assert.Equal(5000, (int)GameSetting.hunhuonum);
        Assert.Empty(Gm.selectWeapons);
        // Holds past one second, refunded, leave the summon counter as it was: after a summon it holds that spend alone.
        for (int i = 0; i < 3; i++) Play.Do("send MyWeaponGM OnMouseButonDown", "wait 1.5", "send MyWeaponGM OnMouseButonUp", "wait 0.1");
        Assert.Equal(5000, (int)GameSetting.hunhuonum);
        Summon();
        Assert.Equal(PlayerPrefs.GetInt("reduceHunHuoNum"), PlayerPrefs.GetInt("lastReduceHunHuo"));
    }

    [Fact]
    public void TakingACardAddsSavesAndListsTheWeapon()
    {
        SummonPage();
        MyWeapon won = Summon();
        Assert.Equal(19, Gm.myWeapons.Count);
        Assert.Equal(won.WeaponAtk, Saved()[18].WeaponAtk);
        // Closing the cards on a role of its kind selects the new weapon: its stats fill the first column, and the
        // arrow beside its attack points up against the worn starter's 50.
        Play.Do("send HorizontalGalleryDemoScript OnChangeRole " + won.WeaponType * 4, "send weaponUiManager ClosedSelectWeaponPage", "wait 0.1");
        Assert.Equal(won.WeaponAtk.ToString(), Gm.weaponuiManager.Atk.text);
        Assert.Equal(Color.red, Gm.weaponuiManager.Atk.transform.parent.GetChild(1).GetComponent<UnityEngine.UI.Image>().color);
        SelectInList(won);
        Assert.Contains(Gm.weaponItems, row => row.MyWeapon == won);
    }

    [Fact]
    public void EquippingAWeaponSetsTheHerosStatsAndIsKept()
    {
        SummonPage();
        MyWeapon won = Summon();
        SelectInList(won);
        Play.Do("send MyWeaponGM SetEquipWeapon", "wait 0.1");
        Assert.Same(won, GameSetting.currentWeapon);
        Assert.Equal(won.WeaponAtk, (int)GameSetting.weaponAtk);
        Assert.Equal(System.Math.Min((float)won.WeaponCrit, 0.3f), (float)GameSetting.weaponCrit);
        Play.Restart();
        Play.Do("wait 7");
        MyWeapon equipped = Gm.roleWeapon[won.WeaponType * 4];
        Assert.Equal(won.WeaponAtk, equipped.WeaponAtk);
        Assert.Equal(won.WeaponScore, equipped.WeaponScore);
        // Role 14 takes the weapon that role 17 wears; role 17 wears role 14's instead, and a restart keeps both.
        Play.Do("send Uimanager OnWeaponButtondown", "wait 1", "send HorizontalGalleryDemoScript OnChangeRole 14", "wait 0.1");
        Gm.weaponItems.First(row => row.MyWeapon == Gm.roleWeapon[17]).MyOnPointerDown();
        Play.Do("send MyWeaponGM SetEquipWeapon", "wait 0.1");
        Play.Restart();
        Play.Do("wait 7");
        Assert.Equal(19, Gm.myWeapons.Count);
        Assert.Equal(6, Gm.roleWeapon[14].icon);
        Assert.Equal(7, Gm.roleWeapon[17].icon);
    }

    [Fact]
    public void ScrappingAWeaponRemovesAndSavesIt()
    {
        SummonPage();
        MyWeapon won = Summon();
        SelectInList(won);
        Play.Do("send MyWeaponGM OnOpenDestoryWeaponTip", "send MyWeaponGM OnDestorWeaponOk", "wait 0.1");
        Assert.DoesNotContain(won, Gm.myWeapons);
        Assert.DoesNotContain(Gm.weaponItems, row => row.MyWeapon == won);
        Assert.Equal(18, Saved().Count);
    }

    [Fact]
    public void TheRoleGallerySwitchesRoleAndShowsItsWeapons()
    {
        WeaponPage();
        Play.Do("send HorizontalGalleryDemoScript OnChangeRole 8", "wait 0.5");
        Assert.Equal(8, Gm.roleNum);
        Assert.Equal(6, Gm.weaponItems.Count);
        Assert.All(Gm.weaponItems, row => Assert.Equal(2, row.MyWeapon.WeaponType));
        Assert.Same(Gm.roleWeapon[8], GameSetting.currentWeapon);
    }

    // The summon counter carried over from earlier holds survives a restart; once it reaches 100000 the weapon is
    // top quality (red, 96-100 after the re-roll) and the counter starts again. So is each weapon of a hold that
    // reaches the 100000 cap.
    [Fact]
    public void ACarriedCounterReaching100000GivesATopWeaponAndStartsAgain()
    {
        SummonPage(carried: 99500);
        MyWeapon won = Summon();
        Assert.InRange(won.WeaponScore, 96, 100);
        Assert.Equal(0, PlayerPrefs.GetInt("lastReduceHunHuo"));
        Hold(300000, 31);
        Assert.Equal(100000, PlayerPrefs.GetInt("reduceHunHuoNum"));
        for (int i = 0; i < 40; i++)
        {
            Gm.AddWeapon(0, 0);
            Assert.InRange(Gm.myWeapons.Last().WeaponScore, 96, 100);
        }
    }

    [Fact]
    public void ClearingTheWeaponsGivesTheStartersBackAfterARestart()
    {
        SummonPage();
        Summon();
        Play.Do("send MyWeaponGM ClearWeapons");
        Play.Restart();
        Play.Do("wait 7");
        Assert.Equal(18, Gm.myWeapons.Count);
        Assert.All(Gm.myWeapons, w => Assert.Equal(5, w.WeaponScore));
    }

    // Each threshold the roll is under lifts the score into the next band.
    [Theory]
    [InlineData(0, 0, 0, 0, 5, 30)]
    [InlineData(100, 0, 0, 0, 31, 60)]
    [InlineData(100, 100, 0, 0, 61, 80)]
    [InlineData(100, 100, 100, 0, 81, 95)]
    [InlineData(100, 100, 100, 100, 96, 100)]
    public void TheRollPicksTheHighestBandItIsUnder(float blue, float magenta, float yellow, float red, int low, int high)
    {
        MyWeaponGM gm = Menu();
        for (int i = 0; i < 50; i++) Assert.InRange(gm.JudgeWeaponScore(100, blue, magenta, yellow, red), low, high);
    }

    // A better score raises the attack range and unlocks more properties: above 30 the combo, above 70 all six.
    [Theory]
    [InlineData(10, 50, 200, 3, 4)]
    [InlineData(50, 70, 220, 4, 5)]
    [InlineData(90, 110, 260, 6, 6)]
    public void AWeaponsStatsFollowItsScore(int score, int atkFloor, int atkCeiling, int leastProperties, int mostProperties)
    {
        MyWeaponGM gm = Menu();
        for (int i = 0; i < 50; i++)
        {
            MyWeapon w = gm.CreatWeapon(score);
            Assert.InRange(w.WeaponAtk, atkFloor + (atkCeiling - atkFloor) * score / 100, atkCeiling);
            int properties = 3 + new[] { w.WeaponComboAtk, w.Weapon100Atk, w.Weapon1000Atk }.Count(v => v > 0);
            Assert.InRange(properties, leastProperties, mostProperties);
            Assert.Equal(score, w.WeaponScore);
        }
    }

    [Fact]
    public void EquippingCapsEveryStat()
    {
        GameSetting.SetWeapon(new MyWeapon("x", 0, 0, 500, 0.9f, 3f, 2f, 30f, 300f, 100));
        Assert.Equal(300, (int)GameSetting.weaponAtk);
        Assert.Equal(0.3f, (float)GameSetting.weaponCrit);
        Assert.Equal(2f, (float)GameSetting.weaponCritAtk);
        Assert.Equal(1.5f, (float)GameSetting.weaponComboAtk);
        Assert.Equal(20f, (float)GameSetting.weapon100Atk);
        Assert.Equal(200f, (float)GameSetting.weapon1000Atk);
    }
}
