/*
 * Tests sharing, deep-link redeem codes, cloud save and the language of skin stats. Plug-in calls
 * write to the console, so Logged swaps Console.Out for a StringWriter around Play.Do and restores
 * it in finally even when a command throws. OpenWith restarts the game with a link as its start
 * argument and waits for loading. Tests that change static settings, such as the channel or the
 * language, reset them in finally so that later tests see the defaults.
 */
using System;
using System.IO;
using I2.Loc;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>Share, deep-link codes, cloud save and the skin stats' language.</summary>
public class ShareTests
{
    /// <summary>What the plug-in stand-ins write to the console while the commands run.</summary>
    static string Logged(params string[] lines)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { Play.Do(lines); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>The game opened again by a link in a scheme (as the start's command-line argument).</summary>
    static void OpenWith(string link)
    {
        Play.Restart(link);
        Play.Do("wait 6");
    }

    [Theory]
    [InlineData("4399", "\"步步惊心刀刀动魄，体验刀尖上跳跃的心脏。\", \"分享下载链接\"")]
    [InlineData("taptap", "\"步步惊心刀刀动魄，体验刀尖上跳跃的心脏。\nhttps://www.taptap.com/app/64412\", \"分享下载链接\"")]
    public void ShareButtonHandsTheDownloadLinkToTheSharePlugIn(string channel, string shared)
    {
        Play.Menu();
        // The channel decides the shared text; for taptap, the text also carries the app's
        // download address.
        SDKManager.subChannelId = channel;
        try
        {
            string log = Logged("send ShareDemo ShareDownUrl");
            Assert.Contains("MyPluginClass.GetInstance(\"share (1)\")", log);
            Assert.Contains("MyPluginClass.ShareUrl(" + shared, log);
        }
        finally { SDKManager.subChannelId = "4399"; }
    }

    [Fact]
    public void CaptureWritesTheScreenshotAndSharesIt()
    {
        string dir = Play.Menu();
        // The wait lets the capture write its file before it is read.
        string log = Logged("send ShareDemo Capture", "wait 0.5");
        Assert.Contains("[DSDK] ShareImg Shot4Share", log);
        byte[] png = File.ReadAllBytes(Path.Combine(dir, "Shot4Share.png"));
        var shot = new Texture2D(2, 2);
        // LoadImage replaces the 2×2 placeholder size with the PNG's real size.
        shot.LoadImage(png);
        Assert.Equal((340, 640), (shot.width, shot.height));
    }

    [Theory]
    [InlineData("hmninja://REDEEM_CODE_0003", 3000)]
    [InlineData("hmninja://NOT_A_KNOWN_CODE_01", 0)]
    [InlineData("weixin://REDEEM_CODE_0003", 0)]
    public void LinkInTheGamesSchemeGrantsTheHunhuoOfItsCode(string link, int granted)
    {
        Play.Menu();
        int before = GameSetting.hunhuonum;
        OpenWith(link);
        Assert.Equal(before + granted, (int)GameSetting.hunhuonum);
    }

    [Fact]
    public void CodeIsGrantedOncePerDeviceAndKept()
    {
        Play.Menu();
        OpenWith("hmninja://REDEEM_CODE_0002");
        OpenWith("hmninja://REDEEM_CODE_0002");
        Play.Restart();
        Play.Do("wait 6");
        // 2000 equals a single grant of this code, so neither the second open nor the restart adds
        // any more.
        Assert.Equal(2000, (int)GameSetting.hunhuonum);
    }

    /// <summary>A user as this game saves it, with the given hunhuo.</summary>
    static string SavedUser(int hunhuo)
    {
        Play.Menu();
        loadscence.myuser.userhunhuonum = hunhuo;
        // Writes the user so that the obscured save string returned next matches the given hunhuo.
        loadscence.mSaveUser(true);
        return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("myuser");
    }

    /// <summary>The cloud-save stand-in's file in the current save folder.</summary>
    static string CloudFile() { return Path.Combine(Application.persistentDataPath, "cloud_" + SDKManager.dataName); }

    [Fact]
    public void EachSaveWritesTheCloudCopyWhichRestoresTheUserOnAFreshFolder()
    {
        Play.Menu();
        Play.Do("send Uimanager _WatchAdForFuWenGift", "wait 0.5");
        // The gift's save also writes the cloud copy.
        Assert.Contains("\"userhunhuonum\":" + GameSetting.hunhuonum, File.ReadAllText(CloudFile()));
        int before = GameSetting.hunhuonum;
        // The floors and their items are drawn at random: the same draws each time.
        UnityEngine.Random.InitState(7);
        Play.Do("send nanDuTogoole[1] set_isOn true", "send Uimanager OnSelectTogole", "wait 2");
        // At most 80 moves, so the loop ends even if the score stalls below 30.
        for (int i = 0; i < 80 && playercontrol.score <= 30; i++) RunTests.Move();
        RunTests.Die();
        Play.Do("send GameManger OnJumpFuHuo", "wait 2");
        int hunhuo = GameSetting.hunhuonum;
        // The combo task's value is kept to show that task progress is restored from the cloud
        // too.
        string combo = taskManager.mytaskList[1].currentvalue;
        Assert.True(hunhuo > before);
        string saved = File.ReadAllText(CloudFile());
        Assert.Contains("\"userhunhuonum\":" + hunhuo, saved);
        // Play.Fresh empties the local save; writing the cloud file before the load wait lets the
        // start read the user from it.
        Play.Fresh();
        File.WriteAllText(CloudFile(), saved);
        Play.Do("wait 6");
        Assert.Equal(hunhuo, (int)GameSetting.hunhuonum);
        // The gift rune is restored along with the balance.
        Assert.Single(loadscence.loadMyFuWenList);
        Assert.Equal(combo, taskManager.mytaskList[1].currentvalue);
        Assert.NotEqual("0", combo);
    }

    [Fact]
    public void LocalSaveIsKeptOverTheCloud()
    {
        string cloud = SavedUser(4321);
        Play.Menu();
        loadscence.mSaveUser(true);
        int local = GameSetting.hunhuonum;
        // The cloud now holds 4321 hunhuo, but a local save exists, and after the restart the
        // local balance wins.
        SDKManager.SaveGameData(cloud);
        Play.Restart();
        Play.Do("wait 6");
        Assert.Equal(local, (int)GameSetting.hunhuonum);
    }

    [Fact]
    public void ChoosingALanguageRenamesTheSavedSkinStatsShownAtTheNextStartAndKeepsANameWithNoTerm()
    {
        Play.Menu();
        // Entry 3 gets a name with no localisation term, to check that renaming leaves it
        // untouched.
        GameSetting.list_baiRen_WuMian1[3] = "无xTermx2";
        try
        {
            Play.Do("send languageDrop set_value 1");
            // Language value 1 gives the English stat names.
            Assert.Equal("Energy Regenx1.2", GameSetting.list_baiRen_WuMian1[2]);
            Play.Do("send languageDrop set_value 2");
            // The language chosen before the restart must be shown after it, so both the choice
            // and the renamed stats are saved.
            Play.Restart();
            Assert.Contains("skinZhuShuXing01: 元精回復速度x1.2", Play.Do("wait 7", "send GameSetting OnBaiRenChangeNextSkin", "show"));
        }
        finally { LocalizationManager.CurrentLanguage = null; }
        // The choice is stored under the "language" PlayerPrefs key.
        Assert.Equal(2, PlayerPrefs.GetInt("language"));
        Assert.Equal("无xTermx2", GameSetting.list_baiRen_WuMian1[3]);
    }
}
