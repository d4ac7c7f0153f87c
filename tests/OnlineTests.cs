/*
 * Checks the menu's network features: rank boards, player names, redeem codes, order restore,
 * account binding and play-time reports. They run against a GameServer process that ServerStandIn
 * starts on a free loopback port and names in the GAME_SERVER environment variable. Settle sends
 * commands, then steps frames until HttpStandIn.Pending reaches zero, so the assertions after it
 * see the answered requests. Each test calls the /test routes through ServerStandIn.Call to seed
 * codes and paid orders or to read reports. Disposing the server clears GAME_SERVER and kills the
 * process. The offline test points GAME_SERVER at a port where nothing listens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs that talk to the game's server, against the server stand-in started by each test.</summary>
public class OnlineTests
{
    [Fact]
    public void RankBoardsShowTheRowsAndThePlayersPlace()
    {
        using (new ServerStandIn())
        {
            // The first player, 甲 with max score 500, is created and opens the 雨夜 board, so the
            // boards already hold a score when the next player arrives.
            EnterName(Menu(), "甲", 500);
            Settle("send Uimanager JudgeUserAndOpenRankXueLian 雨夜");
            Uimanager ui = Menu();
            Play.Do("send Uimanager OpenRank");
            // OpenRank with no name set opens CreatUserMenu instead of the board.
            Assert.True(ui.CreatUserMenu.activeSelf);
            EnterName(ui, "乙", 20);
            Assert.False(ui.CreatUserMenu.activeSelf);
            Assert.Equal("乙", PlayerPrefs.GetString("username"));
            // 乙 at 20 ranks under 甲 at 500. Row reads each row's name and score.
            Assert.Equal("2", ui.mypaihangnum.text);
            Assert.Equal("甲 500", Row(ui.paihangmemu, 0));
            Assert.Equal("乙 20", Row(ui.paihangmemu, 1));
            Settle("send Uimanager On100sButtonDown");
            // The On100s board holds only 乙, at 0, so 乙 is in first place.
            Assert.Equal("1", ui.mypaihangnum.text);
            Assert.Equal("乙 0", Row(ui.paihangmemu, 0));
            // Reopened over the shorter board, the second place keeps its own colour.
            Settle("send Uimanager OpenRank");
            Assert.Equal("乙 20", Row(ui.paihangmemu, 1));
            Assert.Equal(Color.yellow, ui.paihangmemu.transform.GetChild(1).GetChild(1).GetComponent<Text>().color);
            // On the TianTi board 乙 is second again, behind 甲's 500.
            Settle("send Uimanager OnTianTiRankButtonDown");
            Assert.Equal("2", ui.mypaihangnum.text);
            Settle("send Uimanager JudgeUserAndOpenRankXueLian 雨夜");
            // 甲 has a 雨夜 score from the start, so 乙 is second there.
            Assert.Equal("2", ui.mypaihangnumXueLian.text);
            // A board shorter than the rows already shown still shows the player's place (Uimanager.cs:2698).
            Settle("send Uimanager JudgeUserAndOpenRankXueLian 雪峰");
            Assert.Equal("雪峰排行", ui.rankTitleXueLian_Text.text);
            Assert.Equal("1", ui.mypaihangnumXueLian.text);
            Assert.Equal("乙 0", Row(ui.paihangmemuXueLian, 0));
            // The 雪峰 board keeps a single row, with no rows left over from 雨夜.
            Assert.Equal(1, ui.paihangmemuXueLian.transform.childCount);
            // Rows at the height of a scroll view placed below zero are shown (rankscroll.cs:54).
            rankscroll._instance.scroRect.transform.position = new Vector3(0, -10, 0);
            ui.paihangmemuXueLian.transform.position = new Vector3(0, -10, 0);
            // Start is sent again so rankscroll picks up the moved positions.
            Play.Do("send rankscroll Start", "wait 0.5");
            Assert.True(ui.paihangmemuXueLian.transform.GetChild(0).GetComponent<Image>().enabled);
        }
    }

    [Fact]
    public void ANameHeldByAnotherDeviceAsksAgain()
    {
        using (new ServerStandIn())
        {
            EnterName(Menu(), "甲", 0);
            Uimanager ui = Menu();
            // The same name from this second start is refused with the server's message, and the
            // input stays open.
            EnterName(ui, "甲", 0);
            Assert.Equal("用户名已存在请重新输入", ui.showTiptext.text);
            Assert.True(ui.CreatUserMenu.activeSelf);
            // The refused name is cleared from userName and from the saved username.
            Assert.Equal("", ui.userName);
            Assert.Equal("", PlayerPrefs.GetString("username"));
        }
    }

    [Fact]
    public void RedeemCodeAddsHunhuoAndFragmentsAndSavesThem()
    {
        using (var server = new ServerStandIn())
        {
            // Seeds the code GIFT on the server with 100 money and 5 fragments.
            server.Call("/test/code?code=GIFT&money=100&fragment=5");
            RedeemCode redeem = OpenRedeem(Menu(), "GIFT");
            int hunhuo = GameSetting.hunhuonum, fragments = GameSetting.suiPianNum;
            // The counts are taken before redeeming. After the restart they must be exactly 100
            // and 5 higher, so the reward was saved. The same code is then refused.
            Settle("send RedeemCode OnClick");
            Assert.Equal("兑换成功,获得100魂火 5个皮肤碎片", redeem.tipText.text);
            Play.Restart();
            Play.Do("wait 6");
            Assert.Equal(hunhuo + 100, (int)GameSetting.hunhuonum);
            Assert.Equal(fragments + 5, (int)GameSetting.suiPianNum);
            redeem = OpenRedeem(Uimanager._instance, "GIFT");
            Settle("send RedeemCode OnClick");
            Assert.Equal("兑换码已使用", redeem.tipText.text);
        }
    }

    [Theory]
    [InlineData("", "")]
    [InlineData("NOPE", "兑换码无效")]
    public void RedeemCodeIgnoresAnEmptyCodeAndShowsTheServersMessage(string code, string tip)
    {
        using (new ServerStandIn())
        {
            RedeemCode redeem = OpenRedeem(Menu(), code);
            Settle("send RedeemCode OnClick");
            // An empty code leaves the tip empty, while NOPE shows the server's text. Hunhuo stays
            // 0 in both cases.
            Assert.Equal(tip, redeem.tipText.text);
            Assert.Equal(0, (int)GameSetting.hunhuonum);
        }
    }

    [Fact]
    public void RestorePurchasesDropsUnpaidOrders()
    {
        using (new ServerStandIn())
        {
            Uimanager ui = Menu();
            // Two orders the server has never marked paid.
            loadscence.usermydingdan.AddRange(new[] { "order-1", "order-2" });
            // The 2.1 s wait after Settle gives OnCheakdingdan's later steps time to run before
            // the tip and the loading panel are checked.
            Settle("send Uimanager OnCheakdingdan", "wait 2.1");
            Assert.Empty(loadscence.usermydingdan);
            // The saved user's order list is written back as an empty JSON array.
            Assert.Equal("[]", loadscence.myuser.usermydingdan);
            Assert.Equal("没有可补订单", ui.tipPanel.GetComponent<TipPanel>().tipText.text);
            Assert.False(ui.iapLoadingmemu.activeSelf);
        }
    }

    [Fact]
    public void RestorePurchasesGivesAPaidOrderOnce()
    {
        using (var server = new ServerStandIn())
        {
            Uimanager ui = Menu();
            // Marks order-1 paid for product suipian_1. The restore grants 3000 hunhuo and 300
            // fragments and removes the order.
            server.Call("/test/paid?order=order-1&productId=suipian_1");
            loadscence.usermydingdan.Add("order-1");
            Settle("send Uimanager OnCheakdingdan", "wait 2.1");
            Assert.Equal("获得3000魂火\n获得300碎片", ui.tipPanel.GetComponent<TipPanel>().tipText.text);
            Assert.Equal(3000, (int)GameSetting.hunhuonum);
            Assert.Equal(300, PlayerPrefs.GetInt("suipiannum"));
            Assert.Empty(loadscence.usermydingdan);
        }
    }

    [Fact]
    public void BindAnAccountAndReadItBack()
    {
        using (new ServerStandIn())
        {
            Uimanager ui = Bind(Menu(), "hero", "pw1");
            Assert.Equal("绑定成功！！", ui.mBindTip.text);
            Settle("send Uimanager OnGetUserInfo");
            // After OnGetUserInfo, child 0 of the bind page is shown, child 1 is hidden and
            // KeZhanPage is closed.
            Assert.True(ui.mBindPage.transform.GetChild(0).gameObject.activeSelf);
            Assert.False(ui.mBindPage.transform.GetChild(1).gameObject.activeSelf);
            Assert.False(ui.KeZhanPage.activeSelf);
        }
    }

    [Fact]
    public void BindAndUserInfoShowTheServersMessage()
    {
        using (new ServerStandIn())
        {
            Bind(Menu(), "hero", "pw1");
            Uimanager ui = Menu();
            // A second start has no bound account, so the server's message shows along with the
            // input page (child 1). Binding the same account with another password then gets a
            // different message.
            Settle("send Uimanager OnGetUserInfo");
            Assert.Equal("账号未绑定请重新输入", ui.mBindTip.text);
            Assert.True(ui.mBindPage.transform.GetChild(1).gameObject.activeSelf);
            Bind(ui, "hero", "other");
            Assert.Equal("密码错误请重新输入", ui.mBindTip.text);
        }
    }

    [Fact]
    public void PlayTimeIsReportedOnPauseAndEachAdWatched()
    {
        using (var server = new ServerStandIn())
        {
            Menu();
            Play.Do("wait 3");
            // netGameTime is read just before the pause. The report must carry exactly this value,
            // as its string form.
            float played = GameSetting.netGameTime;
            Settle("send GameSetting OnApplicationPause true");
            Settle("send Uimanager OnWatchAdButtonDown", "wait 0.1");
            // 16 s passes the 15 s ad cooldown, so both presses count and watchTV is reported as
            // 2.
            Settle("wait 16", "send Uimanager OnWatchAdButtonDown", "wait 0.1");
            JsonData reports = JsonMapper.ToObject(server.Call("/test/reports?device=" + SystemInfo.deviceUniqueIdentifier))["result"];
            Assert.True(played > 0);
            Assert.Equal(played.ToString(), reports["gameTime"].ToString());
            Assert.Equal("2", reports["ads"]["watchTV"].ToString());
        }
    }

    [Fact]
    public void WithTheServerDownTheErrorShowsNoBindingAndNoOrderIsLost()
    {
        // Every request goes to a free port where nothing listens, so each one fails.
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + ServerStandIn.FreePort());
        TextWriter stderr = Console.Error, errors = new StringWriter();
        // stderr is captured so the failures can be shown to print nothing there.
        Console.SetError(errors);
        try
        {
            Uimanager ui = Menu();
            Bind(ui, "hero", "pw1");
            // A bind that gets no answer leaves mBindTip empty.
            Assert.Equal("", ui.mBindTip.text);
            Settle("send Uimanager OnGetUserInfo");
            Assert.Equal("", errors.ToString());
            EnterName(ui, "甲", 0);
            // Creating a name shows some error tip and saves no username.
            Assert.NotEqual("", ui.showTiptext.text);
            Assert.Equal("", PlayerPrefs.GetString("username"));
            RedeemCode redeem = OpenRedeem(ui, "GIFT");
            Settle("send RedeemCode OnClick");
            // The redeem panel shows the same error text as showTiptext.
            Assert.Equal(ui.showTiptext.text, redeem.tipText.text);
            loadscence.usermydingdan.Add("order-1");
            Settle("send Uimanager OnCheakdingdan", "wait 2.1");
            Assert.Equal("没有可补订单", ui.tipPanel.GetComponent<TipPanel>().tipText.text);
            // With no answer the order stays listed, unlike the unpaid orders that the server's
            // answer drops.
            Assert.Equal(new[] { "order-1" }, loadscence.usermydingdan);
        }
        finally
        {
            // stderr, the order list and GAME_SERVER are restored even when an assertion fails, so
            // later tests do not inherit them.
            Console.SetError(stderr);
            loadscence.usermydingdan.Clear();
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
        }
    }

    /// <summary>A new player's second start, in the menu.</summary>
    static Uimanager Menu()
    {
        Play.Menu();
        return Uimanager._instance;
    }

    static void EnterName(Uimanager ui, string name, int score)
    {
        ui.input_username.text = name;
        // maxscore is the score sent along with the new name.
        GameSetting.maxscore = score;
        Settle("send Uimanager OnCreatUser");
    }

    static RedeemCode OpenRedeem(Uimanager ui, string code)
    {
        Play.Do("send Uimanager OpenRedeemCodePanel");
        RedeemCode redeem = ui.RedeemCodePanel.GetComponent<RedeemCode>();
        redeem.codeText.text = code;
        return redeem;
    }

    static Uimanager Bind(Uimanager ui, string account, string password)
    {
        ui.mAccount.text = account;
        ui.mPassword.text = password;
        Settle("send Uimanager OnBindUser");
        return ui;
    }

    /// <summary>A rank row's name and score.</summary>
    static string Row(GameObject list, int i)
    {
        Transform row = list.transform.GetChild(i);
        // Child 1 holds the name and child 2 the score, for example "甲 500".
        return row.GetChild(1).GetComponent<Text>().text + " " + row.GetChild(2).GetComponent<Text>().text;
    }

    /// <summary>Carries out the commands, then runs game frames until every request in flight has its answer.</summary>
    static void Settle(params string[] commands)
    {
        Play.Do(commands);
        // Each pass sleeps 5 ms and steps 0.02 s of game time. It stops once nothing is pending or
        // after 1000 passes.
        for (int i = 0; i < 1000 && HttpStandIn.Pending > 0; i++)
        {
            Thread.Sleep(5);
            Play.Do("wait 0.02");
        }
        // A last 0.1 s lets the game act on the final answer.
        Play.Do("wait 0.1");
    }
}

/// <summary>The server stand-in (stubs/GameServer, built beside the tests) on a free loopback port, with the game pointed at it.</summary>
sealed class ServerStandIn : IDisposable
{
    readonly Process process;
    readonly string url = "http://127.0.0.1:" + FreePort();

    public ServerStandIn()
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        // Runs GameServer.dll from the test output folder with dotnet, on the port taken from url.
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "GameServer.dll"));
        info.ArgumentList.Add("--port");
        info.ArgumentList.Add(url.Substring(url.LastIndexOf(':') + 1));
        var ready = new ManualResetEventSlim();
        process = new Process { StartInfo = info };
        // Any first line on the server's stdout is taken as the sign that it is up. A 20 s wait
        // without one fails the test.
        process.OutputDataReceived += (s, e) => ready.Set();
        process.Start();
        process.BeginOutputReadLine();
        Assert.True(ready.Wait(20000), "the server stand-in did not start");
        // GAME_SERVER is set only once the server is up.
        Environment.SetEnvironmentVariable("GAME_SERVER", url);
    }

    /// <summary>A free loopback port (where no server listens).</summary>
    public static int FreePort()
    {
        // Port 0 lets the system pick a free port. The listener is stopped at once so the port is
        // left unused.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>A test's own call on the server (test/code, test/paid, test/reports); its answer.</summary>
    public string Call(string pathAndQuery)
    {
        using (var client = new HttpClient())
        {
            // Blocks on the POST and on its body, returning the raw response text.
            return client.PostAsync(url + pathAndQuery, null).Result.Content.ReadAsStringAsync().Result;
        }
    }

    public void Dispose()
    {
        // GAME_SERVER is cleared first. The process is then killed and waited for before it is
        // disposed.
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
        process.Kill();
        process.WaitForExit();
        process.Dispose();
    }
}
