/*
 * Wraps Unity's Social API and a NativeMedia save bridge behind static methods, and applies redeem
 * codes read from a deep link. Login authenticates; on success, LoginResult fills userInfo and
 * sets loadscence.isLogin, while the leaderboard and achievement calls only log what they load.
 * Save data goes through the registered NativeMedia object under one fixed file name, and
 * LoadDataResult rebuilds loadscence.myuser and the task list from it. curChannelId and
 * subChannelId decide whether ads show and which leaderboard id is used. A redeem URL is parsed by
 * OnFocusWXPublic, priced by GetHunHuoNumByCode and credited by AddHunHuoByCode, which pass the
 * code and amount through the shared openUrlCode and addHunHuoNumByCode fields.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class SDKManager
{
    /// <summary>
    /// Holds the latest authentication outcome set by LoginResult, and stays false until the first
    /// callback arrives.
    /// </summary>
    public static bool loginState;
    private static NativeMedia _nativeMedia;

    /// <summary>
    /// While this is true, which is its starting value, ReportProgress returns without reporting
    /// anything.
    /// </summary>
    private static bool isCloseProgressFunc = true;
    /// <summary>
    /// LoginResult fills this with userName, id and underage after a successful login; a failed
    /// login leaves any earlier values in place.
    /// </summary>
    public static JsonData userInfo = new JsonData();
    public static string curChannelId = "anysdk";
    public static string subChannelId = "4399";
    private static string[] notShowADChannel = new string[] { "noADs", "huawei_single" };
    private static string[] notShowSyronix = new string[] { "vivo_single", "OPPO_single" };
    /// <summary>
    /// One file name serves both LoadData and SaveGameData, and dataName exposes it.
    /// </summary>
    private static string dataFileName = "bddc1a11e84ca0c9ade5b85685890dce";
    /// <summary>
    /// Amount waiting to be credited. OnFocusWXPublic sets it, and AddHunHuoByCode clears it to 0
    /// only once the credit has actually been applied.
    /// </summary>
    private static ObscuredInt addHunHuoNumByCode = 0;
    /// <summary>
    /// Last code taken from a redeem URL. AddHunHuoByCode uses it as the ObscuredPrefs key that
    /// marks the code as spent.
    /// </summary>
    private static string openUrlCode = "";

    public static void Login()
    {
        // Authentication is asynchronous, so loginState and userInfo are not yet set when Login
        // returns; LoginResult receives the result later.
        Social.localUser.Authenticate(LoginResult);
    }

    private static void AuthenticatingCallBack(bool success, string uname)
    {
        if (success)
        {
            Debug.Log("Authenticating success : " + uname);
            return;
        }
        Debug.Log("Authenticating failed  ");
    }

    private static void LoginResult(bool success)
    {
        // The flag is stored before the success check, so a failed attempt sets loginState back to
        // false, but loadscence.isLogin is only ever set to true here.
        loginState = success;
        Debug.Log("*** LoginResult: success = " + success);
        if (success)
        {
            userInfo["userName"] = Social.localUser.userName;
            userInfo["id"] = Social.localUser.id;
            userInfo["underage"] = Social.localUser.underage;
            Debug.Log(userInfo.ToJson());
            loadscence.isLogin = true;
            Debug.Log("isLogin*******" + loadscence.isLogin);
        }
    }

    public static void GetLeaderBoardData(LeaderBoardType board)
    {
        Social.LoadScores(board.ToString(), GetLeaderBoardDataResult);
    }

    private static void GetLeaderBoardDataResult(IScore[] data)
    {
        Debug.Log(JsonMapper.ToJson(data));
        Debug.Log("排行榜人数:" + data.Length);
    }

    public static void ShowLeaderboardUI()
    {
        if (!Social.localUser.authenticated)
        {
            Debug.Log("账号未登陆");
        }
        // The authentication check only logs; the leaderboard UI is requested in either case.
        Social.ShowLeaderboardUI();
    }

    public static void ReportScore(long score, LeaderBoardType board)
    {
    }

    public static bool IsCanShowAD()
    {
        // Ad and Syronix blocklists only apply under the anysdk channel; every other channel
        // always returns true.
        if (curChannelId != "anysdk")
        {
            return true;
        }
        for (int i = 0; i < notShowADChannel.Length; i++)
        {
            if (notShowADChannel[i] == subChannelId)
            {
                return false;
            }
        }
        return true;
    }

    public static bool IsCanShowSyronix()
    {
        // Same rule as IsCanShowAD, checked against notShowSyronix. Under anysdk, subChannelId
        // "vivo_single" gives false, while the default "4399" gives true.
        if (curChannelId != "anysdk")
        {
            return true;
        }
        for (int i = 0; i < notShowSyronix.Length; i++)
        {
            if (notShowSyronix[i] == subChannelId)
            {
                return false;
            }
        }
        return true;
    }

    private static string GetLeaderBoardId(LeaderBoardType board)
    {
        string id = "";
        if (curChannelId == "google")
        {
            // default(LeaderBoardType) is the enum's zero value. Under google, it and Honor map to
            // fixed ids and any other board returns the initial empty id; every other channel uses
            // the enum name.
            if (board == default(LeaderBoardType))
            {
                id = "GOOGLE_LEADERBOARD_ID_1";
            }
            else if (board == LeaderBoardType.Honor)
            {
                id = "GOOGLE_LEADERBOARD_ID_2";
            }
        }
        else
        {
            id = board.ToString();
        }
        return id;
    }

    private static void ReportScoreResult(bool success)
    {
        Debug.Log("*** ReportScoreResult: success = " + success);
    }

    public static void GetAchievementsData()
    {
        if (!Social.localUser.authenticated)
        {
            Debug.Log("账号未登陆");
        }
        Social.LoadAchievements(GetAchievementsDataResult);
    }

    private static void GetAchievementsDataResult(IAchievement[] data)
    {
        Debug.Log("成就个数:" + data.Length);
        Debug.Log(JsonMapper.ToJson(data));
    }

    public static void ShowAchievementsUI()
    {
        if (!Social.localUser.authenticated)
        {
            Debug.Log("账号未登陆");
        }
        Social.ShowAchievementsUI();
    }

    public static void ReportProgress(bool isComplete, AchievementType ach)
    {
        if (isCloseProgressFunc)
        {
            return;
        }
        if (Social.localUser.authenticated)
        {
            // Only 0 or 100 is sent, so an achievement is reported as either not started or
            // complete, never partly done.
            double progress = isComplete ? 100f : 0f;
            Social.ReportProgress(ach.ToString(), progress, ReportProgressResult);
        }
    }

    private static void ReportProgressResult(bool success)
    {
        Debug.Log("*** ReportProgressResult: success = " + success);
    }

    public static void SetNativeMedia(NativeMedia nativeMedia)
    {
        _nativeMedia = nativeMedia;
    }

    public static NativeMedia GetNativeMedia()
    {
        return _nativeMedia;
    }

    public static bool IsNativeInit()
    {
        return _nativeMedia != null;
    }

    public static string dataName
    {
        get { return dataFileName; }
    }

    public static void LoadData()
    {
        // LoadData and SaveGameData do nothing until SetNativeMedia has stored a non-null object;
        // IsNativeInit reports whether that has happened.
        if (_nativeMedia == null)
        {
            return;
        }
        _nativeMedia.LoadData(dataFileName);
    }

    public static void LoadDataResult(bool isOK, string data)
    {
        if (isOK)
        {
            Debug.Log("数据加载回调");
            // When isOK is false, nothing changes. The task list is kept as a JSON string inside
            // myUser, so it can only be parsed after myuser is set, and loadFuWen runs last, once
            // both are in place.
            loadscence.myuser = JsonMapper.ToObject<myUser>(data);
            taskManager.mytaskList = JsonMapper.ToObject<List<task>>(loadscence.myuser.userTaskList);
            loadscence._instance.loadFuWen();
            Debug.Log(taskManager.mytaskList);
        }
    }

    public static void SaveGameData(string gameData)
    {
        if (_nativeMedia == null)
        {
            return;
        }
        _nativeMedia.SaveGameData(gameData, dataFileName);
    }

    public static void SaveGameDataResult(string result)
    {
        Debug.Log("保存游戏数据回调" + result);
    }

    public static void OnFocusWXPublic(string url)
    {
        if (url.Contains("hmninja://"))
        {
            string[] parts = url.Split(new string[] { "//" }, StringSplitOptions.None);
            if (parts.Length > 1)
            {
                openUrlCode = parts[1];
                // Codes shorter than 16 characters are rejected; each code that GetHunHuoNumByCode
                // accepts is exactly 16 characters long.
                if (openUrlCode.Length < 16)
                {
                    return;
                }
                // A stored key for this code means AddHunHuoByCode has already credited it, so a
                // code pays out only once while that key is kept.
                if (ObscuredPrefs.HasKey(openUrlCode))
                {
                    return;
                }
                addHunHuoNumByCode = GetHunHuoNumByCode(openUrlCode);
                AddHunHuoByCode();
            }
        }
    }

    public static int GetHunHuoNumByCode(string code)
    {
        // Each of the ten listed codes pays 1000 times its number, from 1000 for 0001 up to 10000
        // for 0010. Any other string, including an empty one, gives 0, which AddHunHuoByCode
        // ignores.
        if (code == string.Empty)
        {
            return 0;
        }
        if (code == "REDEEM_CODE_0001")
        {
            return 1000;
        }
        if (code == "REDEEM_CODE_0002")
        {
            return 2000;
        }
        if (code == "REDEEM_CODE_0003")
        {
            return 3000;
        }
        if (code == "REDEEM_CODE_0004")
        {
            return 4000;
        }
        if (code == "REDEEM_CODE_0005")
        {
            return 5000;
        }
        if (code == "REDEEM_CODE_0006")
        {
            return 6000;
        }
        if (code == "REDEEM_CODE_0007")
        {
            return 7000;
        }
        if (code == "REDEEM_CODE_0008")
        {
            return 8000;
        }
        if (code == "REDEEM_CODE_0009")
        {
            return 9000;
        }
        if (code == "REDEEM_CODE_0010")
        {
            return 10000;
        }
        return 0;
    }

    public static void AddHunHuoByCode()
    {
        if (addHunHuoNumByCode > 0)
        {
            // The credit only applies in the "memu 2" scene. Elsewhere addHunHuoNumByCode stays
            // set, so a later call made in that scene can still apply it.
            if (SceneManager.GetActiveScene().name == "memu 2")
            {
                // The code is marked as used before the amount is added, which is what the HasKey
                // check in OnFocusWXPublic looks for.
                ObscuredPrefs.SetInt(openUrlCode, 1);
                GameSetting.hunhuonum = GameSetting.hunhuonum + addHunHuoNumByCode;
                // Either label may be absent in the current scene, so each is updated only when
                // both its instance and its text exist.
                if (myfuwen._instance != null && myfuwen._instance.hunhuoui_text != null)
                {
                    myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum.ToString();
                }
                if (Uimanager._instance != null && Uimanager._instance.iaphunhuonum != null)
                {
                    Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum.ToString();
                }
                loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
                // The pending amount is cleared before saving, so a repeated call cannot add it
                // twice; the save then persists the new total copied into myuser.
                addHunHuoNumByCode = 0;
                loadscence.mSaveUser(true);
            }
        }
    }
}
