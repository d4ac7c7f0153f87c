// Stands in for the game's server (the user_c/* and pay_c/* paths under ajaxgateway/index): one HttpListener on loopback, all data in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

public static class Program
{
    class RankEntry
    {
        public string device;
        public double score;
        public string occupation;
        public long order;
    }

    // Rank boards by type ("-1" endless, "1" the 100-second mode, "2".."15" training stages), each by device.
    static readonly Dictionary<string, Dictionary<string, RankEntry>> boards = new Dictionary<string, Dictionary<string, RankEntry>>();
    static readonly Dictionary<string, string> nameOwners = new Dictionary<string, string>();   // rank name -> device
    static readonly Dictionary<string, string> deviceNames = new Dictionary<string, string>();  // device -> rank name
    static readonly Dictionary<string, int[]> codes = new Dictionary<string, int[]>();          // redeem code -> money, fragment
    static readonly HashSet<string> usedCodes = new HashSet<string>();                          // code + "\n" + device
    static readonly Dictionary<string, string> paidOrders = new Dictionary<string, string>();   // order (or receipt) -> productId
    static readonly Dictionary<string, string> passwords = new Dictionary<string, string>();    // account -> password
    static readonly Dictionary<string, string> boundAccounts = new Dictionary<string, string>();// device -> account
    static readonly Dictionary<string, double> gameTimes = new Dictionary<string, double>();    // device -> seconds played
    static readonly Dictionary<string, int> adViews = new Dictionary<string, int>();            // device + "\n" + adName -> count
    static readonly Dictionary<string, string> activeIds = new Dictionary<string, string>();    // device -> id
    static long entryCount;

    public static int Main(string[] args)
    {
        int port = 8082;
        bool ok = args.Length % 2 == 0;
        for (int i = 0; ok && i < args.Length; i += 2)
        {
            ok = args[i] == "--port" ? int.TryParse(args[i + 1], out port) && port > 0 && port < 65536 : args[i] == "--code" && AddCode(args[i + 1]);
        }
        if (!ok)
        {
            Console.Error.WriteLine("usage: GameServer [--port PORT] [--code CODE=HUNHUO,FRAGMENTS ...]");
            return 2;
        }
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Handle(context);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                context.Response.Abort();
            }
        }
    }

    static bool AddCode(string arg)
    {
        int eq = arg.LastIndexOf('=');
        string[] amounts = eq > 0 ? arg.Substring(eq + 1).Split(',') : new string[0];
        if (amounts.Length != 2 || !int.TryParse(amounts[0], out int money) || !int.TryParse(amounts[1], out int fragment))
        {
            return false;
        }
        codes[arg.Substring(0, eq)] = new int[] { money, fragment };
        return true;
    }

    static void Handle(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        // Only the last two path segments count (a/m), whatever host and prefix the game's URL had.
        string[] parts = request.Url.AbsolutePath.Trim('/').Split('/');
        string route = parts.Length >= 2 ? parts[parts.Length - 2] + "/" + parts[parts.Length - 1] : "";
        NameValueCollection fields = HttpUtility.ParseQueryString(request.Url.Query);
        if (request.HasEntityBody)
        {
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                fields.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
            }
        }
        JsonObject answer = request.HttpMethod != "POST" ? null : Answer(route, fields);
        int status = answer != null ? 200 : 404;
        Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + " -> " + status);
        byte[] body = Encoding.UTF8.GetBytes(answer != null ? answer.ToJsonString() : "{\"message\":\"not found\",\"code\":\"Not_Found\"}");
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.ContentLength64 = body.Length;
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    // Each path with the fields it must be sent (absent or empty ones are answered with a message) and its answer.
    static readonly Dictionary<string, (string[] fields, Func<NameValueCollection, JsonObject> answer)> routes =
        new Dictionary<string, (string[], Func<NameValueCollection, JsonObject>)>
    {
        ["user_c/getRankList"] = (new[] { "simDeviceKey", "userName", "score", "occupation", "type" }, RankList),
        ["user_c/getAward"] = (new[] { "simDeviceKey", "code" }, Award),
        ["pay_c/billSubmit"] = (new[] { "orderNo" }, BillSubmit),
        ["pay_c/payResult2"] = (new[] { "simDeviceKey", "purseData" }, PayResult),
        ["user_c/bindUserAccount"] = (new[] { "simDeviceKey", "account", "password" }, Bind),
        ["user_c/getUserSystemInfo"] = (new[] { "simDeviceKey" }, UserInfo),
        ["user_c/updateGameTime"] = (new[] { "simDeviceKey", "channelId", "gameTime" }, GameTime),
        ["user_c/updateADInfo"] = (new[] { "simDeviceKey", "channelId", "adName" }, AdInfo),
        ["user_c/getActiveTableId"] = (new[] { "simDeviceKey" }, ActiveId),
        ["test/code"] = (new[] { "code", "money", "fragment" }, TestCode),
        ["test/paid"] = (new[] { "order", "productId" }, TestPaid),
        ["test/reports"] = (new[] { "device" }, TestReports)
    };

    static JsonObject Answer(string route, NameValueCollection f)
    {
        if (!routes.TryGetValue(route, out var handler))
        {
            return null;
        }
        string miss = handler.fields.FirstOrDefault(n => string.IsNullOrEmpty(f[n]));
        return miss != null ? Fail("Param_Missing", "缺少参数" + miss) : handler.answer(f);
    }

    static JsonObject Fail(string code, string message)
    {
        return new JsonObject { ["message"] = message, ["code"] = code };
    }

    static JsonObject Result(JsonNode result)
    {
        return new JsonObject { ["result"] = result };
    }

    static JsonObject RankList(NameValueCollection f)
    {
        if (!int.TryParse(f["type"], out int type) || (type != -1 && (type < 1 || type > 15)))
        {
            return Fail("Param_Error", "排行榜类型错误");
        }
        if (!double.TryParse(f["score"], NumberStyles.Float, CultureInfo.InvariantCulture, out double score) || double.IsNaN(score) || double.IsInfinity(score))
        {
            return Fail("Param_Error", "分数错误");
        }
        string device = f["simDeviceKey"];
        string name = f["userName"];
        if (nameOwners.TryGetValue(name, out string owner) && owner != device)
        {
            return Fail("User_Name_In", "用户名已存在");
        }
        // A device has one name on every board; a new name frees the old one.
        if (deviceNames.TryGetValue(device, out string oldName) && oldName != name)
        {
            nameOwners.Remove(oldName);
        }
        nameOwners[name] = device;
        deviceNames[device] = name;
        string key = type.ToString(CultureInfo.InvariantCulture);
        if (!boards.TryGetValue(key, out Dictionary<string, RankEntry> board))
        {
            board = boards[key] = new Dictionary<string, RankEntry>();
        }
        // The board keeps each device's best score, with the occupation it was made with.
        if (!board.TryGetValue(device, out RankEntry entry))
        {
            entry = board[device] = new RankEntry { device = device, score = score, occupation = f["occupation"], order = entryCount++ };
        }
        else if (score > entry.score)
        {
            entry.score = score;
            entry.occupation = f["occupation"];
        }
        List<RankEntry> sorted = board.Values.OrderByDescending(e => e.score).ThenBy(e => e.order).ToList();
        JsonArray rows = new JsonArray();
        foreach (RankEntry e in sorted)
        {
            rows.Add(new JsonObject
            {
                ["userName"] = deviceNames[e.device],
                ["score"] = e.score.ToString(CultureInfo.InvariantCulture),
                ["occupation"] = e.occupation
            });
        }
        JsonObject mine = new JsonObject { ["rankNum"] = sorted.IndexOf(entry) + 1 };
        return Result(new JsonObject { ["rankListChange"] = new JsonObject { ["rankList"] = rows, ["myRankInfo"] = mine } });
    }

    static JsonObject Award(NameValueCollection f)
    {
        if (!codes.TryGetValue(f["code"], out int[] award))
        {
            return Fail("Code_Invalid", "兑换码无效");
        }
        if (!usedCodes.Add(f["code"] + "\n" + f["simDeviceKey"]))
        {
            return Fail("Code_Used", "兑换码已使用");
        }
        return Result(new JsonObject { ["awardChange"] = new JsonObject { ["money"] = award[0], ["fragment"] = award[1] } });
    }

    static JsonObject BillSubmit(NameValueCollection f)
    {
        // A paid order is answered paid once (its goods are given once); after that, or unpaid, "0".
        bool paid = paidOrders.Remove(f["orderNo"], out string productId);
        return Result(new JsonObject { ["billInfoChange"] = new JsonObject { ["result"] = paid ? "1" : "0", ["productId"] = paid ? productId : "" } });
    }

    static JsonObject PayResult(NameValueCollection f)
    {
        // MyNetWork reads only code/message here (its result type is GameSetting and the callback reads nothing):
        // a receipt a test marked paid succeeds once, with no code; any other answers a message.
        return paidOrders.Remove(f["purseData"]) ? Result(null) : Fail("Pay_Unpaid", "订单未支付");
    }

    static JsonObject Bind(NameValueCollection f)
    {
        // An account is made by its first bind; later binds must give its password.
        string account = f["account"];
        if (passwords.TryGetValue(account, out string password) && password != f["password"])
        {
            return Fail("Password_Error", "密码错误");
        }
        passwords[account] = f["password"];
        boundAccounts[f["simDeviceKey"]] = account;
        return Result(new JsonObject { ["userInfoChange"] = new JsonObject { ["userName"] = account } });
    }

    static JsonObject UserInfo(NameValueCollection f)
    {
        if (!boundAccounts.TryGetValue(f["simDeviceKey"], out string account))
        {
            return Fail("User_Not_Bind", "账号未绑定");
        }
        JsonObject info = new JsonObject { ["userInfoChange"] = new JsonObject { ["userName"] = account } };
        return Result(new JsonObject { ["hmyxUserInfoChange"] = new JsonObject { ["result"] = info } });
    }

    static JsonObject GameTime(NameValueCollection f)
    {
        if (!double.TryParse(f["gameTime"], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) || !(seconds >= 0))
        {
            return Fail("Param_Error", "时长错误");
        }
        gameTimes[f["simDeviceKey"]] = gameTimes.GetValueOrDefault(f["simDeviceKey"]) + seconds;
        return Result(new JsonObject());
    }

    static JsonObject AdInfo(NameValueCollection f)
    {
        string key = f["simDeviceKey"] + "\n" + f["adName"];
        adViews[key] = adViews.GetValueOrDefault(key) + 1;
        return Result(new JsonObject());
    }

    static JsonObject ActiveId(NameValueCollection f)
    {
        if (!activeIds.TryGetValue(f["simDeviceKey"], out string id))
        {
            id = activeIds[f["simDeviceKey"]] = (activeIds.Count + 1).ToString(CultureInfo.InvariantCulture);
        }
        return Result(new JsonObject { ["activetableIdChange"] = new JsonObject { ["id"] = id } });
    }

    // Test only: POST /test/code?code=X&money=N&fragment=M makes X a redeem code.
    static JsonObject TestCode(NameValueCollection f)
    {
        bool added = AddCode(f["code"] + "=" + f["money"] + "," + f["fragment"]);
        return added ? Result(new JsonObject()) : Fail("Param_Error", "money and fragment must be whole numbers");
    }

    // Test only: POST /test/paid?order=X&productId=P marks order (or receipt) X paid for product P.
    static JsonObject TestPaid(NameValueCollection f)
    {
        paidOrders[f["order"]] = f["productId"];
        return Result(new JsonObject());
    }

    // Test only: POST /test/reports?device=X answers the seconds of play and the ads watched that X reported.
    static JsonObject TestReports(NameValueCollection f)
    {
        JsonObject ads = new JsonObject();
        foreach (KeyValuePair<string, int> view in adViews.Where(v => v.Key.StartsWith(f["device"] + "\n")))
        {
            ads[view.Key.Substring(f["device"].Length + 1)] = view.Value;
        }
        return Result(new JsonObject { ["gameTime"] = gameTimes.GetValueOrDefault(f["device"]), ["ads"] = ads });
    }
}
