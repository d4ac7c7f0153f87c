/*
 * Holds the game's global state in static fields and drives the role and skin selection screen.
 * That state covers the chosen role (one of three), the unlocked skins (jiesuoSkin), the worn
 * skins (CurrentSkin), the rolled attribute strings per skin, and the per-role stats those
 * attributes scale. Saved data flows from PlayerPrefs and ObscuredPrefs into these statics on
 * Awake and Start. Button handlers change the statics through Uimanager and write each change
 * straight back to PlayerPrefs as JSON. Stats are rebuilt in a fixed order: StartPlayerValue
 * snapshots the base values, then SkinEffect restores that snapshot and multiplies in the worn
 * skin's attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The instance only runs startup loading, the once-a-second counter and the pause upload; almost
/// everything else is static, so the values are shared by every copy of the component and outlive
/// scene loads.
/// </summary>
public class GameSetting : MonoBehaviour
{

    /// <summary>
    /// Twelve claimed flags for the new-year characters, indexed like GetNewYearFont(int); Start
    /// loads them from the "mNewYearFontArrary" key and GetNewYearFont() saves them after each
    /// claim.
    /// </summary>
    public static bool[] mNewYearFontArrary = new bool[12];
    /// <summary>
    /// Filled by Get4399Key from the reply's result.activetableIdChange.id field; keeps its
    /// previous value when the request fails.
    /// </summary>
    public static string mActiveId;
    public static int mTouTiaoProb = 50; //今日头条出貂概率
    public static int mYomobProb = 50;//游量出貂概率
    public static int newYearDay;
    public static bool isNewYear = false;
    public static bool isLiPing = false;
    public static int isCrack = 0; //是否被破解

    /// <summary>
    /// ObscuredFloat and ObscuredInt are the anti-cheat library's types that keep the value masked
    /// in memory and convert implicitly to and from float and int.
    /// </summary>
    public static ObscuredFloat kouXueNum = 3; //扣血减血量
    public static ObscuredInt scoreMultiple = 1; //分数加倍

    public static float LianjiScoreM; //连击时的分数上升倍数
    public static int mAtkEnemyNum;
    public static ObscuredFloat jiaXueNum = 1;
    public static int weaponAtk = 50;
    /// <summary>
    /// Default weapon figures; SetWeapon overwrites all six and caps each at an upper limit.
    /// </summary>
    public static float weaponCrit = 0.2f, weaponCritAtk = 1.5f, weaponComboAtk = 1.2f, weapon100Atk = 5, weapon1000Atk = 50;
    /// <summary>
    /// Guard for InitRoles so the new-year skin indices are appended to the RoleDict lists at most
    /// once per run.
    /// </summary>
    public static bool isInitRoles;
    public static float lianjiS;  //连击时减血速度
    public static int fuhuo_num;
    public static int onceGameTime;
    #region myvalue
    /// <summary>
    /// Working stats used in play; Player1, 2 and 3 match Role bairen, daokuang and xueji and the
    /// player argument 0, 1, 2. SetSkinValue multiplies and SetWeaponValue adds into them, and
    /// InitPlyaerValue restores them from the init_ snapshot.
    /// </summary>
    public static float
        numPlayer1_MaxlifeValue = 20, numPlayer1_lifeRecoverSpeed = 1.5f, numPlayer1_crossnumber = 10, numPlayer1_wuditime = 4, numPlayer1_bairenskill = 200, numPlayer1_skillRecoverSpeed = 0.5f,
        numPlayer2_MaxlifeValue = 20, numPlayer2_lifeRecoverSpeed = 1.5f, numPlayer2_crossnumber = 10, numPlayer2_wuditime = 4, numPlayer2_daokuangskill = 10, numPlayer2_skillRecoverSpeed = 0.5f,
        numPlayer3_MaxlifeValue = 20, numPlayer3_lifeRecoverSpeed = 1.5f, numPlayer3_crossnumber = 10, numPlayer3_wuditime = 4, numPlayer3_xuejiskill = 15, numPlayer3_skillRecoverSpeed = 0.5f;
    /// <summary>
    /// Loaded from loadscence.myuser.userhunhuonum in both Start and GameSettingStart.
    /// </summary>
    public static ObscuredInt hunhuonum = 0;
    #endregion
    #region MyArray
    /// <summary>
    /// Skin shard count spent by OnUpgradeSkinButtonDown; it reaches the "suipiannum" key only when
    /// SaveSuiPianNum runs.
    /// </summary>
    public static ObscuredInt suiPianNum = 0;
    /// <summary>
    /// Attribute strings for each skin, four slots each, in the form name + "x" + multiplier. Slots
    /// 0 and 1 are the rerollable ones filled by skinHuanHuaJudge; slots 2 and 3 are the fixed main
    /// attributes set by InitHuaHuaZhuShuXIng. A null slot adds nothing in SetSkinValue.
    /// </summary>
    public static string[] list_baiRen_WuMian1 = new string[4],
        list_baiRen_BaiQi2 = new string[4],
        list_baiRen_ZiLong = new string[4],
        list_baiRen_GuiRen = new string[4],
        list_baiRen_ShenCha = new string[4],
        list_daoKuang_TuFu1 = new string[4],
        list_daoKuang_SiShen2 = new string[4],
        list_daoKuang_XuChu = new string[4],
        list_daoKuang_GuiWu = new string[4],
        list_daoKuang_YuLei = new string[4],
        list_xueJi_BaiLing1 = new string[4],
        list_xueJi_HeiGuaFu2 = new string[4],
        list_xueJi_WeiZhi = new string[4],
        list_xueji_GuiJi = new string[4],
        list_xueji_ChuXi = new string[4];
    /// <summary>
    /// Static flag set by the first instance's Awake, so only that instance is kept alive across
    /// scene loads.
    /// </summary>
    public static bool IsHaveUsed = false;
    public static List<string> dingdan = new List<string>();
    /// <summary>
    /// The numeric values 0, 1, 2 index Uimanager.animatorRole and match the player argument of
    /// SetSkinValue and SetWeaponValue.
    /// </summary>
    public enum Role
    {   /// <summary>
    /// 白刃角色
    /// </summary>
        bairen,
        /// <summary>
        /// 刀狂角色
        /// </summary>
        daokuang,
        /// <summary>
        /// 血祭角色
        /// </summary>
        xueji
    }
    /// <summary>
    /// Values index CurrentSkin, jiesuoSkin, Uimanager.skinRole and avatarRole. Each role's normal
    /// skin sits at 0, 4 and 8, with its next three skins right after it. Indices 12–14 hold one
    /// more skin per role and 15–17 the new-year skins. The explicit numbers keep every index fixed
    /// while the later skins go past 11.
    /// </summary>
    public enum RoleSkin
    {
        baiRen_Normal0,
        baiRen_WuMian1,
        baiRen_BaiQi2,
        baiRen_ZiLong,
        baiRen_GuiRen = 12,
        baiRen_ShenCha = 15,

        daoKuang_Normal0 = 4,
        daoKuang_TuFu1,
        daoKuang_SiShen2,
        daokuang_XuChu,
        daokuang_GuiWu = 13,
        daokuang_YuLei = 16,

        xueJi_Noraml0 = 8,
        xueJi_BaiLing1,
        xueJi_HeiGuaFu2,
        xueji_WeiZhi,
        xueji_GuiJi = 14,
        xueji_ChuXi = 17,
    }
    public enum nanDu
    {
        下忍,中忍,上忍,教程,S100
    }
    #endregion
    #region MyGameTimeValue
    /// <summary>
    /// Play seconds as a float; FixedUpdate copies curentgametime into it and GetGameTime formats
    /// it.
    /// </summary>
    public static float gametime = 0;
    public float time;
    /// <summary>
    /// Seeded from the saved "gametime" key and raised by one each second by addtime; the code
    /// shown only reads that key.
    /// </summary>
    public static float curentgametime = 0;
    /// <summary>
    /// Seconds counted since the last resume; UpUserTime sends it and OnApplicationPause clears it
    /// on resume.
    /// </summary>
    public static float netGameTime = 0;
    #endregion
    #region MyTaskValue
    /// <summary>
    /// Task progress figures; InitTaskValue fills each from the parsed currentvalue string of one
    /// task index in taskManager.mytaskList.
    /// </summary>
    public static float
       maxscore = 0,
       maxlianji = 0,
       maxhavejznum = 0,
       maxhavewdnum = 0,
       maxhavexpnum = 0,
       maxlianjifor10s = 0,
       maxoncelevelnum = 0,
       currentlevelnum = 0,
       currentdaojunum = 0,
       currenthunhuoshoujinum = 0,
       currentdienum = 0,
       currentBRskillnum = 0,
        currentDKskillnum = 0,
        currentXJskillnum = 0,
        currentrelifenum = 0,
        currentFWdestorynum = 0,
        currentFWnum = 0;
    public static float currentBairenTime = 0, currentDaokuangTime = 0, currentXuejiTime = 0;
    public static int
        chooeslevel_num = 0;
    /// <summary>
    /// Progress of task 18, which gates the selection screen. At 0 both daokuang and xueji stay
    /// locked, at 1 only daokuang opens, and any other value opens both; RandUnLockSkin writes -1.
    /// </summary>
    public static float
        jiesuo_num = 0;
    public static bool islastleijifenshu = false;
    #endregion
    #region Myweapon
    public static List<MyWeapon> weapon;
    #endregion
    #region myfuwen
    private int rand;
    #endregion
    #region  ShowTipData
    /// <summary>
    /// True only when the saved "ClosedScreenEffect" int is exactly 1.
    /// </summary>
    public static bool closeEffect;
    /// <summary>
    /// First-time flags, read from PlayerPrefs with a default of 0.
    /// </summary>
    public static int frist_wudi = 0, frist_juanzhou = 0, frist_xueping = 0, frist_fly = 0;
    /// <summary>
    /// Set in Awake so static code such as IosCheakPay has a MonoBehaviour to hand to network
    /// requests; stays null until an instance has woken.
    /// </summary>
    private static MonoBehaviour self;
    #endregion
    /// <summary>
    /// Static guard so only the first instance's Start schedules addtime; each further instance
    /// would otherwise add another once-a-second increment.
    /// </summary>
    public static bool IsGameTimer = false;
    public static bool ispingjia = false;
    public static bool isCheckReset;
    public static int bestlevel;
    public static bool isXiaRen;
    public static bool isZhongRen;
    public static bool isShangRen;
    public static bool isJiaoCheng;
    public static bool is100S;
    public static int xuelian_num;
    public static int lastleijifenshu;
    public static int kaiyouxi_num;
    public static int jiesuoSkinNum;
    /// <summary>
    /// Marks the selected role. The button handlers and RandUnLockSkin set exactly one of the three
    /// flags. That flag decides which stat block SkinEffect rebuilds and which skin list the
    /// upgrade and reroll code changes.
    /// </summary>
    public static bool bairenistrue;
    public static bool daokuangistrue;
    public static bool xuejiistrue;

    /// <summary>
    /// Runs for every instance: records it as self, keeps only the first one alive across scenes,
    /// then calls GameSettingAwake, so the launch counter rises once per instance woken.
    /// </summary>
    public void Awake()
    {
        self = this;
        if (!IsHaveUsed)
        {
            DontDestroyOnLoad(this);
            IsHaveUsed = true;
        }
        Debug.Log(isNewYear + " isNewYear!!!!!@@@@@@@#########");
        GameSettingAwake();
    }
    /// <summary>
    /// Appends skin indices 15, 16 and 17 to each role's RoleDict list when the new-year flag is on
    /// or that skin is already unlocked, so the browse and normalise loops include them. It reads
    /// jiesuoSkin, so GameSettingAwake must have loaded that first.
    /// </summary>
    public static void InitRoles()
    {
        if (!isInitRoles)
        {
            if (isNewYear || jiesuoSkin[15])
            {
                RoleDict.bairen.Add(15);
            }
            if (isNewYear || jiesuoSkin[16])
            {
                RoleDict.daokuang.Add(16);
            }
            if (isNewYear || jiesuoSkin[17])
            {
                RoleDict.xueji.Add(17);
            }

            isInitRoles = true;
        }
    }
    public static void GameSettingAwake()
    {
        // The launch counter is read, raised by one and written back on every call.
        kaiyouxi_num = PlayerPrefs.GetInt("kaiyouxicishu");
        kaiyouxi_num++;
        PlayerPrefs.SetInt("kaiyouxicishu", kaiyouxi_num);
        // With nothing saved, the field initializer's 18-entry array is kept and only the normal
        // skins 0, 4 and 8 are unlocked; this default is not written back until some later code
        // saves jiesuoSkin.
        if (PlayerPrefs.GetString("jiesuoSkin") != "")
        {
            bool[] jiesuoSkinTem = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            jiesuoSkin = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            // Widening, step one: a saved array shorter than 12 becomes 12 entries, keeping the
            // flags at the old positions and locking indices 3, 7 and 11, then it is saved.
            if (jiesuoSkinTem.Length < 12)//长度变长
            {
                jiesuoSkin = new bool[12];
                jiesuoSkin[0] = jiesuoSkinTem[0];
                jiesuoSkin[1] = jiesuoSkinTem[1];
                jiesuoSkin[2] = jiesuoSkinTem[2];
                jiesuoSkin[3] = false;
                jiesuoSkin[4] = jiesuoSkinTem[4];
                jiesuoSkin[5] = jiesuoSkinTem[5];
                jiesuoSkin[6] = jiesuoSkinTem[6];
                jiesuoSkin[7] = false;
                jiesuoSkin[8] = jiesuoSkinTem[8];
                jiesuoSkin[9] = jiesuoSkinTem[9];
                jiesuoSkin[10] = jiesuoSkinTem[10];
                jiesuoSkin[11] = false;
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
                // Rereading the saved JSON lets the check below see the 12-entry array and widen
                // it again.
                jiesuoSkinTem = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            }
            if (jiesuoSkinTem.Length < 18)
            {
                // Widening, step two: the first 12 flags are kept and 12–17 are locked, then
                // saved. Example: a stored 11-entry array ends as 18 entries after both steps.
                jiesuoSkin = new bool[18];
                jiesuoSkin[0] = jiesuoSkinTem[0];
                jiesuoSkin[1] = jiesuoSkinTem[1];
                jiesuoSkin[2] = jiesuoSkinTem[2];
                jiesuoSkin[3] = jiesuoSkinTem[3];
                jiesuoSkin[4] = jiesuoSkinTem[4];
                jiesuoSkin[5] = jiesuoSkinTem[5];
                jiesuoSkin[6] = jiesuoSkinTem[6];
                jiesuoSkin[7] = jiesuoSkinTem[7];
                jiesuoSkin[8] = jiesuoSkinTem[8];
                jiesuoSkin[9] = jiesuoSkinTem[9];
                jiesuoSkin[10] = jiesuoSkinTem[10];
                jiesuoSkin[11] = jiesuoSkinTem[11];
                jiesuoSkin[12] = false;
                jiesuoSkin[13] = false;
                jiesuoSkin[14] = false;
                jiesuoSkin[15] = false;
                jiesuoSkin[16] = false;
                jiesuoSkin[17] = false;
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
            }
        }
        else
        {
            jiesuoSkin[0] = true;
            jiesuoSkin[4] = true;
            jiesuoSkin[8] = true;

        }
        Debug.Log(PlayerPrefs.GetString("jiesuoSkin") + " jiesuoSkin!!!!!!!!!!!!@@@@@@@@@@@@@@@@@@@@" + jiesuoSkin[0].ToString());

    }
    /// <summary>
    /// Static version of Start's loading for callers without an instance. It loads the
    /// screen-effect flag, the base stat snapshot, play time, first-time flags, shard count, best
    /// scores and boss state. It does not fetch the active id, load the new-year flags or start the
    /// seconds counter.
    /// </summary>
    public static void GameSettingStart()
    {
        if (PlayerPrefs.GetInt("ClosedScreenEffect") == 1)
        {
            closeEffect = true;
        }
        else
        {
            closeEffect = false;
        }


        // Logs the label CreatWeapon picks for a fixed sample array; nothing is stored.
        int[] testArrary = { 1, 2, 500, 300, 200, 600 };
        Debug.Log(CreatWeapon(1, testArrary) + "CreatWeapon(1,testArrary)");

        #region 玩家数值初始化
        // Snapshots myfuwen's stat values into the init_ fields before anything calls
        // InitPlyaerValue.
        StartPlayerValue();
        gametime = PlayerPrefs.GetFloat("gametime");
        curentgametime = PlayerPrefs.GetFloat("gametime");
        frist_wudi = PlayerPrefs.GetInt("frist_wudi", 0);
        frist_juanzhou = PlayerPrefs.GetInt("frist_juanzhou", 0);
        frist_xueping = PlayerPrefs.GetInt("frist_xueping", 0);
        frist_fly = PlayerPrefs.GetInt("frist_fly", 0);
        // Reads loadscence.myuser, which must already be loaded when this runs.
        hunhuonum = loadscence.myuser.userhunhuonum;
        suiPianNum = PlayerPrefs.GetInt("suipiannum"); //单局全局变量
        // Best scores come through ObscuredPrefs, the anti-cheat library's encrypted counterpart
        // of PlayerPrefs; a missing key gives 0.
        timeModMaxScore = ObscuredPrefs.GetInt("timeModMaxScore");
        xueLianBaiRenScore = ObscuredPrefs.GetInt("xueLianBaiRenScore");
        xueLianDaoKuangScore = ObscuredPrefs.GetInt("xueLianDaoKuangScore");
        xueLianXueJiScore = ObscuredPrefs.GetInt("xueLianXueJiScore");
        xueLianBaiQiScore = ObscuredPrefs.GetInt("xueLianBaiQiScore");
        xueLianWuMianScore = ObscuredPrefs.GetInt("xueLianWuMianScore");
        xueLianTuFuScore = ObscuredPrefs.GetInt("xueLianTuFuScore");
        xueLianSiShenScore = ObscuredPrefs.GetInt("xueLianSiShenScore");
        xueLianBailingScore = ObscuredPrefs.GetInt("xueLianBailingScore");
        xueLianHeiGuaFuScore = ObscuredPrefs.GetInt("xueLianHeiGuaFuScore");
        xueLianZiLongScore = ObscuredPrefs.GetInt("xueLianZiLongScore");
        xueLianXuChuScore = ObscuredPrefs.GetInt("xueLianXuChuScore");
        xueLianSunShangXiangScore = ObscuredPrefs.GetInt("xueLianSunShangXiangScore");
        xueLianGuiWuScore = ObscuredPrefs.GetInt("xueLianGuiWuScore");
        xueLianGuiJiScore = ObscuredPrefs.GetInt("xueLianGuiJiScore");
        Debug.Log("xueLianZiLongScore =" + xueLianZiLongScore);
        Debug.Log(timeModMaxScore + "!!!!!!!!!!!!!!timeModMaxScore!!!!!!!!!!!!!!");
        Debug.Log(xueLianDaoKuangScore + "GameSetting.xueLianDaoKuangScore");
        #endregion
        // Boss timer and flags are restored last, from saved data, on every start.
        InitBossData();
    }
    /// <summary>
    /// Copies the obscured shard count to a plain int and saves it; a caller that changes
    /// suiPianNum without this loses the change on restart.
    /// </summary>
    public static void SaveSuiPianNum()
    {
        int sunpianNum = suiPianNum;
        PlayerPrefs.SetInt("suipiannum", sunpianNum);
    }
    /// <summary>
    /// Instance startup: requests the active id, then loads the same settings as GameSettingStart
    /// plus the new-year flags and mAtkEnemyNum, and schedules the seconds counter once per run.
    /// </summary>
    private void Start()
    {
        // Runs as a coroutine on this instance, so the rest of Start continues without waiting for
        // the reply.
        StartCoroutine(Get4399Key());//根据userCode 获得 activeId
        if (PlayerPrefs.GetInt("ClosedScreenEffect") == 1)
        {
            closeEffect = true;
        }
        else
        {
            closeEffect = false;
        }

        int[] testArrary = { 1, 2, 500, 300, 200, 600 };
        Debug.Log(CreatWeapon(1, testArrary) + "CreatWeapon(1,testArrary)");
        #region 玩家数值初始化
        StartPlayerValue();
        // An empty string means nothing is saved, so the twelve default false flags stay.
        if (PlayerPrefs.GetString("mNewYearFontArrary", "") != "")
        {
            mNewYearFontArrary = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("mNewYearFontArrary"));
        }
        mAtkEnemyNum = PlayerPrefs.GetInt("GameSetting.mAtkEnemyNum");
        gametime = PlayerPrefs.GetFloat("gametime");
        curentgametime = PlayerPrefs.GetFloat("gametime");
        frist_wudi = PlayerPrefs.GetInt("frist_wudi", 0);
        frist_juanzhou = PlayerPrefs.GetInt("frist_juanzhou", 0);
        frist_xueping = PlayerPrefs.GetInt("frist_xueping", 0);
        frist_fly = PlayerPrefs.GetInt("frist_fly", 0);

        hunhuonum = loadscence.myuser.userhunhuonum;
        suiPianNum = PlayerPrefs.GetInt("suipiannum"); //单局全局变量
        timeModMaxScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("timeModMaxScore");
        xueLianBaiRenScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianBaiRenScore");
        xueLianDaoKuangScore =CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianDaoKuangScore");
        xueLianXueJiScore =  CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianXueJiScore");
        xueLianBaiQiScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianBaiQiScore");
        xueLianWuMianScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianWuMianScore");
        xueLianTuFuScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianTuFuScore");
        xueLianSiShenScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianSiShenScore");
        xueLianBailingScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianBailingScore");
        xueLianHeiGuaFuScore =  CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianHeiGuaFuScore");
        xueLianZiLongScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianZiLongScore");
        xueLianXuChuScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianXuChuScore");
        xueLianSunShangXiangScore =CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianSunShangXiangScore");
        xueLianGuiWuScore =  CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianGuiWuScore");
        xueLianGuiJiScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("xueLianGuiJiScore");

        Debug.Log(timeModMaxScore + "!!!!!!!!!!!!!!timeModMaxScore!!!!!!!!!!!!!!");
        Debug.Log(xueLianDaoKuangScore + "GameSetting.xueLianDaoKuangScore");
        #endregion

        // The counter runs on this instance; if the first instance is destroyed, the guard stays
        // set and no later Start schedules it again.
        if (!IsGameTimer)
        {
            // Calls addtime after 1 second and then every second; the method is found by its name
            // string, so renaming addtime stops the timer without a compile error.
            InvokeRepeating("addtime", 1, 1);//遍历时间
            IsGameTimer = true;
        }


        InitBossData();
    }
    /// <summary>
    /// Sets the boss time to the current second count since 1970 plus 14400 and saves it. The count
    /// is DateTime.Now minus 1970-01-01, so it follows the device's local clock, and PlayerPrefs
    /// stores it as a float.
    /// </summary>
    public static void SetIsBossTime()
    {
        isBosstime = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds) + 14400;
        PlayerPrefs.SetFloat("isBosstime", isBosstime);
    }
    /// <summary>
    /// Starts the boss timer only once. While isBossStart is false it sets the time to now plus
    /// 14400 seconds and saves both the time and the started flag; later calls leave the saved time
    /// as it is.
    /// </summary>
    public static void OnWinBoss()
    {
        TimeSpan t = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        long backtime = Convert.ToInt64(t.TotalSeconds);
        if (!isBossStart)
        {
            isBosstime = backtime + 14400;
            isBossStart = true;
             PlayerPrefs.SetInt("isBossStart",1);
             PlayerPrefs.SetFloat("isBosstime", isBosstime);
        }

        
    }
    public static bool isXueLianMode; //是否是学练模式
    public static bool isTimeMode;
    public static ObscuredInt timeModMaxScore = 0; //时间模式最高分数
    public static ObscuredInt xueLianBaiRenScore = 0;
    public static ObscuredInt xueLianDaoKuangScore = 0;
    public static ObscuredInt xueLianXueJiScore = 0;
    public static ObscuredInt xueLianWuMianScore = 0;
    public static ObscuredInt xueLianBaiQiScore = 0;
    public static ObscuredInt xueLianTuFuScore = 0;
    public static ObscuredInt xueLianSiShenScore = 0;
    public static ObscuredInt xueLianBailingScore = 0;
    public static ObscuredInt xueLianHeiGuaFuScore = 0;
    public static ObscuredInt xueLianZiLongScore = 0;
    public static ObscuredInt xueLianXuChuScore = 0;
    public static ObscuredInt xueLianSunShangXiangScore = 0;
    public static ObscuredInt xueLianGuiWuScore = 0;
    public static ObscuredInt xueLianGuiJiScore = 0;
    public static bool isPause;

    /// <summary>
    /// Copies the counter into gametime each physics step, so readers of gametime lag addtime by at
    /// most one step.
    /// </summary>
    private void FixedUpdate()
    {
        gametime = curentgametime;
    }

    public static int height, width;
    public static MyWeapon currentWeapon;
    /// <summary>
    /// Called each second by InvokeRepeating; adds one to both the total counter and the counter
    /// that is uploaded on pause.
    /// </summary>
    public void addtime()
    {

        curentgametime++;
        netGameTime++;
    }
    /// <summary>
    /// Selects bairen, which has no lock check. It hides the locked panels, rebinds the skin arrows
    /// to the bairen handlers, switches highlights and animator flags, saves the choice and fills
    /// the intro text. Then OnCheakSkin shows the worn skin.
    /// </summary>
    public static void OnBaiRenButtonDown()
    {
        Uimanager._instance.mAdUnLockTimeText.transform.parent.gameObject.SetActive(false);

        Debug.Log("bairren");
        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
        // Listeners are cleared before adding, so repeated presses do not stack several handlers
        // on one button.
        Uimanager._instance.button_nextSkin.onClick.RemoveAllListeners();
        Uimanager._instance.button_lastSkin.onClick.RemoveAllListeners();
        Uimanager._instance.button_nextSkin.onClick.AddListener(OnBaiRenChangeNextSkin);
        Uimanager._instance.button_lastSkin.onClick.AddListener(OnBaiRenChangeLastSkin);
        Uimanager._instance.weijisuodangmemu.SetActive(false);
        Uimanager._instance.xuejijiesuo.SetActive(false);
        Uimanager._instance.daokuangjiesuo.SetActive(false);

        // The six paizitexiao objects follow a per-role pattern: bairen shows 0, 4 and 5, daokuang
        // 1, 3 and 5, xueji 2, 3 and 4.
        Uimanager._instance.paizitexiao[0].SetActive(true);
        Uimanager._instance.paizitexiao[1].SetActive(false);
        Uimanager._instance.paizitexiao[2].SetActive(false);
        Uimanager._instance.paizitexiao[3].SetActive(false);
        Uimanager._instance.paizitexiao[4].SetActive(true);
        Uimanager._instance.paizitexiao[5].SetActive(true);
        Uimanager._instance.au_anniu.Play();
        Uimanager._instance.playermemuanimator.Play("playerMemuAnim",0,-1);
        bairenistrue = true;
        daokuangistrue = false;
        xuejiistrue = false;
        // Saves 1 for the chosen role and 0 for the others; LoadPlayerSelect reads these back.
        SavePlayerSelect(1,0,0);
        string preJiSu = Uimanager._instance.playerjianjie[0].text;
        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playertitleshuzu[0].text, preJiSu, Uimanager._instance.playertianfu[0].text);
        Uimanager._instance.bairenmemu.SetActive(true);
        Uimanager._instance.daokuangmemu.SetActive(false);
        Uimanager._instance.xuejimemu.SetActive(false);
        // The background colour index follows Role order 0, 1, 2.
        Uimanager._instance.GetComponent<Camera>().backgroundColor = Uimanager._instance.backgroundcolor[0];
        Uimanager._instance.bairenfuwen.SetActive(true);
        Uimanager._instance.daokuangfuwen.SetActive(false);
        Uimanager._instance.xuejifuwen.SetActive(false);
        Uimanager._instance.player1choseAnim.SetBool("bairenbtn", true);//选中角色
        Uimanager._instance.player2choseAnim.SetBool("daokuangbtn", false);
        Uimanager._instance.player3choseAnim.SetBool("xuejibtn", false);
        Uimanager._instance.newYearText.SetActive(false);
        Uimanager._instance.mNewYearFontUi.SetActive(false);
        // Runs last because SkinEffect inside it reads the role flags set just above.
        OnCheakSkin((int)Role.bairen, RoleDict.bairen);
    }
    /// <summary>
    /// Selects daokuang. While jiesuo_num is 0 the role is locked: the unlock panel shows, and the
    /// role flags, saved choice and highlights stay as they were. The daokuang menu, arrows, intro
    /// and skin display still switch to this role.
    /// </summary>
    public static void OnDaoKuangButtonDown()
    {
        Debug.Log("OnDaoKuangButtonDown!!!");
        Uimanager._instance.mAdUnLockTimeText.transform.parent.gameObject.SetActive(false);
        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
        // Locked daokuang: show its unlock panel and the locked cover, and hide the xueji unlock
        // panel.
        if (jiesuo_num == 0)
        {
            Uimanager._instance.daokuangjiesuo.SetActive(true);
            Uimanager._instance.xuejijiesuo.SetActive(false);
            Uimanager._instance.weijisuodangmemu.SetActive(true);
        }
        else
        {
            Uimanager._instance.xuejijiesuo.SetActive(false);
            Uimanager._instance.weijisuodangmemu.SetActive(false);
            Uimanager._instance.paizitexiao[0].SetActive(false);
            Uimanager._instance.paizitexiao[1].SetActive(true);
            Uimanager._instance.paizitexiao[2].SetActive(false);
            Uimanager._instance.paizitexiao[3].SetActive(true);
            Uimanager._instance.paizitexiao[4].SetActive(false);
            Uimanager._instance.paizitexiao[5].SetActive(true);
            Uimanager._instance.au_anniu.Play();
            daokuangistrue = true;
            bairenistrue = false;
            xuejiistrue = false;
            SavePlayerSelect(0, 1, 0);

            Uimanager._instance.player1choseAnim.SetBool("bairenbtn", false);//选中角色
            Uimanager._instance.player2choseAnim.SetBool("daokuangbtn", true);
            Uimanager._instance.player3choseAnim.SetBool("xuejibtn", false);
        }
        Uimanager._instance.button_nextSkin.onClick.RemoveAllListeners();
        Uimanager._instance.button_lastSkin.onClick.RemoveAllListeners();
        Uimanager._instance.button_nextSkin.onClick.AddListener(OnDaoKuangChangeNextSkin);
        Uimanager._instance.button_lastSkin.onClick.AddListener(OnDaoKuangChangeLastSkin);
        Uimanager._instance.playermemuanimator.Play("playerMemuAnim", 0, -1);
        string preJiSu2 = Uimanager._instance.playerjianjie[1].text;
        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playertitleshuzu[1].text, preJiSu2, Uimanager._instance.playertianfu[1].text);

        Uimanager._instance.bairenmemu.SetActive(false);
        Uimanager._instance.daokuangmemu.SetActive(true);
        Uimanager._instance.xuejimemu.SetActive(false);
        Uimanager._instance.GetComponent<Camera>().backgroundColor = Uimanager._instance.backgroundcolor[1];
        Uimanager._instance.bairenfuwen.SetActive(false);
        Uimanager._instance.daokuangfuwen.SetActive(true);
        Uimanager._instance.xuejifuwen.SetActive(false);
        Uimanager._instance.newYearText.SetActive(false);
        Uimanager._instance.mNewYearFontUi.SetActive(false);
        // When the role is locked the flags are unchanged, so SkinEffect and skinHuanHuaQieHuan
        // inside this call act on the role selected before.
        OnCheakSkin((int)Role.daokuang, RoleDict.daokuang);
    }
    /// <summary>
    /// Selects xueji, which stays locked while jiesuo_num is 0 or 1. In that case only the panels
    /// and display switch, and the arrows keep their previous handlers.
    /// </summary>
    public static void OnXueJiButtonDown()
    {

        Uimanager._instance.mAdUnLockTimeText.transform.parent.gameObject.SetActive(false);
        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
        if (jiesuo_num == 0 || jiesuo_num == 1)
        {
            Uimanager._instance.xuejijiesuo.SetActive(true);
            Uimanager._instance.daokuangjiesuo.SetActive(false);
            Uimanager._instance.weijisuodangmemu.SetActive(true);
        }
        else
        {
            Uimanager._instance.paizitexiao[0].SetActive(false);
            Uimanager._instance.paizitexiao[1].SetActive(false);
            Uimanager._instance.paizitexiao[2].SetActive(true);
            Uimanager._instance.paizitexiao[3].SetActive(true);
            Uimanager._instance.paizitexiao[4].SetActive(true);
            Uimanager._instance.paizitexiao[5].SetActive(false);
            Uimanager._instance.au_anniu.Play();
            xuejiistrue = true;
            bairenistrue = false;
            daokuangistrue = false;
            SavePlayerSelect(0, 0, 1);
            Uimanager._instance.button_nextSkin.onClick.RemoveAllListeners();
            Uimanager._instance.button_lastSkin.onClick.RemoveAllListeners();
            Uimanager._instance.button_nextSkin.onClick.AddListener(OnXueJiChangeNextSkin);
            Uimanager._instance.button_lastSkin.onClick.AddListener(OnXueJiChangeLastSkin);
            Uimanager._instance.player1choseAnim.SetBool("bairenbtn", false);//选中角色
            Uimanager._instance.player2choseAnim.SetBool("daokuangbtn", false);
            Uimanager._instance.player3choseAnim.SetBool("xuejibtn", true);
        }
        Uimanager._instance.playermemuanimator.Play("playerMemuAnim", 0, -1);
        string preJiSu3 = Uimanager._instance.playerjianjie[2].text;
        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playertitleshuzu[2].text, preJiSu3, Uimanager._instance.playertianfu[2].text);
        Uimanager._instance.bairenmemu.SetActive(false);
        Uimanager._instance.daokuangmemu.SetActive(false);
        Uimanager._instance.xuejimemu.SetActive(true);
        Uimanager._instance.GetComponent<Camera>().backgroundColor = Uimanager._instance.backgroundcolor[2];
        Uimanager._instance.bairenfuwen.SetActive(false);
        Uimanager._instance.daokuangfuwen.SetActive(false);
        Uimanager._instance.xuejifuwen.SetActive(true);
        Uimanager._instance.newYearText.SetActive(false);
        Uimanager._instance.mNewYearFontUi.SetActive(false);
        OnCheakSkin((int)Role.xueji, RoleDict.xueji);
    }

    /// <summary>
    /// These six wrappers bind each role's enum index and RoleDict list, so the arrow buttons can
    /// take parameterless listeners.
    /// </summary>
    public static void OnBaiRenChangeNextSkin()
    {
        OnChangeNextSkin((int)Role.bairen, RoleDict.bairen);
    }
    public static void OnBaiRenChangeLastSkin()
    {
        OnChangeLastSkin((int)Role.bairen, RoleDict.bairen);
    }
    public static void OnDaoKuangChangeNextSkin()
    {
        OnChangeNextSkin((int)Role.daokuang, RoleDict.daokuang);
    }
    public static void OnDaoKuangChangeLastSkin()//上一个皮肤
    {

        OnChangeLastSkin((int)Role.daokuang, RoleDict.daokuang);
    }
    public static void OnXueJiChangeNextSkin()
    {
        OnChangeNextSkin((int)Role.xueji, RoleDict.xueji);
    }
    public static void OnXueJiChangeLastSkin()
    {
        OnChangeLastSkin((int)Role.xueji, RoleDict.xueji);
    }
    /// <summary>
    /// Moves one role's shown skin forward. It finds the first active skin in the role's list,
    /// hides it and shows the next one, wrapping from the last entry to index 0. It then sets
    /// avatar, cost, badges, weapon and buttons. An unlocked target becomes the worn skin, is saved
    /// and applied; a locked one shows the ad unlock timer. Example: bairen list [0,1,2,3,12] with
    /// 12 active wraps to 0.
    /// </summary>
    public static void OnChangeNextSkin(int roleName, List<int> role)
    {
        Uimanager._instance.au_anniu.Play();
        // The locked cover is shown first and hidden again only when the target skin turns out to
        // be unlocked.
        Uimanager._instance.skinJieSuoDangBan.SetActive(true);
        int roleSkinMinNum = 0;
        Uimanager._instance.huanHua_texiao.Stop();
        Uimanager._instance.mAdUnLockTimeText.transform.parent.gameObject.SetActive(false);
        for (int i = roleSkinMinNum; i <= role.Count - 1; i++)
        {
            Debug.Log(roleSkinMinNum + "roleSkinMinNum");
            // Only the first active skin is handled, then the loop breaks; if no skin object is
            // active, nothing changes beyond the opening UI steps.
            if (Uimanager._instance.skinRole[role[i]].activeInHierarchy)
            {
                Debug.Log(i + "Next");

                // Last entry reached: wrap to index 0 of the list, and apply the normal-skin
                // checks below to it.
                if (i == role.Count - 1)
                { //激活最后的第一个皮肤

                    Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.jiefeng.text;
                    Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费解封";
                    Uimanager._instance.animatorRole[roleName].avatar = Uimanager._instance.avatarRole[role[roleSkinMinNum]];
                    Uimanager._instance.skinRole[role[i]].SetActive(false);
                    Uimanager._instance.skinRole[role[roleSkinMinNum]].SetActive(true);
                    // Browsing cost: 600 shards for skins 12–14 and 30 for all others; replaced
                    // below when the skin is already unlocked.
                    if (role[roleSkinMinNum] == 12 || role[roleSkinMinNum] == 13 || role[roleSkinMinNum] == 14)
                    {
                        currentSkinDebris = 600;
                    }
                    else
                    {
                        currentSkinDebris = 30;
                    }
                    if (role[roleSkinMinNum] == 15 || role[roleSkinMinNum] == 16 || role[roleSkinMinNum] == 17)
                    {
                        Uimanager._instance.newYearText.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.newYearText.SetActive(false);
                    }
                    // Skins 12–17 show the extra initial-life badge.
                    if (role[roleSkinMinNum] == 12 || role[roleSkinMinNum] == 13 || role[roleSkinMinNum] == 14 || role[roleSkinMinNum] == 15 || role[roleSkinMinNum] == 16 || role[roleSkinMinNum] == 17)
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(false);
                    }
                    // Each skin has its own weapon slot in MyWeaponGM.roleWeapon, so the weapon is
                    // re-equipped whenever the shown skin changes.
                    MyWeaponGM._instance.roleNum = role[roleSkinMinNum];//独立区分武器属性
                    MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[roleSkinMinNum]],false);
                    jiesuoSkinNum = role[roleSkinMinNum];
                    Debug.Log(jiesuoSkin[jiesuoSkinNum].ToString() + "  jiesuoSkin[jiesuoSkinNum]  " + jiesuoSkinNum);
                    Uimanager._instance.mNewYearFontUi.SetActive(false);
                    // Unlocked: clear every skin of this role in CurrentSkin, mark the target
                    // worn, save, then rebuild stats with SkinEffect. This keeps one worn skin per
                    // role.
                    if (jiesuoSkin[jiesuoSkinNum])
                    {
                        for (int j = roleSkinMinNum; j <= role.Count - 1; j++)
                        {
                            CurrentSkin[role[j]] = false;
                        }
                        if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                        {
                            currentSkinDebris = 60;
                        }
                        else
                        {
                            currentSkinDebris = 30;
                        }
                        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                        CurrentSkin[jiesuoSkinNum] = true;
                        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));

                        SkinEffect();

                        Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                        Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费幻化";
                        currentSkinDebris = 30;
                    }
                    else
                    {
                        Uimanager._instance.SetADUnLockTime(role[roleSkinMinNum]);
                    }

                    // The normal skins carry no rerollable attributes. For them the upgrade
                    // button, attribute panel and ad button are hidden, and the role's base intro
                    // and talent text are shown.
                    if (jiesuoSkinNum == (int)RoleSkin.baiRen_Normal0)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[0].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                        Uimanager._instance.mAdJieFengBtn.SetActive(false);
                    }
                    if (jiesuoSkinNum == (int)RoleSkin.daoKuang_Normal0)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[1].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                        Uimanager._instance.mAdJieFengBtn.SetActive(false);
                    }
                    if (jiesuoSkinNum == (int)RoleSkin.xueJi_Noraml0)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[2].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                        Uimanager._instance.mAdJieFengBtn.SetActive(false);
                    }
                    // Refreshes the cost text and attribute panel from skinRole activeSelf, so it
                    // must run after the objects are toggled above.
                    skinHuanHuaQieHuan();
                }
                else
                {
                    Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.jiefeng.text;
                    Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费解封";
                    // Step to the following entry of the list; this branch never lands on index 0,
                    // so the normal-skin checks are not needed here.
                    Uimanager._instance.animatorRole[roleName].avatar = Uimanager._instance.avatarRole[role[i + 1]];
                    Uimanager._instance.skinRole[role[i]].SetActive(false);
                    Uimanager._instance.skinRole[role[i + 1]].SetActive(true);
                    if (role[i + 1] == 12 || role[i + 1] == 13 || role[i + 1] == 14)
                    {
                        currentSkinDebris = 600;
                    }
                    else
                    {
                        currentSkinDebris = 30;
                    }
                    if (role[i + 1] == 15 || role[i + 1] == 16 || role[i + 1] == 17)
                    {
                        Uimanager._instance.newYearText.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.newYearText.SetActive(false);
                    }
                    if (role[i + 1] == 12 || role[i + 1] == 13 || role[i + 1] == 14 || role[i + 1] == 15 || role[i + 1] == 16 || role[i + 1] == 17)
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(false);
                    }
                    MyWeaponGM._instance.roleNum = role[i + 1];//独立区分武器属性
                    MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[i + 1]],false);
                    jiesuoSkinNum = role[i + 1];
                    Debug.Log(jiesuoSkin[jiesuoSkinNum].ToString() + "  jiesuoSkin[jiesuoSkinNum]  " + jiesuoSkinNum);
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, "", "");
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(true);
                    Uimanager._instance.mAdJieFengBtn.SetActive(true);
                    Uimanager._instance.skinValue.SetActive(true);
                    Uimanager._instance.mNewYearFontUi.SetActive(false);
                    if (jiesuoSkin[jiesuoSkinNum])
                    {
                        for (int j = roleSkinMinNum; j <= role.Count - 1; j++)
                        {
                            CurrentSkin[role[j]] = false;
                        }
                        if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                        {
                            currentSkinDebris = 60;
                        }
                        else
                        {
                            currentSkinDebris = 30;
                        }
                        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                        CurrentSkin[jiesuoSkinNum] = true;
                        Debug.Log(i + " CurrentSkin CurrentSkin[i]");
                        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                        SkinEffect();

                        Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                        Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费幻化";
                    }
                    else
                    {
                        Uimanager._instance.SetADUnLockTime(role[i + 1]);
                        // For a locked skin the new-year UI handler also receives the skin index;
                        // the wrap branch above does not call it.
                        Uimanager._instance.OnChangeRoleOfNewYear(jiesuoSkinNum);
                    }

                    skinHuanHuaQieHuan();
                }
                break;

            }
        }
    }
    /// <summary>
    /// //角色刷新时检查现象皮肤是哪个
    /// </summary>
    /// <param name="roleName"></param>
    /// <param name="role"></param>
    public static void OnCheakSkin(int roleName, List<int> role)
    {
        // Shows a role's worn skin when its menu opens: each listed skin is shown if CurrentSkin
        // marks it worn and hidden otherwise. For the worn one it sets weapon, avatar, cost,
        // badges and attribute panel, and SkinEffect applies its stats. It relies on
        // LoadPlayerSelect leaving one worn skin per role; with two marked, both show and the
        // later one's settings win.
        int roleSkinMinNum = 0;

        for (int i = roleSkinMinNum; i <= role.Count - 1; i++)
        {
            Debug.Log(CurrentSkin[role[i]] + " CurrentSkin[i] " + i);
            // The cost is reset each pass before the worn check can raise it to 60.
            currentSkinDebris = 30;
            if (CurrentSkin[role[i]])
            {
                MyWeaponGM._instance.roleNum = role[i];//独立区分武器属性
                MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[i]],false);
                Uimanager._instance.animatorRole[roleName].avatar = Uimanager._instance.avatarRole[role[i]];
                Uimanager._instance.skinRole[role[i]].SetActive(true);
                Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[role[i]].text, "", "");
                Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(true);
                Uimanager._instance.skinValue.SetActive(true);
                Uimanager._instance.mAdJieFengBtn.SetActive(true);
                if (role[i] == 12 || role[i] == 13 || role[i] == 14 || role[i] == 15 || role[i] == 16 || role[i] == 17)
                {
                    currentSkinDebris = 60;
                }
                else
                {
                    currentSkinDebris = 30;
                }
                if (role[i] == 15 || role[i] == 16 || role[i] == 17)
                {
                    Uimanager._instance.newYearText.SetActive(true);
                }
                else
                {
                    Uimanager._instance.newYearText.SetActive(false);
                }
                if (role[i] == 12 || role[i] == 13 || role[i] == 14 || role[i] == 15 || role[i] == 16 || role[i] == 17)
                {
                    Uimanager._instance.mNewSkinInitLife.SetActive(true);
                }
                else
                {
                    Uimanager._instance.mNewSkinInitLife.SetActive(false);
                }
                if (role[i] == (int)RoleSkin.baiRen_Normal0)
                {
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[role[i]].text, Uimanager._instance.playerjianjie[0].text, Uimanager._instance.playerSkinTalent[role[i]].text);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                    Uimanager._instance.skinValue.SetActive(false);
                    Uimanager._instance.mAdJieFengBtn.SetActive(false);
                }
                if (role[i] == (int)RoleSkin.daoKuang_Normal0)
                {
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[role[i]].text, Uimanager._instance.playerjianjie[1].text, Uimanager._instance.playerSkinTalent[role[i]].text);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                    Uimanager._instance.skinValue.SetActive(false);
                    Uimanager._instance.mAdJieFengBtn.SetActive(false);
                }
                if (role[i] == (int)RoleSkin.xueJi_Noraml0)
                {
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[role[i]].text, Uimanager._instance.playerjianjie[2].text, Uimanager._instance.playerSkinTalent[role[i]].text);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                    Uimanager._instance.skinValue.SetActive(false);
                    Uimanager._instance.mAdJieFengBtn.SetActive(false);
                }
                Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费幻化";
                SkinEffect();
                skinHuanHuaQieHuan();
            }
            else
            {
                Uimanager._instance.skinRole[role[i]].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Mirror of OnChangeNextSkin that steps backward: the first active skin moves to the previous
    /// entry, and index 0 wraps to the last. Here the normal-skin checks sit in the step branch,
    /// because stepping back from index 1 reaches index 0. Example: bairen list [0,1,2,3,12] with 0
    /// active wraps to 12.
    /// </summary>
    public static void OnChangeLastSkin(int roleName, List<int> role)
    {
        Uimanager._instance.au_anniu.Play();
        Uimanager._instance.skinJieSuoDangBan.SetActive(true);
        int roleSkinMinNum = 0;
        int roleSkinMaxNum = role.Count - 1;
        Uimanager._instance.huanHua_texiao.Stop();
        Uimanager._instance.mAdUnLockTimeText.transform.parent.gameObject.SetActive(false);
        for (int i = roleSkinMinNum; i <= roleSkinMaxNum; i++)
        {
            if (Uimanager._instance.skinRole[role[i]].gameObject.activeInHierarchy)
            {
                // First entry active: wrap to the last entry of the list.
                if (i == roleSkinMinNum)
                {
                    Debug.Log(i + "Last");
                    Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.jiefeng.text;
                    Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费解封";
                    Uimanager._instance.animatorRole[roleName].avatar = Uimanager._instance.avatarRole[role[roleSkinMaxNum]];
                    Uimanager._instance.skinRole[role[roleSkinMinNum]].SetActive(false);
                    Uimanager._instance.skinRole[role[roleSkinMaxNum]].SetActive(true);
                    if (role[roleSkinMaxNum] == 12 || role[roleSkinMaxNum] == 13 || role[roleSkinMaxNum] == 14)
                    {
                        currentSkinDebris = 600;
                    }
                    else
                    {
                        currentSkinDebris = 30;
                    }
                    if (role[roleSkinMaxNum] == 15 || role[roleSkinMaxNum] == 16 || role[roleSkinMaxNum] == 17)
                    {
                        Uimanager._instance.newYearText.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.newYearText.SetActive(false);
                    }
                    if (role[roleSkinMaxNum] == 12 || role[roleSkinMaxNum] == 13 || role[roleSkinMaxNum] == 14 || role[roleSkinMaxNum] == 15 || role[roleSkinMaxNum] == 16 || role[roleSkinMaxNum] == 17)
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(false);
                    }
                    MyWeaponGM._instance.roleNum = role[roleSkinMaxNum];//独立区分武器属性
                    MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[roleSkinMaxNum]],false);
                    jiesuoSkinNum = role[roleSkinMaxNum];
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, "", "");
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(true);
                    Uimanager._instance.skinValue.SetActive(true);
                    Uimanager._instance.mAdJieFengBtn.SetActive(true);
                    if (jiesuoSkin[jiesuoSkinNum])
                    {
                        for (int j = roleSkinMinNum; j <= role.Count - 1; j++)
                        {
                            CurrentSkin[role[j]] = false;
                        }
                        if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                        {
                            currentSkinDebris = 60;
                        }
                        else
                        {
                            currentSkinDebris = 30;
                        }

                        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                        CurrentSkin[jiesuoSkinNum] = true;
                        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                        SkinEffect();
                        Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                        Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费幻化";
                    }
                    else
                    {
                        Uimanager._instance.SetADUnLockTime(role[roleSkinMaxNum]);
                        Uimanager._instance.OnChangeRoleOfNewYear(jiesuoSkinNum);
                    }

                    skinHuanHuaQieHuan();
                }
                else
                {
                    Debug.Log(i + "Last2");
                    Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.jiefeng.text;
                    Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费解封";
                    Uimanager._instance.animatorRole[roleName].avatar = Uimanager._instance.avatarRole[role[i - 1]];
                    Uimanager._instance.skinRole[role[i]].SetActive(false);
                    Uimanager._instance.skinRole[role[i - 1]].SetActive(true);
                    if (role[i - 1] == 12 || role[i - 1] == 13 || role[i - 1] == 14)
                    {
                        currentSkinDebris = 600;
                    }
                    else
                    {
                        currentSkinDebris = 30;
                    }
                    if (role[i - 1] == 15 || role[i - 1] == 16 || role[i - 1] == 17)
                    {
                        Uimanager._instance.newYearText.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.newYearText.SetActive(false);
                    }
                    if (role[i - 1] == 12 || role[i - 1] == 13 || role[i - 1] == 14 || role[i - 1] == 15 || role[i - 1] == 16 || role[i - 1] == 17)
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(false);
                    }
                    MyWeaponGM._instance.roleNum = role[i - 1];//独立区分武器属性
                    MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[i - 1]],false);
                    jiesuoSkinNum = role[i - 1];

                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, "", "");
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(true);
                    Uimanager._instance.skinValue.SetActive(true);
                    Uimanager._instance.mNewYearFontUi.SetActive(false);
                    Uimanager._instance.mAdJieFengBtn.SetActive(true);
                    if (jiesuoSkinNum == (int)RoleSkin.baiRen_Normal0)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[0].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                        Uimanager._instance.mAdJieFengBtn.SetActive(false);
                    }
                    if (jiesuoSkinNum == (int)RoleSkin.daoKuang_Normal0)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[1].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                        Uimanager._instance.mAdJieFengBtn.SetActive(false);
                    }
                    if (jiesuoSkinNum == (int)RoleSkin.xueJi_Noraml0)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[2].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                        Uimanager._instance.mAdJieFengBtn.SetActive(false);
                    }
                    if (jiesuoSkin[jiesuoSkinNum])
                    {
                        for (int j = roleSkinMinNum; j <= role.Count - 1; j++)
                        {
                            CurrentSkin[role[j]] = false;
                        }
                        if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                        {
                            currentSkinDebris = 60;
                        }
                        else
                        {
                            currentSkinDebris = 30;
                        }
                        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                        CurrentSkin[jiesuoSkinNum] = true;
                        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                        SkinEffect();
                        Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                        Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费幻化";
                    }
                    else
                    {
                        Uimanager._instance.SetADUnLockTime(role[i - 1]);
                        Uimanager._instance.OnChangeRoleOfNewYear(jiesuoSkinNum);
                    }

                    skinHuanHuaQieHuan();
                }
                break;

            }
        }
    }
    /// <summary>
    /// 皮肤升级按钮
    /// </summary>
    public static void OnUpgradeSkinButtonDown(bool istrue = false)
    {
        // Spends currentSkinDebris shards on the shown skin jiesuoSkinNum, or none when istrue is
        // set. A locked skin is unlocked, made the selected role's worn skin and saved; an
        // unlocked one is rerolled through OnHuanHuaButtonDown. Example: 45 shards against a cost
        // of 30 leaves 15. Too few shards with istrue false only shows the tip panel.
        if ((int)suiPianNum >= currentSkinDebris || istrue)
        {
            Uimanager._instance.huanHua_texiao.Play();
            Uimanager._instance.au_huodegaojifuwen.Play();
            // The cast reads the obscured value. On this unlock path SaveSuiPianNum saves the new
            // count; on the reroll path OnHuanHuaButtonDown saves it.
            if (!istrue) suiPianNum = (int)suiPianNum - currentSkinDebris;
            Uimanager._instance.suiPian_Num_Text.text = suiPianNum.ToString();
            if (!jiesuoSkin[jiesuoSkinNum])
            {
                jiesuoSkin[jiesuoSkinNum] = true;
                Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                // After unlocking, the shown cost becomes the reroll price: 60 for skins 12–17 and
                // 30 otherwise.
                if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                {
                    currentSkinDebris = 60;
                }
                else
                {
                    currentSkinDebris = 30;
                }
                Uimanager._instance.mJieFenSuiPianNum_Text.text = currentSkinDebris.ToString();
                SaveSuiPianNum();
                // Only the selected role's list is updated: the new skin is marked worn and its
                // siblings cleared. If the role flags do not match the role of jiesuoSkinNum, the
                // skin is unlocked but not worn.
                if (bairenistrue)
                {
                    for (int i = 0; i < RoleDict.bairen.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.bairen[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.bairen[i]] = false;
                        }
                    }
                }
                if (daokuangistrue)
                {
                    for (int i = 0; i < RoleDict.daokuang.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.daokuang[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.daokuang[i]] = false;
                        }
                    }
                }
                if (xuejiistrue)
                {
                    for (int i = 0; i < RoleDict.xueji.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.xueji[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.xueji[i]] = false;
                        }
                    }
                }
                // Both arrays are saved together, so the worn and unlocked flags agree on the next
                // load.
                PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
                Debug.Log("已解锁！！jiesuoSkinNum " + jiesuoSkinNum);
                Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费幻化";
            }
            else
            {
                OnHuanHuaButtonDown();
            }

        }
        else
        {
            Uimanager._instance.tipPanel.SetActive(true);
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text =Uimanager._instance.meiYouZuGouPiFuSuiPian_text.text;
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
        }
    }
    /// <summary>
    /// New-year unlock. mBool stands in for the shard check and no shards are spent. Otherwise it
    /// acts like OnUpgradeSkinButtonDown, and false shows the tip panel instead.
    /// </summary>
    public static void OnUpgradeSkinButtonDownForNewYear(bool mBool)
    {
        if (mBool)
        {
            Uimanager._instance.au_huodegaojifuwen.Play();
            if (!jiesuoSkin[jiesuoSkinNum])
            {
                jiesuoSkin[jiesuoSkinNum] = true;
                Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                if (bairenistrue)
                {
                    for (int i = 0; i < RoleDict.bairen.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.bairen[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.bairen[i]] = false;
                        }
                    }
                }
                if (daokuangistrue)
                {
                    for (int i = 0; i < RoleDict.daokuang.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.daokuang[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.daokuang[i]] = false;
                        }
                    }
                }
                if (xuejiistrue)
                {
                    for (int i = 0; i < RoleDict.xueji.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.xueji[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.xueji[i]] = false;
                        }
                    }
                }
                PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
                Debug.Log("已解锁！！jiesuoSkinNum " + jiesuoSkinNum);
                Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                Uimanager._instance.mAdJieFengBtn.transform.GetChild(0).GetComponent<Text>().text = "免费幻化";
            }
            else
            {
                OnHuanHuaButtonDown();
            }

        }
        else
        {
            Uimanager._instance.tipPanel.SetActive(true);
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text = "还没有集齐新年福字哦";
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
        }
    }
    /// <summary>
    /// Unlocks one random locked skin among indices 0 to Length-4, which is 0–14 for the 18-entry
    /// array, so skins 15–17 are never drawn. It wears the skin, selects its role and saves both
    /// arrays. At least one skin in that range must be locked; an empty candidate list makes the
    /// index lookup throw.
    /// </summary>
    public static void RandUnLockSkin()
    {
        List<int> jiesuoskin = new List<int>();
        for (int i = 0; i < jiesuoSkin.Length - 3; i++)
        {
            if (jiesuoSkin[i] == false)
            {
                jiesuoskin.Add(i);
            }
        }
        // Int Random.Range excludes the upper bound, so every candidate position can be drawn.
        int jiesuoNum = UnityEngine.Random.Range(0, jiesuoskin.Count);
        int skinNum = jiesuoskin[jiesuoNum];
        Debug.Log("jiesuoNum= " + skinNum);
        jiesuoSkin[skinNum] = true;
        // All role flags are cleared first; the Contains checks below set the one whose list holds
        // the skin.
        bairenistrue = false;
        daokuangistrue = false;
        xuejiistrue = false;
        if (RoleDict.bairen.Contains(skinNum))
        {
            for (int i = 0; i < RoleDict.bairen.Count; i++)
            {
                if (skinNum == RoleDict.bairen[i])
                {
                    CurrentSkin[skinNum] = true;
                    bairenistrue = true;
                }
                else
                {
                    CurrentSkin[RoleDict.bairen[i]] = false;
                }
            }
        }

        if (RoleDict.daokuang.Contains(skinNum))
        {
            for (int i = 0; i < RoleDict.daokuang.Count; i++)
            {
                if (skinNum == RoleDict.daokuang[i])
                {
                    // The first daokuang unlock moves task 18 from 0 to 1 and rechecks tasks; -1
                    // is left unchanged.
                    if (jiesuo_num < 1 && jiesuo_num != -1)
                    {
                        jiesuo_num = 1;
                        taskManager.mytaskList[18].currentvalue = jiesuo_num.ToString();
                        taskManager._instacnce.CheakTasksComplete();
                    }
                    CurrentSkin[skinNum] = true;
                    daokuangistrue = true;
                }
                else
                {
                    CurrentSkin[RoleDict.daokuang[i]] = false;
                }
            }
        }
        if (RoleDict.xueji.Contains(skinNum))
        {
            for (int i = 0; i < RoleDict.xueji.Count; i++)
            {
                if (skinNum == RoleDict.xueji[i])
                {
                    // A xueji unlock sets task 18 to -1 from 0 or 1, which opens both locked roles
                    // on the selection screen.
                    if (jiesuo_num < 2 && jiesuo_num != -1)
                    {
                        jiesuo_num = -1;
                        taskManager.mytaskList[18].currentvalue = jiesuo_num.ToString();
                        taskManager._instacnce.CheakTasksComplete();
                    }
                    CurrentSkin[skinNum] = true;
                    xuejiistrue = true;
                }
                else
                {
                    CurrentSkin[RoleDict.xueji[i]] = false;
                }
            }
        }
        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
        PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
    }
    /// <summary>
    /// 获取游戏时间
    /// </summary>
    /// <returns>The game time.</returns>
    public static string GetGameTime()
    {
        // Splits gametime into days, hours, minutes and seconds by integer division and prints
        // each with two digits. Example: 90061 seconds gives 1, 1, 1, 1 and "01d01h01m01s". The
        // int cast drops any fraction of a second.
        int day = (int)gametime / 86400;
        //剩余的小时ss
        int hour = ((int)gametime - day * 86400) / 3600;
        int min = ((int)gametime - day * 86400 - hour * 3600) / 60;
        int second = (int)gametime - day * 86400 - hour * 3600 - min * 60;
        return string.Format("{0:D2}d{1:D2}h{2:D2}m{3:D2}s", day, hour, min, second);
    }
    public static string GetGameTimeTool(float gametime)
    {
        int day = (int)gametime / 86400;
        //剩余的小时ss
        int hour = ((int)gametime - day * 24) / 3600;
        float min = (gametime - day * 24 - hour * 3600) / 60f;
        int minutes = (int)min;
        // A remainder between zero and one minute shows as one minute, so a short nonzero time
        // never reads as zero minutes.
        if (min > 0 && min < 1)
        {
            minutes = 1;
        }
        return hour+Uimanager._instance.hour.text + minutes+Uimanager._instance.minute.text;
    }
    /// <summary>
    /// Boss timer target in seconds since 1970 on the device clock; set to now plus 14400 by
    /// SetIsBossTime and OnWinBoss.
    /// </summary>
    public static long isBosstime;
    public static bool isBossShoulie;
    public static bool isBossStart;
    public static int bossModeIndex;
    /// <summary>
    /// Marks the boss hunt done: starts the timer if it has not started, then saves the time and a
    /// done flag of 1 for InitBossData.
    /// </summary>
    public static void BossShouLieComplte()
    {
        OnWinBoss();
        isBossShoulie = true;
        PlayerPrefs.SetFloat("isBosstime", isBosstime);
        PlayerPrefs.SetInt("isBossShoulie", 1);
    }
    /// <summary>
    /// Restores boss state from PlayerPrefs. The float time is cast back to long, and each flag is
    /// true only when its saved int is exactly 1.
    /// </summary>
    public static void InitBossData()
    {
        isBosstime = (long)PlayerPrefs.GetFloat("isBosstime");
        bossModeIndex = PlayerPrefs.GetInt("bossModeIndex");
        if (PlayerPrefs.GetInt("isBossShoulie") == 1)
        {
            isBossShoulie = true;
        }
        else
        {
            isBossShoulie = false;
        }
        if (PlayerPrefs.GetInt("isBossStart") == 1)
        {
            isBossStart = true;
        }
        else
        {
            isBossStart = false;
        }

    }
    /// <summary>
    /// Current whole seconds since 1970-01-01 on the local clock, the same scale as isBosstime, so
    /// callers can compare the two.
    /// </summary>
    public static long getCurrentTime()
    {
        TimeSpan t = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        long nowtime = Convert.ToInt64(t.TotalSeconds);
        return nowtime;
    }
    /// <summary>
    /// Reads a task's progress string as a float. A null value is replaced by "0" in the task list
    /// and 0 is returned; a non-numeric string makes float.Parse throw.
    /// </summary>
    public static float InitCurrentIntTaskValue(int i)
    {
        if (taskManager.mytaskList[i].currentvalue != null)
        {
            return float.Parse(taskManager.mytaskList[i].currentvalue);
        }
        else
        {
            taskManager.mytaskList[i].currentvalue = "0";
            return 0;
        }
    }
    /// <summary>
    /// Stores currentvalue in task i and reruns completion checks only when it is greater than
    /// targetvalue; equal or lower values leave the task untouched.
    /// </summary>
    public static void CheakCurrentIntTaskValue(int i, int currentvalue, int targetvalue)
    {

        if (currentvalue > targetvalue)
        {
            taskManager.mytaskList[i].currentvalue = currentvalue.ToString();//当前
            Debug.Log(taskManager.mytaskList[i].currentvalue);
            taskManager._instacnce.CheakTasksComplete();
        }
    }
    /// <summary>
    /// Stores the value unconditionally, then rechecks tasks.
    /// </summary>
    public static void CheakCurrentIntTaskValue2(int i, float currentvalue)
    {
        taskManager.mytaskList[i].currentvalue = currentvalue.ToString();//直接赋值
        taskManager._instacnce.CheakTasksComplete();
    }
    /// <summary>
    /// Pulls each figure from its fixed index in taskManager.mytaskList; the indices used are 0–19
    /// and 21, and they must match the task list's order.
    /// </summary>
    public static void InitTaskValue()
    {
        maxscore = InitCurrentIntTaskValue(0);
        maxlianji = InitCurrentIntTaskValue(1);
        currentFWnum = InitCurrentIntTaskValue(2);
        currentlevelnum = InitCurrentIntTaskValue(3);
        currentdaojunum = InitCurrentIntTaskValue(4);
        currenthunhuoshoujinum = InitCurrentIntTaskValue(5);
        currentBairenTime = InitCurrentIntTaskValue(6);
        currentDaokuangTime = InitCurrentIntTaskValue(7);
        currentXuejiTime = InitCurrentIntTaskValue(8);
        maxhavejznum = InitCurrentIntTaskValue(9);
        maxhavewdnum = InitCurrentIntTaskValue(10);
        maxhavexpnum = InitCurrentIntTaskValue(11);
        currentdienum = InitCurrentIntTaskValue(12);
        currentBRskillnum = InitCurrentIntTaskValue(13);
        currentDKskillnum = InitCurrentIntTaskValue(14);
        currentXJskillnum = InitCurrentIntTaskValue(15);
        maxlianjifor10s = InitCurrentIntTaskValue(16);
        currentrelifenum = InitCurrentIntTaskValue(19);
        maxoncelevelnum = InitCurrentIntTaskValue(21);
        currentFWdestorynum = InitCurrentIntTaskValue(17);
        jiesuo_num = InitCurrentIntTaskValue(18);
    }
    /// <summary>
    /// Saves one flag per role as 1 or 0; callers pass exactly one 1.
    /// </summary>
    public static void SavePlayerSelect(int bairen,int daokuang,int xueji)
    {
        PlayerPrefs.SetInt("bairenistrue",bairen );
        PlayerPrefs.SetInt("daokuangistrue", daokuang);
        PlayerPrefs.SetInt("xuejiistrue", xueji);
    }
    /// <summary>
    /// Restores the selected role and the worn skins. The worn array is widened from shorter saved
    /// layouts the same way jiesuoSkin is. Each role's list is then normalised, so the first worn
    /// skin keeps its mark, or the skin at index 0 is marked when none is worn.
    /// </summary>
    public static void LoadPlayerSelect()
    {
        // GetInt defaults to 1 for bairen and 0 for the others, so a fresh install starts on
        // bairen.
        if(PlayerPrefs.GetInt("bairenistrue",1)==1)
        {
            bairenistrue = true;
        }else
        {
            bairenistrue = false;
        }
        if (PlayerPrefs.GetInt("daokuangistrue") == 1)
        {
            daokuangistrue = true;
        }else
        {
            daokuangistrue = false;
        }
        if (PlayerPrefs.GetInt("xuejiistrue") == 1)
        {
            xuejiistrue = true;
        }else
        {
            xuejiistrue = false;
        }
        Debug.Log(bairenistrue + " " + daokuangistrue + " " + xuejiistrue);
        Debug.Log(PlayerPrefs.GetString("currentSkin", "") + " PlayerPrefs.GetString");
        // Without a saved array, the three normal skins 0, 4 and 8 are marked worn.
        if (PlayerPrefs.GetString("currentSkin", "") == "")
        {
            // InitRoles runs before the loops below, so the new-year indices are already in each
            // role's list.
            InitRoles();
            CurrentSkin[0] = true;
            CurrentSkin[4] = true;
            CurrentSkin[8] = true;
        }
        else
        {
            CurrentSkin = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("currentSkin", ""));
            bool[] currentSkintem = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("currentSkin", ""));
            InitRoles();
            // Same two-step widening as GameSettingAwake: shorter than 12 becomes 12 with 3, 7 and
            // 11 cleared, then shorter than 18 becomes 18 with 12–17 cleared, each step saved.
            if (currentSkintem.Length < 12)
            {

                CurrentSkin = new bool[12];
                CurrentSkin[0] = currentSkintem[0];
                CurrentSkin[1] = currentSkintem[1];
                CurrentSkin[2] = currentSkintem[2];
                CurrentSkin[3] = false;
                CurrentSkin[4] = currentSkintem[4];
                CurrentSkin[5] = currentSkintem[5];
                CurrentSkin[6] = currentSkintem[6];
                CurrentSkin[7] = false;
                CurrentSkin[8] = currentSkintem[8];
                CurrentSkin[9] = currentSkintem[9];
                CurrentSkin[10] = currentSkintem[10];
                CurrentSkin[11] = false;
                PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                currentSkintem = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("currentSkin", ""));
            }
            if (currentSkintem.Length < 18)
            {
                CurrentSkin = new bool[18];
                CurrentSkin[0] = currentSkintem[0];
                CurrentSkin[1] = currentSkintem[1];
                CurrentSkin[2] = currentSkintem[2];
                CurrentSkin[3] = currentSkintem[3];
                CurrentSkin[4] = currentSkintem[4];
                CurrentSkin[5] = currentSkintem[5];
                CurrentSkin[6] = currentSkintem[6];
                CurrentSkin[7] = currentSkintem[7];
                CurrentSkin[8] = currentSkintem[8];
                CurrentSkin[9] = currentSkintem[9];
                CurrentSkin[10] = currentSkintem[10];
                CurrentSkin[11] = currentSkintem[11];
                CurrentSkin[12] = false;
                CurrentSkin[13] = false;
                CurrentSkin[14] = false;
                CurrentSkin[15] = false;
                CurrentSkin[16] = false;
                CurrentSkin[17] = false;
                PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
            }
        }
        // Example for bairen list [0,1,2,3,12] with only 2 worn: i=0 and i=1 mark 0 worn, then i=2
        // finds 2, unmarks 0, keeps 2 and stops. Entries after the first worn one are not
        // inspected.
        for (int i = 0; i < RoleDict.bairen.Count; i++)
        {
            if (CurrentSkin[RoleDict.bairen[i]])
            {
                CurrentSkin[RoleDict.bairen[0]] = false;
                CurrentSkin[RoleDict.bairen[i]] = true;
                break;
            }
            else
            {
                CurrentSkin[RoleDict.bairen[0]] = true;
            }
        }
        for (int i = 0; i < RoleDict.daokuang.Count; i++)
        {
            if (CurrentSkin[RoleDict.daokuang[i]])
            {
                CurrentSkin[RoleDict.daokuang[0]] = false;
                CurrentSkin[RoleDict.daokuang[i]] = true;
                break;
            }
            else
            {
                CurrentSkin[RoleDict.daokuang[0]] = true;
            }
        }
        for (int i = 0; i < RoleDict.xueji.Count; i++)
        {
            if (CurrentSkin[RoleDict.xueji[i]])
            {
                CurrentSkin[RoleDict.xueji[0]] = false;
                CurrentSkin[RoleDict.xueji[i]] = true;
                break;
            }
            else
            {
                CurrentSkin[RoleDict.xueji[0]] = true;
            }
        }

    }
    /// <summary>
    /// Snapshot of the base stats taken by StartPlayerValue; InitPlyaerValue copies it back, so
    /// skin multipliers always start from base values.
    /// </summary>
    public static float init_numPlayer1_MaxlifeValue, init_numPlayer1_lifeRecoverSpeed, init_numPlayer1_crossnumber, init_numPlayer1_wuditime, init_numPlayer1_bairenskill, init_numPlayer1_skillRecoverSpeed,
        init_numPlayer2_MaxlifeValue, init_numPlayer2_lifeRecoverSpeed, init_numPlayer2_crossnumber, init_numPlayer2_wuditime, init_numPlayer2_daokuangskill, init_numPlayer2_skillRecoverSpeed,
        init_numPlayer3_MaxlifeValue, init_numPlayer3_lifeRecoverSpeed, init_numPlayer3_crossnumber, init_numPlayer3_wuditime, init_numPlayer3_xuejiskill, init_numPlayer3_skillRecoverSpeed;
    /// <summary>
    /// Copies the eighteen base values from myfuwen into the snapshot. It must run before the first
    /// SkinEffect, because the snapshot fields are 0 until then.
    /// </summary>
    public static void StartPlayerValue()
    {
        Debug.Log("StartPlayerValue~~~~~");

        init_numPlayer1_bairenskill = myfuwen.numPlayer1_bairenskill;
        init_numPlayer1_crossnumber = myfuwen.numPlayer1_crossnumber;
        init_numPlayer1_lifeRecoverSpeed = myfuwen.numPlayer1_lifeRecoverSpeed;
        init_numPlayer1_MaxlifeValue = myfuwen.numPlayer1_MaxlifeValue;
        init_numPlayer1_skillRecoverSpeed = myfuwen.numPlayer1_skillRecoverSpeed;
        init_numPlayer1_wuditime = myfuwen.numPlayer1_wuditime;
        
        init_numPlayer2_crossnumber = myfuwen.numPlayer2_crossnumber;        
        init_numPlayer2_daokuangskill = myfuwen.numPlayer2_daokuangskill;
        init_numPlayer2_lifeRecoverSpeed = myfuwen.numPlayer2_lifeRecoverSpeed;
        init_numPlayer2_MaxlifeValue = myfuwen.numPlayer2_MaxlifeValue;
        init_numPlayer2_skillRecoverSpeed = myfuwen.numPlayer2_skillRecoverSpeed;
        init_numPlayer2_wuditime = myfuwen.numPlayer2_wuditime;
        
        init_numPlayer3_crossnumber = myfuwen.numPlayer3_crossnumber;
        init_numPlayer3_lifeRecoverSpeed = myfuwen.numPlayer3_lifeRecoverSpeed;
        init_numPlayer3_MaxlifeValue = myfuwen.numPlayer3_MaxlifeValue;
        init_numPlayer3_skillRecoverSpeed = myfuwen.numPlayer3_skillRecoverSpeed;
        init_numPlayer3_wuditime = myfuwen.numPlayer3_wuditime;
        init_numPlayer3_xuejiskill =myfuwen.numPlayer3_xuejiskill;

        Debug.Log(init_numPlayer1_bairenskill + "init_numPlayer1_bairenskill!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
    }
    /// <summary>
    /// Resets all three roles' working stats from the snapshot, discarding earlier multipliers and
    /// any SetWeaponValue additions.
    /// </summary>
    public static void InitPlyaerValue()
    {
        numPlayer1_bairenskill = init_numPlayer1_bairenskill;
        numPlayer1_crossnumber = init_numPlayer1_crossnumber;
        numPlayer1_lifeRecoverSpeed = init_numPlayer1_lifeRecoverSpeed;
        numPlayer1_MaxlifeValue = init_numPlayer1_MaxlifeValue;
        numPlayer1_skillRecoverSpeed = init_numPlayer1_skillRecoverSpeed;
        numPlayer1_wuditime = init_numPlayer1_wuditime;

        numPlayer2_crossnumber = init_numPlayer2_crossnumber;
        numPlayer2_daokuangskill = init_numPlayer2_daokuangskill;
        numPlayer2_lifeRecoverSpeed = init_numPlayer2_lifeRecoverSpeed;
        numPlayer2_MaxlifeValue = init_numPlayer2_MaxlifeValue;
        numPlayer2_skillRecoverSpeed = init_numPlayer2_skillRecoverSpeed;
        numPlayer2_wuditime = init_numPlayer2_wuditime;

        numPlayer3_crossnumber = init_numPlayer3_crossnumber;
        numPlayer3_lifeRecoverSpeed = init_numPlayer3_lifeRecoverSpeed;
        numPlayer3_MaxlifeValue = init_numPlayer3_MaxlifeValue;
        numPlayer3_skillRecoverSpeed = init_numPlayer3_skillRecoverSpeed;
        numPlayer3_wuditime = init_numPlayer3_wuditime;
        numPlayer3_xuejiskill = init_numPlayer3_xuejiskill;
    }
    /// <summary>
    /// Rebuilds stats for the selected role. It resets all three roles from the snapshot,
    /// multiplies in the attribute strings of each worn non-normal skin, then logs every value.
    /// Weapon bonuses from SetWeaponValue are overwritten by the reset, so they must be applied
    /// after this.
    /// </summary>
    public static void SkinEffect()
    {
        if (bairenistrue)
        {
            InitPlyaerValue();
            // Indices 1, 2, 3, 12 and 15 are the bairen skins in RoleSkin; the normal skin 0
            // carries no attributes.
            if (CurrentSkin[1])
            {
                SetSkinValue(list_baiRen_WuMian1, 0);//0代表第一个角色
            }
            if (CurrentSkin[2])
            {
                SetSkinValue(list_baiRen_BaiQi2, 0);//0代表第一个角色
            }
            if (CurrentSkin[3])
            {
                SetSkinValue(list_baiRen_ZiLong, 0);//0代表第一个角色
            }
            if (CurrentSkin[12])
            {
                SetSkinValue(list_baiRen_GuiRen, 0);//0代表第一个角色
            }
            if (CurrentSkin[15])
            {
                SetSkinValue(list_baiRen_ShenCha, 0);//0代表第一个角色
            }


        }
        if (daokuangistrue)
        {
            InitPlyaerValue();
            if (CurrentSkin[5])
            {
                SetSkinValue(list_daoKuang_TuFu1, 1);//1代表第二个角色
            }
            if (CurrentSkin[6])
            {
                SetSkinValue(list_daoKuang_SiShen2, 1);//1代表第二个角色
            }
            if (CurrentSkin[7])
            {
                SetSkinValue(list_daoKuang_XuChu, 1);//1代表第二个角色
            }
            if (CurrentSkin[13])
            {
                SetSkinValue(list_daoKuang_GuiWu, 1);//1代表第二个角色
            }
            if (CurrentSkin[16])
            {
                SetSkinValue(list_daoKuang_YuLei, 1);//1代表第二个角色
            }

        }
        if (xuejiistrue)
        {
            InitPlyaerValue();
            if (CurrentSkin[9])
            {
                SetSkinValue(list_xueJi_BaiLing1, 2);//2代表第三个角色
            }
            if (CurrentSkin[10])
            {
                SetSkinValue(list_xueJi_HeiGuaFu2, 2);//2代表第三个角色
            }
            if (CurrentSkin[11])
            {
                SetSkinValue(list_xueJi_WeiZhi, 2);//2代表第三个角色
            }
            if (CurrentSkin[14])
            {
                SetSkinValue(list_xueji_GuiJi, 2);//2代表第三个角色
            }
            if (CurrentSkin[17])
            {
                SetSkinValue(list_xueji_ChuXi, 2);//2代表第三个角色
            }
        }
        debugmyvalue();
    }
    /// <summary>
    /// Rerolls one attribute of the selected role's worn skin. It draws a normal attribute name, or
    /// on the one extra outcome the role's skill name, and builds name + "x" + 1.2.
    /// skinHuanHuaJudge places that string, then the skin lists and shard count are saved. Example:
    /// with five normal names, a draw of 5 picks the skill name.
    /// </summary>
    public static void OnHuanHuaButtonDown()
    {
        string hunHuanText = "";
        // Int Random.Range excludes the maximum, so Length + 1 gives exactly one outcome beyond
        // the normal names.
        int randHuanHuaText = UnityEngine.Random.Range(0, Uimanager._instance.text_SkinNrmal.Length + 1);
        float HuanHuaPower = 1.2f;//幻化威力
        // New rolls always start at 1.2; multipliers grow only in skinHuanHuaJudge's tier step.
        if (randHuanHuaText == Uimanager._instance.text_SkinNrmal.Length)
        {
            if (bairenistrue)
            {
                hunHuanText = Uimanager._instance.text_SkinSkill[0].text;
            }
            else if (daokuangistrue)
            {
                hunHuanText = Uimanager._instance.text_SkinSkill[1].text;
            }
            else if (xuejiistrue)
            {
                hunHuanText = Uimanager._instance.text_SkinSkill[2].text;
            }

        }
        else
        {
            hunHuanText = Uimanager._instance.text_SkinNrmal[randHuanHuaText].text;
        }
        string currentStr = hunHuanText + "x" + HuanHuaPower;
        // The else-if chain stops at the first worn skin in this order; the normal skin has no
        // list and is never rerolled.
        if (bairenistrue)
        {
            if (CurrentSkin[1])
            {
                skinHuanHuaJudge(list_baiRen_WuMian1, currentStr);
            }
            else if (CurrentSkin[2])
            {
                skinHuanHuaJudge(list_baiRen_BaiQi2, currentStr);
            }
            else if (CurrentSkin[3])
            {
                skinHuanHuaJudge(list_baiRen_ZiLong, currentStr);
            }
            else if (CurrentSkin[12])
            {
                skinHuanHuaJudge(list_baiRen_GuiRen, currentStr);
            }
            else if (CurrentSkin[15])
            {
                skinHuanHuaJudge(list_baiRen_ShenCha, currentStr);
            }
        }

        if (daokuangistrue)
        {
            if (CurrentSkin[5])
            {
                skinHuanHuaJudge(list_daoKuang_TuFu1, currentStr);
            }
            else if (CurrentSkin[6])
            {
                skinHuanHuaJudge(list_daoKuang_SiShen2, currentStr);
            }
            else if (CurrentSkin[7])
            {
                skinHuanHuaJudge(list_daoKuang_XuChu, currentStr);
            }
            else if (CurrentSkin[13])
            {
                skinHuanHuaJudge(list_daoKuang_GuiWu, currentStr);
            }
            else if (CurrentSkin[16])
            {
                skinHuanHuaJudge(list_daoKuang_YuLei, currentStr);
            }

        }

        if (xuejiistrue)
        {
            if (CurrentSkin[9])
            {
                skinHuanHuaJudge(list_xueJi_BaiLing1, currentStr);
            }
            else if (CurrentSkin[10])
            {
                skinHuanHuaJudge(list_xueJi_HeiGuaFu2, currentStr);
            }
            else if (CurrentSkin[11])
            {
                skinHuanHuaJudge(list_xueJi_WeiZhi, currentStr);
            }
            else if (CurrentSkin[14])
            {
                skinHuanHuaJudge(list_xueji_GuiJi, currentStr);
            }
            else if (CurrentSkin[17])
            {
                skinHuanHuaJudge(list_xueji_ChuXi, currentStr);
            }
        }

        Debug.Log(currentStr);
        // Saving shards here also covers the reroll path of OnUpgradeSkinButtonDown, which deducts
        // shards without saving them.
        SaveHuanHuaValue();
        SaveSuiPianNum();
    }
    /// <summary>
    /// Writes a roll into a skin's slots and the matching UI text. An empty slot 0 (null or a
    /// single space) is filled first, then an empty slot 1. Once both are full, the keep toggles
    /// decide. With neither on, a random slot 0–3 gains multiplier. The second toggle alone
    /// replaces slot 1, the first alone replaces slot 0, and both on replace slot 0 or 1 at random.
    /// </summary>
    public static void skinHuanHuaJudge(string[] skinStr, string currentstr)
    {
        Debug.Log(skinStr[0] + "  skinStr[0]");
        if (skinStr[0] == null || skinStr[0] == " ")
        {
            skinStr[0] = currentstr;
            Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = currentstr;
        }
        else
        {
            // Slot 0 is known to be filled here, so this fills slot 1 only while it is still null.
            if (skinStr[0] != null && skinStr[1] == null)
            {
                skinStr[1] = currentstr;
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = currentstr;
            }
            else
            {
                // Range(0, 4) returns 0–3; the current value is read from the UI child with that
                // index.
                int randSkinStr = UnityEngine.Random.Range(0, 4);
                if (!Uimanager._instance.baoliu1Toggle.isOn && !Uimanager._instance.baoliu2Toggle.isOn)
                {
                    // Takes the multiplier after the 'x' of the UI text, so the text must hold the
                    // name, one 'x' and a number.
                    string[] preValue = Uimanager._instance.skinValue.transform.GetChild(randSkinStr).GetComponent<Text>().text.Split('x');
                    float HuanHuaStrUpdate = 0.2f;
                    Debug.Log(preValue[1]);
                    // Tiered growth: below 2 adds 0.1, 2 up to 2.5 adds 0.05, 2.5 up to 3 adds
                    // 0.02, 3 up to 3.5 adds 0.005, and 3.5 or more adds 0.001. Example: 1.2
                    // becomes 1.3 and 2.6 becomes 2.62. The 2.5–3 check comes after the 2–3 one
                    // and overrides it.
                    if (float.Parse(preValue[1]) < 2)
                    {
                        HuanHuaStrUpdate = float.Parse(preValue[1]) + 0.1f;
                    }
                    if (float.Parse(preValue[1]) >= 2 && float.Parse(preValue[1]) < 3)
                    {
                        HuanHuaStrUpdate = float.Parse(preValue[1]) + 0.05f;
                    }
                    if (float.Parse(preValue[1]) >= 2.5 && float.Parse(preValue[1]) < 3)
                    {
                        HuanHuaStrUpdate = float.Parse(preValue[1]) + 0.02f;
                    }
                    else if (float.Parse(preValue[1]) >= 3 && float.Parse(preValue[1]) < 3.5f)
                    {
                        HuanHuaStrUpdate = float.Parse(preValue[1]) + 0.005f;
                    }
                    else if (float.Parse(preValue[1]) >= 3.5f)
                    {
                        HuanHuaStrUpdate = float.Parse(preValue[1]) + 0.001f;
                    }
                    // The new value goes to both the list and the same UI child, keeping them in
                    // step.
                    skinStr[randSkinStr] = preValue[0] + "x" + HuanHuaStrUpdate;
                    Uimanager._instance.skinValue.transform.GetChild(randSkinStr).GetComponent<Text>().text = skinStr[randSkinStr];
                }
                else if (!Uimanager._instance.baoliu1Toggle.isOn && Uimanager._instance.baoliu2Toggle.isOn)
                {

                    // A new string equal to the one shown would change nothing, so one fresh
                    // string is drawn; the second draw can still match.
                    if (Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text == currentstr)
                    {

                        currentstr = RandHuanHua();
                        Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = currentstr;
                        skinStr[1] = currentstr;
                    }
                    else
                    {
                        Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = currentstr;
                        skinStr[1] = currentstr;
                    }
                }
                else if (!Uimanager._instance.baoliu2Toggle.isOn && Uimanager._instance.baoliu1Toggle.isOn)
                {

                    if (Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text == currentstr)
                    {

                        currentstr = RandHuanHua();
                        Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = currentstr;
                        skinStr[0] = currentstr;
                    }
                    else
                    {
                        Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = currentstr;
                        skinStr[0] = currentstr;
                    }
                }
                else if ((Uimanager._instance.baoliu2Toggle.isOn && Uimanager._instance.baoliu1Toggle.isOn))
                {
                    // Both toggles on: Range(0, 2) picks slot 0 or 1.
                    randSkinStr = UnityEngine.Random.Range(0, 2);
                    Debug.Log(randSkinStr + "numrand");

                    if (Uimanager._instance.skinValue.transform.GetChild(randSkinStr).GetComponent<Text>().text == currentstr)
                    {

                        currentstr = RandHuanHua();
                        Uimanager._instance.skinValue.transform.GetChild(randSkinStr).GetComponent<Text>().text = currentstr;
                        skinStr[randSkinStr] = currentstr;
                    }
                    else
                    {
                        Uimanager._instance.skinValue.transform.GetChild(randSkinStr).GetComponent<Text>().text = currentstr;
                        skinStr[randSkinStr] = currentstr;
                        Debug.Log("已保存");
                    }

                }

            }
        }
    }
    /// <summary>
    /// 相互切换
    /// </summary>
    public static void skinHuanHuaQieHuan()
    {
        // Refreshes the cost text and the attribute panel for the selected role's active skin
        // object, and turns both keep toggles off. Slots 0 and 1 go to the panel's first two
        // children, and slots 2 and 3 to the main attribute texts. Normal skins have no list, so
        // the panel keeps its old text when one of them is active.
        Uimanager._instance.mJieFenSuiPianNum_Text.text = currentSkinDebris.ToString();
        Uimanager._instance.baoliu1Toggle.isOn = false;
        Uimanager._instance.baoliu2Toggle.isOn = false;
        if (bairenistrue)
        {
            if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_WuMian1].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_WuMian1[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_WuMian1[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_WuMian1[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_WuMian1[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_BaiQi2].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_BaiQi2[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_BaiQi2[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_BaiQi2[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_BaiQi2[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_ZiLong].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_ZiLong[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_ZiLong[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_ZiLong[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_ZiLong[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_GuiRen].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_GuiRen[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_GuiRen[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_GuiRen[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_GuiRen[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_ShenCha].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_ShenCha[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_ShenCha[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_ShenCha[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_ShenCha[3];
            }
        }
        if (daokuangistrue)
        {
            if (Uimanager._instance.skinRole[(int)RoleSkin.daoKuang_TuFu1].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_TuFu1[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_TuFu1[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_TuFu1[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_TuFu1[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.daoKuang_SiShen2].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_SiShen2[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_SiShen2[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_SiShen2[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_SiShen2[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.daokuang_XuChu].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_XuChu[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_XuChu[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_XuChu[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_XuChu[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.daokuang_GuiWu].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_GuiWu[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_GuiWu[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_GuiWu[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_GuiWu[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.daokuang_YuLei].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_YuLei[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_YuLei[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_YuLei[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_YuLei[3];
            }
        }
        if (xuejiistrue)
        {
            if (Uimanager._instance.skinRole[(int)RoleSkin.xueJi_BaiLing1].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueJi_BaiLing1[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueJi_BaiLing1[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueJi_BaiLing1[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueJi_BaiLing1[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.xueJi_HeiGuaFu2].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueJi_HeiGuaFu2[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueJi_HeiGuaFu2[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueJi_HeiGuaFu2[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueJi_HeiGuaFu2[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.xueji_WeiZhi].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueJi_WeiZhi[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueJi_WeiZhi[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueJi_WeiZhi[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueJi_WeiZhi[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.xueji_GuiJi].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueji_GuiJi[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueji_GuiJi[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueji_GuiJi[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueji_GuiJi[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.xueji_ChuXi].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueji_ChuXi[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueji_ChuXi[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueji_ChuXi[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueji_ChuXi[3];
            }
        }
    }
    /// <summary>
    /// 赋值
    /// </summary>
    /// <param name="playerSkin"></param>
    public static void SetSkinValue(string[] playerSkin, int player)
    {
        // Sums each attribute's multipliers across a skin's four slots, then multiplies the role's
        // working stat by each nonzero sum. The five normal labels map to max life, life recovery,
        // cross number, invincibility time and skill recovery. The three skill labels map to each
        // role's skill stat and count only for that role. Null slots, strings without 'x' and
        // unknown names add nothing.
        float HPnum = 0;
        float shengmingfuhuosudu = 0;
        float xianjichuansuo = 0;
        float wudishijian = 0;
        float yuanjingpiaomiao = 0;

        float enemyChiLou = 0;
        float enemyLengFuYinHang = 0;
        float scoreUp = 0;
        for (int i = 0; i < playerSkin.Length; i++)
        {
            if (playerSkin[i] != null)
            {
                string[] SkinValueStr = playerSkin[i].Split('x');
                // A name that itself contains 'x' splits into extra pieces; all but the last are
                // joined back into the name, and the last is the number. Example: "AxBx1.5" gives
                // name "AxB" and power "1.5".
                if (SkinValueStr.Length > 2)
                {
                    for (int j = 1; j < SkinValueStr.Length - 1; j++)
                    {
                        SkinValueStr[0] = SkinValueStr[0] + "x" + SkinValueStr[j];
                    }
                    SkinValueStr[1] = SkinValueStr[SkinValueStr.Length - 1];
                }
                if (SkinValueStr.Length > 1)
                {
                    string strPower = SkinValueStr[1];
                    if (SkinValueStr[0] == Uimanager._instance.text_SkinNrmal[0].text)
                    {
                        HPnum += float.Parse(strPower);
                    }
                    else if (SkinValueStr[0] == Uimanager._instance.text_SkinNrmal[1].text)
                    {
                        shengmingfuhuosudu += float.Parse(strPower);
                    }
                    else if (SkinValueStr[0] == Uimanager._instance.text_SkinNrmal[2].text)
                    {
                        xianjichuansuo += float.Parse(strPower);
                    }
                    else if (SkinValueStr[0] == Uimanager._instance.text_SkinNrmal[3].text)
                    {
                        wudishijian += float.Parse(strPower);
                    }
                    else if (SkinValueStr[0] == Uimanager._instance.text_SkinNrmal[4].text)
                    {
                        yuanjingpiaomiao += float.Parse(strPower);
                    }
                    else if (SkinValueStr[0] == Uimanager._instance.text_SkinSkill[0].text)
                    {
                        enemyChiLou += float.Parse(strPower);
                    }
                    else if (SkinValueStr[0] == Uimanager._instance.text_SkinSkill[1].text)
                    {
                        enemyLengFuYinHang += float.Parse(strPower);
                    }
                    else if (SkinValueStr[0] == Uimanager._instance.text_SkinSkill[2].text)
                    {
                        scoreUp += float.Parse(strPower);
                    }
                }
            }
        }
        // Example: slots holding the max-life label with 1.2 and 1.3 sum to 2.5, so a base max
        // life of 20 becomes 50. A sum of zero leaves the stat unchanged.
        if (player == 0)
        {
            if (HPnum > 0)
            {
                numPlayer1_MaxlifeValue *= HPnum;
            }
            if (shengmingfuhuosudu > 0)
            {
                numPlayer1_lifeRecoverSpeed *= shengmingfuhuosudu;
            }
            if (xianjichuansuo > 0)
            {
                numPlayer1_crossnumber *= xianjichuansuo;
            }
            if (wudishijian > 0)
            {
                numPlayer1_wuditime *= wudishijian;
            }
            if (yuanjingpiaomiao > 0)
            {
                numPlayer1_skillRecoverSpeed *= yuanjingpiaomiao;
            }
            if (enemyChiLou > 0)
            {
                numPlayer1_bairenskill *= enemyChiLou;
            }
        }
        if (player == 1)
        {
            if (HPnum > 0)
            {
                numPlayer2_MaxlifeValue *= HPnum;
            }
            if (shengmingfuhuosudu > 0)
            {
                numPlayer2_lifeRecoverSpeed *= shengmingfuhuosudu;
            }
            if (xianjichuansuo > 0)
            {
                numPlayer2_crossnumber *= xianjichuansuo;
            }
            if (wudishijian > 0)
            {
                numPlayer2_wuditime *= wudishijian;
            }
            if (yuanjingpiaomiao > 0)
            {
                numPlayer2_skillRecoverSpeed *= yuanjingpiaomiao;
            }
            if (enemyLengFuYinHang > 0)
            {
                numPlayer2_daokuangskill *= enemyLengFuYinHang;
            }
        }
        if (player == 2)
        {
            if (HPnum > 0)
            {
                numPlayer3_MaxlifeValue *= HPnum;
            }
            if (shengmingfuhuosudu > 0)
            {
                numPlayer3_lifeRecoverSpeed *= shengmingfuhuosudu;
            }
            if (xianjichuansuo > 0)
            {
                numPlayer3_crossnumber *= xianjichuansuo;
            }
            if (wudishijian > 0)
            {
                numPlayer3_wuditime *= wudishijian;
            }
            if (yuanjingpiaomiao > 0)
            {
                numPlayer3_skillRecoverSpeed *= yuanjingpiaomiao;
            }
            if (scoreUp > 0)
            {
                numPlayer3_xuejiskill *= scoreUp;
            }

        }
    }

    /// <summary>
    /// 武器的赋值
    /// </summary>
    public static void SetWeaponValue(List<string> Weapon, int player)
    {
        // Adds weapon bonuses of the form name + "+" + number to the role's working stats,
        // matching the same labels as SetSkinValue; skill bonuses apply only to their own role.
        // The list needs at least one element, and a first element that is null or a single space
        // skips them all.
        if (Weapon[0] != null && Weapon[0] != " ")
        {
            for (int i = 0; i < Weapon.Count; i++)
            {//判断类型
                // Entries without '+' are skipped; a non-numeric value after the '+' makes
                // float.Parse throw.
                string[] Weaponpower = Weapon[i].Split('+');
                if (Weaponpower.Length > 1)
                {
                    string strpower = Weaponpower[1];
                    if (Weaponpower[0] == Uimanager._instance.text_SkinNrmal[0].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_MaxlifeValue += float.Parse(strpower);
                        }
                        if (player == 1)
                        {
                            numPlayer2_MaxlifeValue += float.Parse(strpower);
                        }
                        if (player == 2)
                        {

                            numPlayer3_MaxlifeValue += float.Parse(strpower);
                        }
                    }
                    else if (Weaponpower[0] == Uimanager._instance.text_SkinNrmal[1].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_lifeRecoverSpeed += float.Parse(strpower);
                        }
                        if (player == 1)
                        {
                            numPlayer2_lifeRecoverSpeed += float.Parse(strpower);
                        }
                        if (player == 2)
                        {
                            numPlayer3_lifeRecoverSpeed += float.Parse(strpower);
                        }
                    }
                    else if (Weaponpower[0] == Uimanager._instance.text_SkinNrmal[2].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_crossnumber += float.Parse(strpower);
                        }
                        if (player == 1)
                        {
                            numPlayer2_crossnumber += float.Parse(strpower);
                        }
                        if (player == 2)
                        {
                            numPlayer3_crossnumber += float.Parse(strpower);
                        }
                    }
                    else if (Weaponpower[0] == Uimanager._instance.text_SkinNrmal[3].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_wuditime += float.Parse(strpower);
                        }
                        if (player == 1)
                        {
                            numPlayer2_wuditime += float.Parse(strpower);
                        }
                        if (player == 2)
                        {
                            numPlayer3_wuditime += float.Parse(strpower);
                        }
                    }
                    else if (Weaponpower[0] == Uimanager._instance.text_SkinNrmal[4].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_skillRecoverSpeed += float.Parse(strpower);
                        }
                        if (player == 1)
                        {
                            numPlayer2_skillRecoverSpeed += float.Parse(strpower);
                        }
                        if (player == 2)
                        {
                            numPlayer3_skillRecoverSpeed += float.Parse(strpower);
                        }
                    }
                    else if (Weaponpower[0] == Uimanager._instance.text_SkinSkill[0].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_bairenskill += float.Parse(strpower);
                        }
                    }
                    else if (Weaponpower[0] == Uimanager._instance.text_SkinSkill[1].text)
                    {
                        if (player == 1)
                        {
                            numPlayer2_daokuangskill += float.Parse(strpower);
                        }
                    }
                    else if (Weaponpower[0] == Uimanager._instance.text_SkinSkill[2].text)
                    {
                        if (player == 2)
                        {
                            numPlayer3_xuejiskill += float.Parse(strpower);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 保存幻化值
    /// </summary>
    public static void SaveHuanHuaValue()
    {
        // Saves each skin's four slot strings as JSON under a key named after its field;
        // LoadHuanHuaValue reads the same keys, so renaming one loses that skin's saved rolls.
        PlayerPrefs.SetString("list_baiRen_WuMian1", JsonMapper.ToJson(list_baiRen_WuMian1));
        PlayerPrefs.SetString("list_baiRen_BaiQi2", JsonMapper.ToJson(list_baiRen_BaiQi2));
        PlayerPrefs.SetString("list_baiRen_ZiLong", JsonMapper.ToJson(list_baiRen_ZiLong));
        PlayerPrefs.SetString("list_baiRen_GuiRen", JsonMapper.ToJson(list_baiRen_GuiRen));
        PlayerPrefs.SetString("list_baiRen_ShenCha", JsonMapper.ToJson(list_baiRen_ShenCha));

        PlayerPrefs.SetString("list_daoKuang_TuFu1", JsonMapper.ToJson(list_daoKuang_TuFu1));
        PlayerPrefs.SetString("list_daoKuang_SiShen2", JsonMapper.ToJson(list_daoKuang_SiShen2));
        PlayerPrefs.SetString("list_daoKuang_XuChu", JsonMapper.ToJson(list_daoKuang_XuChu));
        PlayerPrefs.SetString("list_daoKuang_GuiWu", JsonMapper.ToJson(list_daoKuang_GuiWu));
        PlayerPrefs.SetString("list_daoKuang_YuLei", JsonMapper.ToJson(list_daoKuang_YuLei));

        PlayerPrefs.SetString("list_xueJi_BaiLing1", JsonMapper.ToJson(list_xueJi_BaiLing1));
        PlayerPrefs.SetString("list_xueJi_HeiGuaFu2", JsonMapper.ToJson(list_xueJi_HeiGuaFu2));
        PlayerPrefs.SetString("list_xueJi_WeiZhi", JsonMapper.ToJson(list_xueJi_WeiZhi));
        PlayerPrefs.SetString("list_xueji_GuiJi", JsonMapper.ToJson(list_xueji_GuiJi));
        PlayerPrefs.SetString("list_xueji_ChuXi", JsonMapper.ToJson(list_xueji_ChuXi));
    }
    /// <summary>
    /// 加载幻化值
    /// </summary>
    public static void LoadHuanHuaValue()
    {
        // Loads each skin's slots where saved and keeps the empty 4-slot default otherwise. It
        // then runs four upgrade checks in order: missing main attributes, the later skins, short
        // arrays, and a full rebuild. It needs Uimanager._instance for the label texts.
        if (PlayerPrefs.GetString("list_baiRen_WuMian1", "") != "")
        {
            list_baiRen_WuMian1 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_WuMian1"));
        }
        if (PlayerPrefs.GetString("list_baiRen_BaiQi2", "") != "")
        {
            list_baiRen_BaiQi2 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_BaiQi2"));
        }
        if (PlayerPrefs.GetString("list_baiRen_ZiLong", "") != "")
        {
            list_baiRen_ZiLong = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_ZiLong"));
        }
        if (PlayerPrefs.GetString("list_baiRen_GuiRen", "") != "")
        {
            list_baiRen_GuiRen = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_GuiRen"));
        }
        if (PlayerPrefs.GetString("list_baiRen_ShenCha", "") != "")
        {
            list_baiRen_ShenCha = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_ShenCha"));
        }

        if (PlayerPrefs.GetString("list_daoKuang_TuFu1", "") != "")
        {
            list_daoKuang_TuFu1 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_TuFu1"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_SiShen2", "") != "")
        {
            list_daoKuang_SiShen2 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_SiShen2"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_XuChu", "") != "")
        {
            list_daoKuang_XuChu = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_XuChu"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_GuiWu", "") != "")
        {
            list_daoKuang_GuiWu = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_GuiWu"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_YuLei", "") != "")
        {
            list_daoKuang_YuLei = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_YuLei"));
        }

        if (PlayerPrefs.GetString("list_xueJi_BaiLing1", "") != "")
        {
            list_xueJi_BaiLing1 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueJi_BaiLing1"));
        }
        if (PlayerPrefs.GetString("list_xueJi_HeiGuaFu2", "") != "")
        {
            list_xueJi_HeiGuaFu2 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueJi_HeiGuaFu2"));
        }
        if (PlayerPrefs.GetString("list_xueJi_WeiZhi", "") != "")
        {
            list_xueJi_WeiZhi = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueJi_WeiZhi"));
        }
        if (PlayerPrefs.GetString("list_xueji_GuiJi", "") != "")
        {
            list_xueji_GuiJi = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueji_GuiJi"));
        }
        if (PlayerPrefs.GetString("list_xueji_ChuXi", "") != "")
        {
            list_xueji_ChuXi = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueji_ChuXi"));
        }
        // ZiLong, XuChu and WeiZhi get 1.2 main attributes when ZiLong's slot 2 is empty; their
        // rolled slots are kept and nothing is saved here.
        if (list_baiRen_ZiLong[2] == null || list_baiRen_ZiLong[2] == "")
        {
            //新增属性
            list_baiRen_ZiLong[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.2f;
            list_baiRen_ZiLong[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
            list_daoKuang_XuChu[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.2f;
            list_daoKuang_XuChu[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
            list_xueJi_WeiZhi[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.2f;
            list_xueJi_WeiZhi[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        }
        // When ChuXi lacks its main attribute, skins 12–17 get their rolled slots cleared and 1.5
        // main attributes, and the lists are saved.
        if (list_xueji_ChuXi[2] == null || list_xueji_ChuXi[2] == "")
        {
            //新增属性
            list_baiRen_GuiRen[0] = null;
            list_baiRen_GuiRen[1] = null;
            list_baiRen_GuiRen[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.5f;
            list_baiRen_GuiRen[3] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;

            list_daoKuang_GuiWu[0] = null;
            list_daoKuang_GuiWu[1] = null;
            list_daoKuang_GuiWu[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.5f;
            list_daoKuang_GuiWu[3] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;

            list_xueji_GuiJi[0] = null;
            list_xueji_GuiJi[1] = null;
            list_xueji_GuiJi[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
            list_xueji_GuiJi[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;

            list_baiRen_ShenCha[0] = null;
            list_baiRen_ShenCha[1] = null;
            list_baiRen_ShenCha[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
            list_baiRen_ShenCha[3] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.5f;

            list_daoKuang_YuLei[0] = null;
            list_daoKuang_YuLei[1] = null;
            list_daoKuang_YuLei[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
            list_daoKuang_YuLei[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;

            list_xueji_ChuXi[0] = null;
            list_xueji_ChuXi[1] = null;
            list_xueji_ChuXi[2] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.5f;
            list_xueji_ChuXi[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;
            SaveHuanHuaValue();
        }
        // Shorter saved arrays for these six skins are replaced by empty 4-slot arrays, which then
        // triggers the rebuild below because slot 2 is null.
        if (list_baiRen_WuMian1.Length < 4)
        {
            list_baiRen_WuMian1 = new string[4];
            list_baiRen_BaiQi2 = new string[4];
            list_daoKuang_TuFu1 = new string[4];
            list_daoKuang_SiShen2 = new string[4];
            list_xueJi_BaiLing1 = new string[4];
            list_xueJi_HeiGuaFu2 = new string[4];
        }
        // The marker is set to "4.1" after the rebuild, so a save holding "4.0" is rebuilt only
        // once.
        if (list_baiRen_WuMian1[2] == null || list_baiRen_WuMian1[2] == ""
            || PlayerPrefs.GetString("CuoWuBanBen2", "") == "4.0")
        {
            InitHuaHuaZhuShuXIng();
            PlayerPrefs.SetString("CuoWuBanBen2", "4.1");
            SaveHuanHuaValue();
            Debug.Log("重置幻化属性！！！！");
        }

    }
    /// <summary>
    /// Clears rolled slots 0 and 1 of every non-normal skin and sets fixed main attributes in slots
    /// 2 and 3. The multiplier is 1.2 for skins 1–3, 5–7 and 9–11 and 1.5 for 12–17. Any earlier
    /// rolls are lost.
    /// </summary>
    public static void InitHuaHuaZhuShuXIng()
    {
        list_baiRen_WuMian1[0] = null;
        list_baiRen_WuMian1[1] = null;
        list_baiRen_WuMian1[2] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.2f;
        list_baiRen_WuMian1[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_baiRen_BaiQi2[0] = null;
        list_baiRen_BaiQi2[1] = null;
        list_baiRen_BaiQi2[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.2f;
        list_baiRen_BaiQi2[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_baiRen_ZiLong[0] = null;
        list_baiRen_ZiLong[1] = null;
        list_baiRen_ZiLong[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.2f;
        list_baiRen_ZiLong[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_baiRen_GuiRen[0] = null;
        list_baiRen_GuiRen[1] = null;
        list_baiRen_GuiRen[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.5f;
        list_baiRen_GuiRen[3] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;

        list_daoKuang_TuFu1[0] = null;
        list_daoKuang_TuFu1[1] = null;
        list_daoKuang_TuFu1[2] = Uimanager._instance.text_SkinSkill[1].text + "x" + 1.2f;
        list_daoKuang_TuFu1[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_daoKuang_SiShen2[0] = null;
        list_daoKuang_SiShen2[1] = null;
        list_daoKuang_SiShen2[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.2f;
        list_daoKuang_SiShen2[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_daoKuang_XuChu[0] = null;
        list_daoKuang_XuChu[1] = null;
        list_daoKuang_XuChu[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.2f;
        list_daoKuang_XuChu[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_daoKuang_GuiWu[0] = null;
        list_daoKuang_GuiWu[1] = null;
        list_daoKuang_GuiWu[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.5f;
        list_daoKuang_GuiWu[3] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;

        list_xueJi_BaiLing1[0] = null;
        list_xueJi_BaiLing1[1] = null;
        list_xueJi_BaiLing1[2] = Uimanager._instance.text_SkinSkill[2].text + "x" + 1.2f;
        list_xueJi_BaiLing1[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_xueJi_HeiGuaFu2[0] = null;
        list_xueJi_HeiGuaFu2[1] = null;
        list_xueJi_HeiGuaFu2[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.2f;
        list_xueJi_HeiGuaFu2[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_xueJi_WeiZhi[0] = null;
        list_xueJi_WeiZhi[1] = null;
        list_xueJi_WeiZhi[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.2f;
        list_xueJi_WeiZhi[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;

        list_xueji_GuiJi[0] = null;
        list_xueji_GuiJi[1] = null;
        list_xueji_GuiJi[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
        list_xueji_GuiJi[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;

        list_baiRen_ShenCha[0] = null;
        list_baiRen_ShenCha[1] = null;
        list_baiRen_ShenCha[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
        list_baiRen_ShenCha[3] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.5f;

        list_daoKuang_YuLei[0] = null;
        list_daoKuang_YuLei[1] = null;
        list_daoKuang_YuLei[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
        list_daoKuang_YuLei[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;

        list_xueji_ChuXi[0] = null;
        list_xueji_ChuXi[1] = null;
        list_xueji_ChuXi[2] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.5f;
        list_xueji_ChuXi[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;

    }

    /// <summary>
    /// 幻化随机数
    /// </summary>
    public static string RandHuanHua()
    {
        // Same draw as OnHuanHuaButtonDown: one of the normal labels, or on the extra outcome the
        // selected role's skill label, joined to a fixed 1.2 multiplier.
        string name = "";
        int randName = UnityEngine.Random.Range(0, Uimanager._instance.text_SkinNrmal.Length + 1);
        float huanHuaPower = 1.2f;
        if (randName == Uimanager._instance.text_SkinNrmal.Length)
        {
            if (bairenistrue)
            {
                name = Uimanager._instance.text_SkinSkill[0].text;
            }
            else if (daokuangistrue)
            {
                name = Uimanager._instance.text_SkinSkill[1].text;
            }
            else if (xuejiistrue)
            {
                name = Uimanager._instance.text_SkinSkill[2].text;
            }

        }
        else
        { name = Uimanager._instance.text_SkinNrmal[randName].text; }

        string currentStr = name + "x" + huanHuaPower;
        return currentStr;
    }
    /// <summary>
    /// 解锁后清零
    /// </summary>
    public static void ClearCurrentSkin()
    {
        // Clears the worn flag of all 18 skins; nothing is saved here.
        for (int i = 0; i < CurrentSkin.Length; i++)
        {
            CurrentSkin[i] = false;
        }
    }
    /// <summary>
    /// Copies a weapon's stats into the global weapon fields and caps each at an upper limit. The
    /// caps are attack 300, crit chance 0.3, crit multiplier 2.0, combo multiplier 1.5, the 100
    /// figure 20 and the 1000 figure 200. Example: attack 450 with crit 0.25 gives 300 and 0.25. No
    /// lower limit is applied.
    /// </summary>
    public static void SetWeapon(MyWeapon weapon)
    {
        currentWeapon = weapon;
        weaponAtk = weapon.WeaponAtk;
        weaponCrit = (float)weapon.WeaponCrit;
        weaponCritAtk = (float)weapon.WeaponCritAtk;
        weaponComboAtk = (float)weapon.WeaponComboAtk;
        weapon100Atk = (float)weapon.Weapon100Atk;
        weapon1000Atk = (float)weapon.Weapon1000Atk;
        if (weaponAtk > 300)//武器伤害
        {
            weaponAtk = 300;
           
        }
        if (weaponCrit > 0.3f)
        {
            weaponCrit = 0.3f;
        }
        if (weaponCritAtk > 2.0f)
        {
            weaponCritAtk = 2.0f;
        }

        if (weaponComboAtk > 1.5f)
        {
            weaponComboAtk = 1.5f;
        }
        if (weapon100Atk > 20)
        {
            weapon100Atk = 20;
        }
        if (weapon1000Atk > 200)
        {
            weapon1000Atk = 200;
        }
    }
    /// <summary>
    /// Ranks the hunhuo values and returns the label for the position holding rank 1, using the
    /// CreatWeaponContent mapping. Example: {1, 2, 500, 300, 200, 600} ranks as {1, 2, 5, 4, 3, 6},
    /// and rank 1 sits at position 0. If the smallest value appears twice, no position has rank 1
    /// and no label is chosen.
    /// </summary>
    public static string CreatWeapon(int role, int[] hunhuo)
    {
        string weaponAttribute_name = "";
        int[] indexInt = getAscendingIndex(hunhuo);
        for (int j = 0; j < indexInt.Length; j++)
        {
            for (int i = 0; i < indexInt.Length; i++)
            {
                if (indexInt[j] == 1)
                {
                    weaponAttribute_name = CreatWeaponContent(j);
                }
            }
        }
        return weaponAttribute_name;
    }
    /// <summary>
    /// Maps positions 1–6 to fixed attribute labels; 0 or anything above 6 gives an empty string.
    /// </summary>
    private static string CreatWeaponContent(int num)
    {
        if (num == 1)
        {
            return "最大生命值";
        }
        else if (num == 2)
        {

            return "生命回复速度";
        }
        else if (num == 3)
        {

            return "穿梭数量";
        }
        else if (num == 4)
        {

            return "无敌时间";
        }
        else if (num == 5)
        {

            return "元精恢复速度";
        }
        else if (num == 6)
        {

            return "白刃闪耀";
        }

        return "";
    }
    /// <summary>
    /// 获取由小到大的索引顺序
    /// </summary>
    /// <param name="array">要排序的数组</param>
    /// <returns></returns>
    private static int[] getAscendingIndex(int[] array)
    {
        // For each element, counts the elements less than or equal to it, giving a 1-based rank.
        // Ties share the higher rank: {5, 5, 1} gives {3, 3, 1}.
        int[] indexArray = new int[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            int index = 0;
            for (int j = 0; j < array.Length; j++)
            {
                if (array[j] <= array[i]) index++;
            }
            indexArray[i] = index;
        }
        return indexArray;
    }
    /// <summary>
    /// Worn flags, one per RoleSkin index; saved as JSON under "currentSkin".
    /// </summary>
    public static bool[] CurrentSkin = new bool[18];
    /// <summary>
    /// Unlocked flags under the same indices; saved under "jiesuoSkin" and widened from shorter
    /// layouts in GameSettingAwake.
    /// </summary>
    public static bool[] jiesuoSkin = new bool[18];
    public static int[] huaHuaNum = new int[12];
    /// <summary>
    /// Cost the upgrade button shows for the current skin: 30 by default, 60 for unlocked skins
    /// 12–17 and 600 while browsing locked skins 12–14.
    /// </summary>
    public static int currentSkinDebris = 30;
    /// <summary>
    /// Logs every role's working stats; SkinEffect calls it after each rebuild.
    /// </summary>
    public static void debugmyvalue()
    {
        Debug.Log("Player1*************************************");
        Debug.Log(numPlayer1_MaxlifeValue + "Maxlifevalue");
        Debug.Log(numPlayer1_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(numPlayer1_wuditime + "wuditime");
        Debug.Log(numPlayer1_crossnumber + "crossnumber");
        Debug.Log(numPlayer1_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(numPlayer1_bairenskill + "bairenskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        Debug.Log("Player2*************************************");
        Debug.Log(numPlayer2_MaxlifeValue + "Maxlifevalue");
        Debug.Log(numPlayer2_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(numPlayer2_wuditime + "wuditime");
        Debug.Log(numPlayer2_crossnumber + "crossnumber");
        Debug.Log(numPlayer2_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(numPlayer2_daokuangskill + "daokuangskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        Debug.Log("Player3*************************************");
        Debug.Log(numPlayer3_MaxlifeValue + "Maxlifevalue");
        Debug.Log(numPlayer3_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(numPlayer3_wuditime + "wuditime");
        Debug.Log(numPlayer3_crossnumber + "crossnumber");
        Debug.Log(numPlayer3_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(numPlayer3_xuejiskill + "xuejiskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
    }
    /// <summary>
    /// 苹果跳转校验
    /// </summary>
    /// <param name="Purchase">Purchase.</param>
    public static void IosCheakPay(string Purchase)
    {
        // Sends the purchase data with the device id through NetWorkManager under the "pay_c" and
        // "payResult2" names. The reply callback is empty, so the result is not used here.
        var netInstance = NetWorkManager.Instance.GetNetInstance<GameSetting>();
        var data = NetWorkManager.Instance.GetData("pay_c", "payResult2");
        data.TryAdd("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        data.TryAdd("purseData", Purchase);
        // Passes self, the instance recorded in Awake, as the MonoBehaviour for the request, so an
        // instance must have woken first.
        netInstance.Request(self, data, (isSuccess, result) =>
        {
        });
    }
    public static IEnumerator UserStatus(string des)
    {
        yield return null;

    }
    /// <summary>
    /// 更新游戏时长
    /// </summary>
    /// <returns></returns>
    public static IEnumerator UpUserTime()
    {

        // Posts the device id, channel id and netGameTime to the server's play-time endpoint and
        // ignores the reply. The channel comes from DSDKManager when it is in use and from AnySDK
        // otherwise.
        string channelId = "";
        if (DSDKManager.isUsing)
        {
            channelId = DSDKManager.Instance.ChannelId;
        }
        else
        {
            channelId = anysdk.AnySDK.getInstance().getChannelId();
        }
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>
        {
        { "simDeviceKey", SystemInfo.deviceUniqueIdentifier },
        { "channelId", channelId },
        { "gameTime", netGameTime.ToString () }
        };
        foreach (KeyValuePair<string, string> post_arg in data)
        {

            form.AddField(post_arg.Key, post_arg.Value);
        }

        // The coroutine waits for the request to finish; an error ends it the same way as success.
        WWW www = new WWW("http://game-server.example:82/renxin/index.php/ajaxgateway/index/user_c/updateGameTime", form);
        yield return www;
        if (www.error != null)
        {
            yield return null;
        }
        yield return null;
    }
    public static IEnumerator Get4399Key()
    {
        // Posts the device id and stores result.activetableIdChange.id from the JSON reply in
        // mActiveId. A network error stops the coroutine and leaves mActiveId as it was; a reply
        // missing those keys throws inside the coroutine.
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>
        {
        { "simDeviceKey", SystemInfo.deviceUniqueIdentifier },
        };
        foreach (KeyValuePair<string, string> post_arg in data)
        {

            form.AddField(post_arg.Key, post_arg.Value);
        }

        WWW www = new WWW("http://game-server.example:82/renxin/index.php/ajaxgateway/index/user_c/getActiveTableId", form);
        yield return www;
        if (www.error != null)
        {
            yield break;
        }
        JsonData activeIdResult = JsonMapper.ToObject(www.text);
        mActiveId = activeIdResult["result"]["activetableIdChange"]["id"].ToString();
        yield return null;
    }

    /// <summary>
    /// 上传观看广告信息
    /// </summary>
    /// <returns>The watch ad.</returns>
    public static IEnumerator OnWatchAd(string type)
    {
        // Posts the device id, channel id and the ad name given by the caller; the reply is not
        // read.
        string channelId = "";
        if (DSDKManager.isUsing)
        {
            channelId = DSDKManager.Instance.ChannelId;
        }
        else
        {
            channelId = anysdk.AnySDK.getInstance().getChannelId();
        }
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>
        {
        { "simDeviceKey", SystemInfo.deviceUniqueIdentifier },
        { "channelId", channelId },
        { "adName", type }
        };
        foreach (KeyValuePair<string, string> post_arg in data)
        {

            form.AddField(post_arg.Key, post_arg.Value);
        }

        WWW www = new WWW("http://game-server.example:82/renxin/index.php/ajaxgateway/index/user_c/updateADInfo", form);
        yield return www;
        if (www.error != null)
        {
            yield return null;
        }
        yield return null;
    }
    /// <summary>
    /// 绑定账号
    /// </summary>
    /// <returns></returns>
    public static IEnumerator OnUserBind(string user_account, string user_password)
    {
        // Posts account and password with the device id over HTTPS and reports the outcome in
        // mBindTip. A reply without a "message" key counts as success; otherwise the message is
        // shown with a retry prompt. A network error ends the coroutine without touching the tip.
        string channelId = "";
        if (DSDKManager.isUsing)
        {
            channelId = DSDKManager.Instance.ChannelId;
        }
        else
        {
            channelId = anysdk.AnySDK.getInstance().getChannelId();
        }
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>
        {
        { "simDeviceKey", SystemInfo.deviceUniqueIdentifier },
        { "account", user_account },
        { "password", user_password }
        };
        foreach (KeyValuePair<string, string> post_arg in data)
        {

            form.AddField(post_arg.Key, post_arg.Value);
        }

        WWW www = new WWW("https://game-server.example:82/renxin/index.php/ajaxgateway/index/user_c/bindUserAccount", form);
        yield return www;
        if (www.error != null)
        {
            yield break;
        }
        yield return null;
        JsonData bindUserAccountResult = JsonMapper.ToObject(www.text);
        // LitJson's JsonData implements IDictionary for objects, so the cast allows a key test
        // without throwing.
        if (!((IDictionary)bindUserAccountResult).Contains("message"))
        {
            Uimanager._instance.mBindTip.text = "绑定成功！！";
        }
        else
        {
            Uimanager._instance.mBindTip.text = bindUserAccountResult["message"].ToString() + "请重新输入";
        }

    }

    /// <summary>
    /// 查询玩家账户信息
    /// </summary>
    /// <returns></returns>
    public static IEnumerator GetUserInfo()
    {
        // Asks the server for the account tied to this device. Without a "message" key, the bind
        // page opens on its first child and KeZhanPage is hidden. With one, it opens on the second
        // child and shows the message as the bind tip.
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>
        {
        { "simDeviceKey", SystemInfo.deviceUniqueIdentifier }
        };
        foreach (KeyValuePair<string, string> post_arg in data)
        {

            form.AddField(post_arg.Key, post_arg.Value);
        }

        WWW www = new WWW("http://game-server.example:82/renxin/index.php/ajaxgateway/index/user_c/getUserSystemInfo", form);
        yield return www;
        if (www.error != null)
        {
            yield break;
        }
        yield return null;
        JsonData userInfoResult = JsonMapper.ToObject(www.text);
        if (!((IDictionary)userInfoResult).Contains("message"))
        {
            Uimanager._instance.mBindPage.SetActive(true);
            Uimanager._instance.mBindPage.transform.GetChild(0).gameObject.SetActive(true);
            Uimanager._instance.mBindPage.transform.GetChild(1).gameObject.SetActive(false);
            Uimanager._instance.mBindPage.GetComponent<UiMenu>().enabled = true;
            Uimanager._instance.KeZhanPage.SetActive(false);

            // Reads a nested userName for the log only; a reply lacking that path throws here.
            Debug.Log("进入黑脉客栈！！name =" + userInfoResult["result"]["hmyxUserInfoChange"]["result"]["userInfoChange"]["userName"].ToString());
        }
        else
        {
            Uimanager._instance.mBindPage.SetActive(true);
            Uimanager._instance.mBindPage.transform.GetChild(0).gameObject.SetActive(false);
            Uimanager._instance.mBindPage.transform.GetChild(1).gameObject.SetActive(true);
            Uimanager._instance.mBindPage.GetComponent<UiMenu>().enabled = true;
            Uimanager._instance.mBindTip.text = userInfoResult["message"].ToString() + "请重新输入";
            Debug.Log("未完成注册");
        }
   }
    
    /// <summary>
    /// 新春获取剩余福字
    /// </summary>
    /// <returns></returns>
    public static string GetNewYearFont()
    {
        // Claims a random unclaimed new-year character, saves the flags and returns the character.
        // At least one must be unclaimed, which JudgeNewYearWordFull checks; with all claimed, the
        // candidate list is empty and the lookup throws.
        List<int> wordnumList = new List<int>();
        for (int i = 0; i < mNewYearFontArrary.Length; i++)
        {
            if (mNewYearFontArrary[i] == false)
            {
                wordnumList.Add(i);
            }
        }
        // Range excludes the count, so every unclaimed index can be drawn.
        int wordnumListNum = UnityEngine.Random.Range(0, wordnumList.Count);
        mNewYearFontArrary[wordnumList[wordnumListNum]] = true;
        for (int i = 0; i < wordnumList.Count; i++)
        {
            Debug.Log("mRemainFont+" + i + " " + wordnumList[i]);
        }
        for (int i = 0; i < mNewYearFontArrary.Length; i++)
        {
            Debug.Log("mNewYearFontArrary+" + i + " " + mNewYearFontArrary[i].ToString());
        }
        // Saved under the key Start reads, so claims persist across launches.
        PlayerPrefs.SetString("mNewYearFontArrary", JsonMapper.ToJson(mNewYearFontArrary));
        return GetNewYearFont(wordnumList[wordnumListNum]);

    }
    /// <summary>
    /// True only when all twelve flags are set; the first unclaimed one returns false.
    /// </summary>
    public static bool JudgeNewYearWordFull()
    {
        for (int i = 0; i < mNewYearFontArrary.Length; i++)
        {
            if (mNewYearFontArrary[i] == false)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Maps index 0–11 to twelve fixed characters in the order of mNewYearFontArrary; any other
    /// index gives an empty string.
    /// </summary>
    public static string GetNewYearFont(int index)
    {
        switch (index)
        {
            case 0:
                return "新";
            case 1:
                return "年";
            case 2:
                return "快";
            case 3:
                return "乐";
            case 4:
                return "吉";
            case 5:
                return "祥";
            case 6:
                return "如";
            case 7:
                return "意";
            case 8:
                return "福";
            case 9:
                return "寿";
            case 10:
                return "安";
            case 11:
                return "康";
            default:
                return "";
        }
    }
    /// <summary>
    /// On the first pause, sets the flag and uploads the seconds counted since the last resume; any
    /// other call, resume included, clears the counter and the flag.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        // The isPause check keeps a second pause event from uploading twice.
        if (pauseStatus && !isPause)
        {
            isPause = true;
            //  上传切换时长
            StartCoroutine(UpUserTime());
            Debug.Log("切到后台 时间： " + netGameTime + " ID " + SystemInfo.deviceUniqueIdentifier);
        }
        else
        {
            netGameTime = 0;
            Debug.Log("切到前台");
            isPause = false;
        }
    }
}
