/*
 * Main-menu controller for the game's front end. Awake stores the single instance and wires ad
 * callbacks, Start restores settings, progress and first-launch state, and Update refreshes
 * counters and watches for the scene change each frame. Most state is shared through static
 * GameSetting fields and PlayerPrefs keys: difficulty, boss rotation, unlocks and the progress bar
 * level are read there and written back. Rewarded ads use one pattern: a request method clears
 * every ad flag, sets one, then shows the ad, and the reward callback passes each flag to its
 * handler, so only the requested reward is granted. Rank boards post a form to a remote endpoint
 * and fill reusable row objects from the JSON reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using I2.Loc;
using LitJson;

/// <summary>
/// Scene MonoBehaviour behind most main-menu buttons. Handlers are public so inspector events can
/// call them, and other scripts reach this object through the static _instance.
/// </summary>
public class Uimanager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. If a second Uimanager awakes, its assignment replaces this one.
    /// </summary>
    public static Uimanager _instance;
    /// <summary>
    /// The numbers match the "type" strings posted to the rank server: "-1" by ScoreUpdate for the
    /// normal board and "1" by ScoreUpdateTianTi for the timed board.
    /// </summary>
    public enum RankType
    {
        normal = -1,
        S100 = 1,
    }

    /// <summary>
    /// Each value is an index into helpText. The Help* methods cast the value to int, so the
    /// inspector order of helpText must follow this enum.
    /// </summary>
    public enum help
    {
        装备符文 = 0,
        绘制符文 = 1,
        排行榜奖励 = 2,
        解封皮肤 = 3,
        狩猎模式 = 4,
        关卡模式 = 5,
        历练模式 = 6,
        召御兵器 = 7,
    }

    /// <summary>
    /// Set by BGMMusicSwitch. The toggle is inverted: true while the BGM toggle is off, which is
    /// also when the pref "musicistrue" is stored as 0.
    /// </summary>
    public static bool musicistrue = true;
    /// <summary>
    /// Set by SoundEffectSwitch with the same inversion: false when soundeffectT is on.
    /// </summary>
    public static bool soundeffect = true;
    private static int num_level_blood = 1;
    private static int num_money_blood = 1599;
    private static int num_level_cross = 1;
    private static int num_money_cross = 1599;
    private static int num_level_bosskill = 1;
    private static int num_money_bosskill = 1599;
    private static int num_level_wuditime = 1;
    private static int num_money_wuditime = 1599;
    private static bool isfristonpengame = false;
    /// <summary>
    /// Progress-level flags. mSetHunJingMax, mSetHunJingMax2 and cheakleijinum set one to true for
    /// each threshold passed, from 5000 for ishunjing01 up to 4000000 for ishunjing09. Nothing in
    /// this class sets them back to false.
    /// </summary>
    public static bool ishunjing01 = false;
    public static bool ishunjing02 = false;
    public static bool ishunjing03 = false;
    public static bool ishunjing04 = false;
    public static bool ishunjing05 = false;
    public static bool ishunjing06 = false;
    public static bool ishunjing07 = false;
    public static bool ishunjing08 = false;
    public static bool ishunjing09 = false;
    public static bool ishunjing10 = false;

    #region Bool 广告标识
    /// <summary>
    /// Set by OpenShop so that CloseShop knows to show playerchoose again.
    /// </summary>
    private bool isPlayerMenu = false;
    /// <summary>
    /// Ad reward flags. ClearAdSwitch clears all of them before a request sets one, and
    /// AdRewardSuccess passes each one to its own handler.
    /// </summary>
    private bool isWatchTvAd = false;
    private bool isLiLianAd = false;
    private bool isBossAd = false;
    private bool isSkinAd = false;
    private bool isZhaoYuAd = false;
    private bool isHeroGiftAd = false;
    private bool isHunHuoBuZuAd = false;
    private bool isFuWuAd = false;
    private bool isUpdateBossAd = false;
    #endregion

    private int mClearDataNum = 0;      //清除数据点击次数

    #region 强制引导活动
    /// <summary>
    /// Guided-start flags. QiangZhiYingDao sets isQiangZhi and isQiangZhiXR when "fristGame" is 1,
    /// and OpenPlayModleMenu reads them to move the start button back to its final place.
    /// </summary>
    private bool isQiangZhi = false;
    private bool isQiangZhiXR = false;
    private bool isQiangZhiZR = false;
    private bool isQiangZhiSR = false;
    public Text mAdUnLockTimeText;       //看广告解封的文字
    public GameObject mBossUpdateBtn;       //boss更新按钮
    public GameObject mLastStartPoint;   //游戏开始按钮最终点
    public GameObject mFristDangBan;     //首次进入游戏挡板
    public GameObject mQzYingDaoGameMenu;     //引导游戏菜单
    public GameObject mQZStart;             //引导开始按钮
    public GameObject mStartBtn;            //游戏开始按钮
    public GameObject mXiaRenBtn;               //下忍挡板
    public GameObject mZhongRenBtn;             //中忍挡板
    public GameObject mShangRenBtn;             //上忍挡板
    public GameObject mAdUpadateBossBtn;        //广告更新boss
    public GameObject mAdJieFengBtn;        //广告解封跨屏
    public GameObject mDayAwardBtn;        //每日奖励按钮
    public Animator mAwardTipAni;        //获得奖励动画
    public Text mAwardTipText;        //获得奖励文字

    GameObject mFollowPage;               //关注红点页面
    public GameObject mDouYinFollowPage;        //抖音红点页面
    public GameObject mTouTiaoFoloWPage;        //穿山甲红点页面
    public GameObject mShouCang;         //收藏手机图片奖励
    public GameObject mGengDuo;         //更多奖励
    public Text mMainHunHuoText;   //魂火数量显示主页

    public GameObject mBuDanBtn;        //不蛋蛋按钮
    public GameObject mNewSkinInitLife;//新皮肤设置血量

    #endregion

    #region 新年活动
    public Text mNewYearDay;
    public Text mFyHunHuoBuZu;
    public Text mFyFreeBoss;
    public Text mFyUpdateBoss;
    public GameObject NewYearPanel;      //新年弹窗菜单
    public GameObject mNewYearButton;   //新年活动按钮
    #endregion


    #region 多语言
    public LanguageSource mLanguageSource;
    public Text mKuaiSUShuaBoss;
    public Text[] mNanDuText;
    #endregion
    #region 解封访谈
    /// <summary>
    /// 15-second countdown created by AdTimer. It is null when no countdown is running; the end
    /// callback sets it back to null and OnDestroy kills it.
    /// </summary>
    Timer timer;
    /// <summary>
    /// Set true after a watch-TV reward and back to false when the countdown ends. ShowAd refuses
    /// every kind of ad request while it is true.
    /// </summary>
    bool mAdIsPlay = false;  //解封访谈是否在播放
    public Text mAdTimerText;   //解封访谈计时器

    public Text mJieFenSuiPianNum_Text;  //解封界面碎片的数量
    #endregion

    #region 新年活动
    public GameObject mNewYearYanHua;
    public GameObject playerDesMenuUi;
    /// <summary>
    /// Resting local positions of the four new-year word slots. The fly-in animation moves the
    /// slots, and OnNewYearJieFengCompleteDelay puts them back from this array, so it needs at
    /// least four entries.
    /// </summary>
    public Vector3[] mNewWordPosArrary;
    public GameObject mNewYearFontUi;
    public GameObject newYearText;      //跨屏新年文字
    public Animator mGetAwardAnimator;  //获得奖励动画
    public GameObject GongGao;      //公告弹窗
    public GameObject GongGao_msg;      //公告弹窗
    public Text GongGao_Title;      //公告弹窗标题
    public GameObject kezhanButton;     //科站按钮
    #endregion
    public GameObject mClickParticle;   //点击特效
    public GameObject mBindPage;
    public InputField mAccount;
    public InputField mPassword;
    public Text mBindTip;
    public GameObject adLoad;
    public GameObject TipMenu;
    public Text jiachengFanYi;
    public Text wujiachengFanYi;
    public GameObject KeZhanPage;
    public GameObject iap_page01;
    public GameObject iap_page02;

    public Text hunhuoNum_NormalText;

    public GameObject DiffcultyAnim;

    public GameObject light;

    public GameObject bottomSelection;

    public GameObject ipa_notRecover;

    #region 难度变量
    public InputField xuelianinput_username;

    public Text hour;
    public Text minute;
    public Text baoliu;
    public Text bubaoliu;

    public Text jiefeng;
    public Text huanhua;
    public Button[] myBtns;
    #endregion

    #region 历练模式变量
    public GameObject liLianDangban;
    #endregion

    #region Boss模式变量

    public GameObject GameDangBan;

    /// <summary>
    /// Board key stored by JudgeUserAndOpenRankXueLian, so OnCreatUserXueLian can submit to the
    /// same board after a name is typed.
    /// </summary>
    string xueLianType;
    #endregion
    #region 第一个页面游戏模式
    public GameObject WeaponMenu;
    #endregion

    #region 血炼功能变量
    public GameObject CreatUserMenuXueLian;
    public GameObject RankMenuXueLian;
    public GameObject paihangmemuXueLian;
    public Text mypaihangnumXueLian;
    public Text rankTitleXueLian_Text;
    public Text maxScore_FanYi;
    public GameObject xueLianConten;
    public GameObject xueLianMemu;
    #endregion
    #region  榜单模式转换
    public Text jiXianRank;
    public Text jiSuRank;
    #endregion
   #region 礼品
    public GameObject giftButton;
   
    #region 难度

    public GameObject ModeDangban;
    #endregion
    #region 提示面板
    public Text rankTitle_Text;
    public GameObject helpForMode;
    #endregion
    #region 待测试Text文本
    public Text testTip_text;
    #endregion
    #endregion

    #region Boss界面
    public GameObject bossDangBan;
    /// <summary>
    /// Set when a boss refresh fails for lack of currency. The next press of that button then only
    /// hides the tip and clears the flag instead of charging again.
    /// </summary>
    bool issuipianbuzu;      //boss界面isuipianbuzu
    #endregion
    #region 碎片

    public Text meiYouZuGouPiFuSuiPian_text;
    #endregion
    #region 难度选择
    public GameObject[] nanDuZheDang_button;
    public Text[] hunjingbuzufangyi;
    public Text bestlevel_text;
    public Text level_fanti_text;
    public Toggle[] nanDuTogoole;
    public Color[] nanDuXuanZhongColor;
    #endregion
    #region 帮助面板以及Text文本
    public GameObject helpMenu;
    public Text helpMenuText;
    public Text[] helpText;
    #endregion
    #region Boss模式图片
    public GameObject uiMenu;
    public GameObject[] boss_Tu;
    #endregion

    public GameObject bossTip;
    public Text boss_Time_Text;     //boss下次出现时间
    public Text boss_Name_Text;     //boss名字
    #region 解封界面

    public ParticleSystem huanHua_texiao;

    public Text suiPian_Num_Text;      //碎片数量
    #endregion
    public GameObject skinJieSuoDangBan;

    public GameObject playModleMenu;
    public Text skinZhuShuXing01;
    public Text skinZhuShuXing02;
    public Toggle baoliu1Toggle;
    public Toggle baoliu2Toggle;

    public GameObject skinValue;
    public Text[] text_SkinNrmal;
    public Text[] text_SkinSkill;
    public Button button_nextSkin;
    public Button button_lastSkin;
    public Button button_UpgradeSkin;
    public Text[] playerSkinTitle;
    public Text[] playerSkinTalent;

    #region Avatar 变量
    public Avatar[] avatarRole;
    public GameObject[] skinRole;
    public Avatar[] avatarRoleBaiRen;
    public Avatar[] avatarRoleDaoKuang;
    public Avatar[] avatarRoleXueJi;
    public GameObject[] skinRoleBaiRen;
    public GameObject[] skinRoleDaoKuang;
    public GameObject[] skinRoleXueJi;
    #endregion
    public Animator[] animatorRole;

    [HideInInspector]
    public string userName;
    public string  maxscore_occupation;
    public GameObject mySound;
    #region 排行榜变量
    public GameObject paihangmemu;
    public GameObject paihangpre;
    public GameObject iospaihangMenu;
    public Text mypaihangnum;
    public Text showTiptext;
    public Text debug;
    public InputField input_username;

    /// <summary>
    /// Rows instantiated by the score-update coroutines. ClearRank destroys exactly these rows;
    /// rows placed in the containers by other means are not in the list.
    /// </summary>
    public List<GameObject> paihanglist = new List<GameObject>();//排行榜当前显示的个数 上一个点击的排行榜列表的item数量
    #endregion



    public Animator gamememu;//UI视图
    public Animator levelmemu;
    public bool test;
    public Text nowscore;
    public Text maxscore;
    public Text showhandnesstext;

    #region 历练模式面板 升级说明
    public GameObject pingjiamemu;
    public Text level_blood;
    public Text level_cross;
    public Text level_bosskill;
    public Text level_wuditime;
    public Text money_dao;
    public Text money_blood;
    public Text money_cross;
    public Text money_bosskill;
    public Text money_wuditime;
    public GameObject gb_levelmemu;
    #endregion

    public Toggle BgmmusicT;
    public Toggle ScreenEffectT;
    public Text jiaChengText;
    public Toggle soundeffectT;
    public Dropdown myhandednessD;
    public static int myhandedness;
    public static int buttonChange;
    public Text lefttext;
    public Text righttext;
    public Toggle fanzhuanT;
    public Dropdown qualityDrop;

    public Text coin_text;

    public Color selectColor;
    public Color unselectColor;

    public GameObject logo;
    public GameObject logo1;
    public GameObject memu;

    public GameObject player;
    public GameObject shopMemu;
    public GameObject SettingMemu;
    public GameObject AboutMemu;
    public GameObject playerchoose;
    public GameObject tipPanel;

    public Button playerchoosebtn;
    public GameObject qiehuanchangjin;
    public Text[] qualitytext;
    public GameObject ShopMemu;
    /// <summary>
    /// Async load handle. It is set only by the parameterless loadScene and by loadBossScene, which
    /// hold activation until isqiehuanchangjin releases it. The index-based loadScene leaves it
    /// untouched.
    /// </summary>
    AsyncOperation async = null;
    /// <summary>
    /// Once true, Update calls isqiehuanchangjin every frame to check whether the transition
    /// animation is far enough along to activate a pending scene.
    /// </summary>
    bool ischangjinqiehuan = false;
    /// <summary>
    /// Counts Escape key releases on Android. Update quits on the second release.
    /// </summary>
    int quit_num = 0;


    #region 角色页面满星
    public GameObject playerMemu;
    public GameObject fuwenMemu;
    public GameObject makeFuwenMemu;

    public Image playerbuttonimage;
    public Image fuwenbuttonimage;
    public Image makefuwenbuttonimage;
    public Image weaponButtonImage;

    public Animator playermemuanimator;
    public Text[] playertianfu;
    public Text[] playerjianjie;
    public Text[] playertitleshuzu;

    public GameObject daokuangsuo;
    public GameObject xuejisuo;

    public GameObject weijisuodangmemu;
    #endregion
    public Slider hunjingSlider;
    public GameObject hunjing;
    /// <summary>
    /// The tween now driving hunjingSlider. It is killed before a level-up starts a new one, so two
    /// tweens never write the slider at once.
    /// </summary>
    Tweener hunjingtw;
    public Text hunjingleveltext;
    /// <summary>
    /// Total score at which the current bar starts: 0, 5000, 20000 and so on. addhunjingvalue
    /// subtracts it from the total score to get progress inside the bar.
    /// </summary>
    int cruuenthunjinnum = 0;

    public Text fuwentext;
    public Text fuwentext2;
    public GameObject fuwentiao;
    public static GameObject selectfuwen;
    public Color[] backgroundcolor;
    public GameObject bairenmemu;
    public GameObject daokuangmemu;
    public GameObject xuejimemu;
    public ParticleSystem[] shandian;

    public GameObject bairenfuwen;
    public GameObject daokuangfuwen;
    public GameObject xuejifuwen;


    public Animator achievementmemu;//成就界面
    public GameObject achievementpanel;

    public Text textcompletetask; //主菜单成就数量
    public Text textcompleteshowtasknum;//成就页面成就数量

    public Text honortext;//主菜单荣誉值
    public Text honortexthome;//成就页面荣誉值

    public Text gametimestr;//游戏时间
    public GameObject[] paizitexiao;

    public GameObject daokuangjiesuo;
    public GameObject xuejijiesuo;
    #region AP支付
    public Text iaphunhuonum;
    public GameObject iapLoadingmemu;
    #endregion

    /// <summary>
    /// Zero-based progress level saved under "hunjinlevel"; the number shown in hunjingleveltext is
    /// this value plus one.
    /// </summary>
    public int hunjinglevel = 0;
    public GameObject RankMenu;
    public GameObject CreatUserMenu;
    #region 礼品兑换
    public GameObject RedeemCodePanel;
    public Text pay1500;
    public Text pay3999;
    public Text pay9999;
    public Text pay14999;
    public Text pay50000;


    public GameObject RewardMemu;

    public string ADscence;//当前操作场景 有数据类型创建user界面 有用户资料打开排行榜界面

    public GameObject fuwenDefeatMemu;

    #region 角色挑选界面
    public Animator player1choseAnim;
    public Animator player2choseAnim;
    public Animator player3choseAnim;
    public Text tianfuname;
    public Text playerdes;
    public Text playertitle;
    #endregion

    #region 音乐音效
    public AudioSource au_huode;        //获得图标声响
    public AudioSource au_ZyBgm;        //专用BGM
    public AudioSource au_OnClick;      //按钮点击
    public AudioSource au_anniu;
    public AudioSource au_chaijiefuwen;
    public AudioSource au_anzhuangfuwen;
    public AudioSource au_huodegaojifuwen;
    public AudioSource au_AnZhuXiShou;  //按钮吸收点
    public AudioSource au_ChaiJieBinQi; //按钮拆解
    public AudioSource au_GetBinQi;     //按钮获得
    public AudioSource au_QueRenChaiJieTanChuang;   //确认拆解
    public AudioSource[] au_XiDaoBinQi; //按钮吸取
    public AudioSource au_XuanZeBinQiPanel; //选择兵器面板
    public AudioSource au_DianJiBinQI;  //按钮点击

    #endregion

    public Text debugText;
    public GameObject gameExitGo;
    #endregion

    /// <summary>
    /// While true, OnSelectTogole starts the game right after a difficulty is picked.
    /// </summary>
    private bool isSelect = true;

    private void Awake()
    {
        // Turns off every Debug.Log call in the app through the Unity logger, so the log lines
        // below print nothing in builds.
        Debug.unityLogger.logEnabled = false;
        _instance = this;
        // Each button in myBtns gets OnBtnClick. Pressing one disables the Button components of
        // the others until RecoverBtn runs, which is why most close handlers end with RecoverBtn.
        UITool.AddBtnsLisener(myBtns, (btn) => OnBtnClick(btn));
        // Ad callbacks are wired only when the SDK layer allows ads. ShowAd checks the same
        // condition, so without it no ad request goes out.
        if (SDKManager.IsCanShowAD())
        {
            MonoSingleton<DSDKManager>.Instance.adLock = adLoad;//广告加载时的界面 
            //失败提示
            MonoSingleton<DSDKManager>.Instance.onShowVideoAdFailed = (msg) =>
            {
                if (TipMenu)
                {
                    TipMenu.GetComponent<UiMenu>().enabled = true;
                    TipMenu.SetActive(true);
                }
            };
            MonoSingleton<DSDKManager>.Instance.onVideoAdClose = (adInfo) =>
            {
                // A closed ad grants its reward only when the SDK reports couldReward, so an ad
                // skipped early gives nothing.
                if (adInfo.couldReward)
                {
                    AdRewardSuccess();
                }
            };

            // A second ad path gets the same loading overlay and tip menu, and reports rewards
            // through AdsExternalCall.
            TGSDKHandle.SetLockGo(adLoad);
            TGSDKHandle.SetTipMenu(TipMenu);
            TGSDKHandle.AdRewardSuccessCallback(AdsExternalCall);
        }
        SetSyronixWX();
    }



    /// <summary>
    /// 设置分享与关于页面的显示
    /// </summary>
    void SetSyronixWX()
    {
        // When sharing is not allowed, the share button stays active but it and all its child
        // graphics get alpha 0. The about-us entry is deactivated outright.
        bool isCanShowSyronix = SDKManager.IsCanShowSyronix();

        if (!isCanShowSyronix)
        {
            var shareTsf = gamememu.transform.Find("share (1)"); //视频截取图片截图按钮 
            if (shareTsf)
            {
                shareTsf.GetComponent<Graphic>().color = new Color(0, 0, 0, 0);
                foreach (var item in shareTsf.GetComponentsInChildren<Graphic>())
                {
                    item.color = new Color(0, 0, 0, 0);
                }
            }

            var aboutWeTsf = gamememu.transform.Find("share/aboutwe");//关于我们
            if (aboutWeTsf)
            {
                aboutWeTsf.gameObject.SetActive(isCanShowSyronix);
            }

        }
    }

    void SetKeZhanAndLiPing()
    {
        PlayerPrefs.GetInt("language");
    }
    // Use this for initialization
    void Start()
    {
        mBuDanBtn.SetActive(true);
        isQiangZhi = false;
        // GameSetting is loaded in this order: awake, saved role selection, skin upgrade values,
        // start. Role flags and skins must be ready before the role page and InitPlayerSelect read
        // them.
        GameSetting.GameSettingAwake();
        GameSetting.LoadPlayerSelect();
        GameSetting.LoadHuanHuaValue();
        GameSetting.GameSettingStart();


#region 新年代码
        //检验是否开启新年活动
        if (GameSetting.isNewYear)
        {
            // During the new-year event the banner, fireworks and day counter are shown.
            mNewYearYanHua.SetActive(true);
            mNewYearButton.SetActive(true);
            mNewYearDay.text = "剩余" + GameSetting.newYearDay + "天";
            // The event panel opens by itself only once per device; the pref is set to 1 right
            // after the first opening.
            if (PlayerPrefs.GetInt("OpenNewYearPanel", 0) == 0)
            {
                OpenNewYearPanel();
                PlayerPrefs.SetInt("OpenNewYearPanel", 1);
            }
            
        }
        else
        {
            mNewYearYanHua.SetActive(false);
            mNewYearButton.SetActive(false);
        }
        // Shows or hides the gift and illustration buttons according to the saved language.
        LiPingSwitch(GameSetting.isLiPing);
#endregion
        // Runs the local-score reset check with no follow-up action. OpenRank passes a callback to
        // the same check.
        GetComponent<ClearNativeScore>().CheckReset(null);

        Application.targetFrameRate = 60;//帧数取决于手机分辨游戏会卡的问题
        GameSetting.width= Screen.currentResolution.width;
        GameSetting.height = Screen.currentResolution.height;
        // Forces full screen at the display's current resolution and keeps the size in
        // GameSetting.
        Screen.SetResolution(GameSetting.width,GameSetting.height, true);
        RecoverBtn();
        ModeDangban.SetActive(false);
        uiMenu.SetActive(true);
        //加载符文资料
        loadscence._instance.loadFuWen();
        StartCoroutine(myfuwen._instance.LoadFuWen());
        SetAnySDKUserCall();

        // Missing pref reads as 0, the first level.
        hunjinglevel = PlayerPrefs.GetInt("hunjinlevel");
        Debug.Log(hunjinglevel + "hunjinglevel");
        userName = PlayerPrefs.GetString("username", "");
        hunjing.SetActive(true);
        GameSetting.isXueLianMode = false;
        _instance.qualityDrop.options[0].text = _instance.qualitytext[0].text;
        _instance.qualityDrop.options[1].text = _instance.qualitytext[1].text;
        _instance.qualityDrop.options[2].text = _instance.qualitytext[2].text;
        // In the first Start of a session the bar is rebuilt from the total score. For example,
        // 25000 gives level text "3", max 30000 and bar start 20000, and inithunjingnum sets
        // lastleijifenshu to 5000. Later visits rebuild from the saved level and reuse the
        // progress already held in GameSetting.
        if (GameSetting.islastleijifenshu == false)
        {
            Debug.Log(loadscence.myuser.userleijiScore + " loadscence.myuser.userleijiScore");
            mSetHunJingMax(hunjingSlider, (int)loadscence.myuser.userleijiScore);
            inithunjingnum();
            GameSetting.islastleijifenshu = true;

        }
        else
        {
            mSetHunJingMax2(hunjingSlider, hunjinglevel);
        }
        Debug.Log(GameSetting.lastleijifenshu + " GameSetting.lastleijifenshu");
        // The slider starts at the progress saved from the last visit. addhunjingvalue then
        // animates it toward the current score after a second, so new points visibly fill the bar.
        hunjingSlider.value = GameSetting.lastleijifenshu;
        StartCoroutine(addhunjingvalue());
        // The transition animation plays from its start on every arrival at this scene.
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin2", 0, 0);
        StartCoroutine(InitPlayerSelect());
        Debug.Log(GameSetting.bairenistrue + "   GameSetting.bairenistrue");
        if (selectfuwen == null)
        {
            fuwentext.text = "";
            fuwentext2.text = "";
        }
        // The currency sync runs 0.1 s after Start through a DOTween sequence.
        DOTween.Sequence().AppendInterval(0.1f).AppendCallback(() =>
        {
            SDKManager.AddHunHuoByCode();       //跨sdk获取魂火
        });

        InitMyDayAward();
        #region 强制引导活动
        // This runs before the first-game block below. On the very first launch "fristGame" is
        // still 0, so the guide does not start until the next launch, when the value is 1.
        QiangZhiYingDao();

        // First launch (pref missing reads as 0): the tutorial difficulty is forced, every pickup
        // chance is zeroed, a blocker covers the menu and the game starts at once.
        // _OnStartButtondown applies difficulty through JudgeTogole, which sees "jiaocheng" as 1
        // because it was just written above.
        if (PlayerPrefs.GetInt("fristGame") < 1)
        {
            //第一次玩初始化游戏难度和残血
            GameSetting.kouXueNum = 1;
            GameSetting.scoreMultiple = 1;
            GameSetting.jiaXueNum = 1.2f;
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = true;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;
            GameSetting.LianjiScoreM = 0.1f;
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 1);
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 0);
            GameSetting.frist_juanzhou = 0;//首次卷轴出现几率为0
            GameSetting.frist_wudi = 0;//首次无敌出现几率为0
            GameSetting.frist_xueping = 0;//首次血瓶出现几率为0
            GameSetting.frist_fly = 0;//首次buff出现几率为0
            mFristDangBan.SetActive(true);
            _OnStartButtondown();
            PlayerPrefs.SetInt("fristGame", 1);

            // Free-unlock deadlines saved as the current time plus 86400, 172800 and 259200 (one,
            // two and three days of 3600-unit hours). SetADUnLockTime reads them back with the
            // keys 12, 13 and 14.
            PlayerPrefs.SetString("GRTime", (GameSetting.getCurrentTime() + 86400).ToString());
            PlayerPrefs.SetString("GWTime", (GameSetting.getCurrentTime() + 172800).ToString());
            PlayerPrefs.SetString("GJTime", (GameSetting.getCurrentTime() + 259200).ToString());
        }
        else
        {
            mFristDangBan.SetActive(false);
        }
        #endregion
    }
    // Update is called once per frame
    void Update()
    {
        // Back on Android with the DSDK layer active asks that SDK to handle exit. The counter
        // below still runs on the key release.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) && DSDKManager.isUsing == true)
        {
            MonoSingleton<DSDKManager>.Instance.Exit();
        }
        // Counters are copied from GameSetting every frame, so any script can change the values
        // and the labels follow.
        suiPian_Num_Text.text = GameSetting.suiPianNum.ToString();
        mMainHunHuoText.text = GameSetting.hunhuonum.ToString();
        // Each keep toggle's second child label shows the bubaoliu text in red when the toggle is
        // on, and the baoliu text in green when it is off.
        if (baoliu1Toggle.isOn)
        {
            baoliu1Toggle.transform.GetChild(1).GetComponent<Text>().text = bubaoliu.text;
            baoliu1Toggle.transform.GetChild(1).GetComponent<Text>().color = Color.red;
        }
        else
        {
            baoliu1Toggle.transform.GetChild(1).GetComponent<Text>().text = baoliu.text;
            baoliu1Toggle.transform.GetChild(1).GetComponent<Text>().color = Color.green;
        }
        if (baoliu2Toggle.isOn)
        {
            baoliu2Toggle.transform.GetChild(1).GetComponent<Text>().text = bubaoliu.text;
            baoliu2Toggle.transform.GetChild(1).GetComponent<Text>().color = Color.red;
        }
        else
        {
            baoliu2Toggle.transform.GetChild(1).GetComponent<Text>().text = baoliu.text;
            baoliu2Toggle.transform.GetChild(1).GetComponent<Text>().color = Color.green;
        }
        // Play time text is refreshed only while the achievement panel is both active and in its
        // open animator state.
        if (achievementmemu.gameObject.activeInHierarchy && achievementmemu.GetBool("achievementmemu"))
        {
            gametimestr.text = GameSetting.GetGameTime();
        }
        //如果鼠标左键按下 在点击位置播放点击特效
        if (Input.GetMouseButtonDown(0))
        {
            // The click effect moves to the touch point turned into world space at depth 10 in
            // front of the main camera, then replays with the click sound.
            mClickParticle.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            mClickParticle.GetComponent<ParticleSystem>().Play();
            au_OnClick.Play();
        }

        hunhuoNum_NormalText.text = GameSetting.hunhuonum.ToString();
        // Called every frame so a level-up fires as soon as the tween pushes the slider past the
        // current bar's maximum.
        cheakleijinum();

        if (ischangjinqiehuan)
        {
            isqiehuanchangjin();
        }
        // There is no time window: the second Escape release at any point in the session quits,
        // and the counter goes back to 0.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
        {
            quit_num = quit_num + 1;
            if (quit_num == 2)
            {
                Application.Quit();
                quit_num = 0;
            }
        }

    }

    /// <summary>
    /// 设置看广告解封时间
    /// </summary>
    public void SetADUnLockTime(int i)
    {

        // i selects the deadline: 12, 13 or 14 for the one, two and three day keys. Any other i
        // leaves tempTime at 0 and hides the hint. A save from before these keys has none, which
        // reads as a deadline long past and hides the hint too.
        long currentTime = GameSetting.getCurrentTime();
        int tempTime = 0;
        long targetTime = 0;
        if (i==12)
        {
            targetTime = long.Parse(PlayerPrefs.GetString("GRTime", "0"));

            // Division by 3600 truncates to whole hours. 5400 units left gives 1 and shows the
            // hint; 3000 left gives 0 and hides it even though the deadline has not passed.
            tempTime = (int)((targetTime - currentTime) / 3600);
        }
        else if (i == 13)
        {
            targetTime = long.Parse(PlayerPrefs.GetString("GWTime", "0"));

            tempTime = (int)((targetTime - currentTime) / 3600);
        }
        else if (i == 14)
        {
            targetTime = long.Parse(PlayerPrefs.GetString("GJTime", "0"));

            tempTime = (int)((targetTime - currentTime) / 3600);
        }

        if (tempTime > 0)
        {
            mAdUnLockTimeText.transform.parent.gameObject.SetActive(true);
            // The hint text uses the full remaining difference, not the truncated hour count.
            mAdUnLockTimeText.text = "还差<color=yellow>" + GameSetting.GetGameTimeTool(targetTime - currentTime) + "</color>可免费解封";
        }
        else
        {
            mAdUnLockTimeText.transform.parent.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// 开始初始化角色页面这块逻辑，也是调用代码的开关 判断是否随机角色 播放角色跳出动画 改变角色的背景
    /// </summary>
    /// <returns></returns>
    public IEnumerator InitPlayerSelect()
    {

        // The role flags are checked 0.1 s after the call in turn. If more than one is true, the
        // last checked, xueji, decides what stays visible.
        yield return new WaitForSeconds(0.1f);
        if (GameSetting.bairenistrue == true)
        {
            setPlayerjianjie(playertitleshuzu[0].text, playerjianjie[0].text, playertianfu[0].text);
            bairenmemu.SetActive(true);
            bairenfuwen.SetActive(true);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            GameSetting.OnCheakSkin(0, RoleDict.bairen);
        }
        Debug.Log(GameSetting.daokuangistrue + "   GameSetting.daokuangistrue");
        if (GameSetting.daokuangistrue == true)
        {
            setPlayerjianjie(playertitleshuzu[1].text, playerjianjie[1].text, playertianfu[1].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(true);
            daokuangfuwen.SetActive(true);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            GameSetting.OnCheakSkin(1, RoleDict.daokuang);
        }
        if (GameSetting.xuejiistrue == true)
        {
            setPlayerjianjie(playertitleshuzu[2].text, playerjianjie[2].text, playertianfu[2].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(true);
            xuejifuwen.SetActive(true);
            GameSetting.OnCheakSkin(2, RoleDict.xueji);
        }
    }

    /// <summary>
    /// 关卡模式打开
    /// </summary>
   public void _OnlevelButtondown()
    {
        // Entering the level mode hides the main-page currency, the unlock hint and the
        // non-recoverable purchase entry.
        ipa_notRecover.SetActive(false);
        mMainHunHuoText.transform.parent.gameObject.SetActive(false);
        mAdUnLockTimeText.transform.parent.gameObject.SetActive(false);
        au_anniu.Play();
        playerchoose.SetActive(true);
        playerMemu.SetActive(true);
        playerbuttonimage.color = selectColor;
        gamememu.SetBool("playback", true);
        logo1.SetActive(false);
        hunjing.SetActive(false);
        //新年活动隐藏
        mNewYearButton.SetActive(false);

        // Lock icons follow jiesuo_num: 0 locks both later roles, 1 locks only xueji, 2 and -1
        // unlock both. Any other value leaves the icons as they were.
        if (GameSetting.jiesuo_num == 0)
        {
            daokuangsuo.SetActive(true);
            xuejisuo.SetActive(true);
        }
        else if (GameSetting.jiesuo_num == 1)
        {
            daokuangsuo.SetActive(false);
            xuejisuo.SetActive(true);
        }
        else if (GameSetting.jiesuo_num == 2 || GameSetting.jiesuo_num == -1)
        {
            daokuangsuo.SetActive(false);
            xuejisuo.SetActive(false);
        }

        // Each role block sets the intro text, the role and rune panels, the plate effects and the
        // selection animations. It then rebinds the skin arrows to that role's handlers;
        // RemoveAllListeners comes first so repeated openings do not stack listeners.
        if (GameSetting.bairenistrue == true)
        {
            setPlayerjianjie(playertitleshuzu[0].text, playerjianjie[0].text, playertianfu[0].text);
            bairenmemu.SetActive(true);
            bairenfuwen.SetActive(true);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            paizitexiao[0].SetActive(true);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(false);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(true);

            player1choseAnim.SetBool("bairenbtn", true);
            player2choseAnim.SetBool("daokuangbtn", false);
            player3choseAnim.SetBool("xuejibtn", false);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnBaiRenChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnBaiRenChangeLastSkin);

            GameSetting.OnCheakSkin(0, RoleDict.bairen);
            OnBaiRenButtonDown();
        }
        if (GameSetting.daokuangistrue == true)
        {
            // With daokuang selected but not yet unlocked (jiesuo_num 0), its unlock panel is
            // shown instead of xueji's.
            if (GameSetting.jiesuo_num == 0)
            {
                daokuangjiesuo.SetActive(true);
                xuejijiesuo.SetActive(false);
            }
            setPlayerjianjie(playertitleshuzu[1].text, playerjianjie[1].text, playertianfu[1].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(true);
            daokuangfuwen.SetActive(true);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(true);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(false);
            paizitexiao[5].SetActive(true);

            player1choseAnim.SetBool("bairenbtn", false);
            player2choseAnim.SetBool("daokuangbtn", true);
            player3choseAnim.SetBool("xuejibtn", false);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnDaoKuangChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnDaoKuangChangeLastSkin);

            GameSetting.OnCheakSkin(1, RoleDict.daokuang);
            OnDaoKuangButtonDown();

        }
        if (GameSetting.xuejiistrue == true)
        {
            // xueji's unlock panel shows while jiesuo_num is 0 or 1, since xueji unlocks only at
            // 2.
            if (GameSetting.jiesuo_num == 0 || GameSetting.jiesuo_num == 1)
            {
                xuejijiesuo.SetActive(true);
                daokuangjiesuo.SetActive(false);
            }
            setPlayerjianjie(playertitleshuzu[2].text, playerjianjie[2].text, playertianfu[2].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(true);
            xuejifuwen.SetActive(true);
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(true);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(false);

            player1choseAnim.SetBool("bairenbtn", false);
            player2choseAnim.SetBool("daokuangbtn", false);
            player3choseAnim.SetBool("xuejibtn", true);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnXueJiChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnXueJiChangeLastSkin);

            GameSetting.OnCheakSkin(2, RoleDict.xueji);
            OnXueJiButtonDown();
        }
        playermemuanimator.Play("playerMemuAnim", 0, -1);
    }
    /// <summary>
    /// 返回主页面
    /// </summary>
    public void _OnBackButtondown()
    {
        au_anniu.Play();
        // The daily award button is re-evaluated on every return, so a deadline that passed while
        // the player was in a submenu shows up here.
        InitMyDayAward();
        ipa_notRecover.SetActive(true);
        playerchoose.SetActive(false);
        playerMemu.SetActive(false);
        fuwenMemu.SetActive(false);
        makeFuwenMemu.SetActive(false);
        WeaponMenu.SetActive(false);
        mMainHunHuoText.transform.parent.gameObject.SetActive(true);
        fuwenbuttonimage.color = unselectColor;
        makefuwenbuttonimage.color = unselectColor;
        weaponButtonImage.color = unselectColor;
        hunjing.SetActive(true);
        if (GameSetting.isNewYear)
        {
            mNewYearButton.SetActive(true);
        }

        gamememu.SetBool("playback", false);
        logo1.SetActive(true);
        shopMemu.SetActive(false);
        fuwentiao.SetActive(false);
        // Rune destroy and rune gain totals are pushed to task checks 17 and 2 before the
        // achievement counters are copied to the labels.
        GameSetting.CheakCurrentIntTaskValue2(17, GameSetting.currentFWdestorynum);//符文销毁数量
        GameSetting.CheakCurrentIntTaskValue2(2, GameSetting.currentFWnum);//符文获得数量


        textcompletetask.text = taskManager._instacnce.numtotalcompletetask.ToString();
        textcompleteshowtasknum.text = taskManager._instacnce.numtotalcompletetask.ToString();//成就页面成就数量

        honortext.text = taskManager._instacnce.numhonor.ToString();
        honortexthome.text = taskManager._instacnce.numhonor.ToString();//成就页面荣誉值

        // Play time is saved on each return to the main page as well as when the achievement panel
        // opens or closes.
        PlayerPrefs.SetFloat("gametime", GameSetting.gametime);
        // An else-if chain, so bairen wins if several flags are set, unlike InitPlayerSelect where
        // the last flag wins. The camera background takes the matching backgroundcolor entry.
        if (GameSetting.bairenistrue == true)
        {
            _instance.bairenmemu.SetActive(true);
            _instance.daokuangmemu.SetActive(false);
            _instance.xuejimemu.SetActive(false);
            _instance.GetComponent<Camera>().backgroundColor = _instance.backgroundcolor[0];
            _instance.bairenfuwen.SetActive(true);
            _instance.daokuangfuwen.SetActive(false);
            _instance.xuejifuwen.SetActive(false);
            GameSetting.OnCheakSkin(0, RoleDict.bairen);
        }
        else if (GameSetting.daokuangistrue == true)
        {
            _instance.bairenmemu.SetActive(false);
            _instance.daokuangmemu.SetActive(true);
            _instance.xuejimemu.SetActive(false);
            _instance.GetComponent<Camera>().backgroundColor = _instance.backgroundcolor[1];
            _instance.bairenfuwen.SetActive(false);
            _instance.daokuangfuwen.SetActive(true);
            _instance.xuejifuwen.SetActive(false);
            GameSetting.OnCheakSkin(1, RoleDict.daokuang);
        }
        else if (GameSetting.xuejiistrue == true)
        {
            _instance.bairenmemu.SetActive(false);
            _instance.daokuangmemu.SetActive(false);
            _instance.xuejimemu.SetActive(true);
            _instance.GetComponent<Camera>().backgroundColor = _instance.backgroundcolor[2];
            _instance.bairenfuwen.SetActive(false);
            _instance.daokuangfuwen.SetActive(false);
            _instance.xuejifuwen.SetActive(true);
            GameSetting.OnCheakSkin(2, RoleDict.xueji);
        }
        _instance.weijisuodangmemu.SetActive(false);
        //重置个挡板
        RecoverBtn();
    }
    /// <summary>
    /// 开始游戏场景切换
    /// </summary>
    public void _OnStartButtondown()
    {
        // loadScene(3) waits 0.95 s and then loads build index 3 at once. In that window the
        // transition animation plays and ModeDangban blocks further input.
        StartCoroutine(loadScene(3));
        ModeDangban.SetActive(true);
        StartCoroutine(GameSetting.UserStatus("开始游戏"));
        au_anniu.Play();
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0); ;
        // Difficulty values are applied from the saved prefs and toggles before the scene loads.
        // Callers such as OnXueLianButtonDown can still overwrite them within the 0.95 s delay.
        SelectTogole(true);
        ischangjinqiehuan = true;
        // Frees unused assets and runs a garbage collection while the transition covers the
        // screen.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// 打开角色界面
    /// </summary>
    public void OnPlayerButtondown()
    {
        ipa_notRecover.SetActive(false);
        StartCoroutine(GameSetting.UserStatus("打开角色面板"));
        au_anniu.Play();
        playerbuttonimage.color = selectColor;
        fuwenbuttonimage.color = unselectColor;
        makefuwenbuttonimage.color = unselectColor;
        weaponButtonImage.color = unselectColor;
        // Stops the skin-upgrade particle when the role page opens.
        huanHua_texiao.Stop();
        #region 没有动画，界面切换
        playerMemu.SetActive(true);
        fuwenMemu.SetActive(false);
        makeFuwenMemu.SetActive(false);
        WeaponMenu.SetActive(false);
        playermemuanimator.Play("playerMemuAnim", 0, -1);
        fuwentiao.SetActive(false);
        mChoosePlayerTeXiao();
        // _OnlevelButtondown rebuilds the role page for the selected role and calls that role's
        // handler. The checks below call it once more.
        _OnlevelButtondown();
        if (GameSetting.bairenistrue == true)
        {

            OnBaiRenButtonDown();
        }
        if (GameSetting.daokuangistrue == true)
        {

            OnDaoKuangButtonDown();
        }
        if (GameSetting.xuejiistrue == true)
        {

            OnXueJiButtonDown();
        }
        #endregion
    }
    /// <summary>
    /// 打开符文界面
    /// </summary>
    public void OnfuwenButtondown()
    {
        // Clears the rune description labels so no text from a rune picked earlier shows.
        _instance.fuwentext.text = "";
        _instance.fuwentext2.text = "";
        au_anniu.Play();
        playerbuttonimage.color = unselectColor;
        fuwenbuttonimage.color = selectColor;
        makefuwenbuttonimage.color = unselectColor;
        weaponButtonImage.color = unselectColor;
        #region

        playerMemu.SetActive(false);
        fuwenMemu.SetActive(true);
        makeFuwenMemu.SetActive(false);
        fuwentiao.SetActive(true);
        WeaponMenu.SetActive(false);
        mChoosePlayerTeXiao();
        if (GameSetting.bairenistrue == true)
        {
            
            setPlayerjianjie(playertitleshuzu[0].text, playerjianjie[0].text, playertianfu[0].text);
            bairenmemu.SetActive(true);
            bairenfuwen.SetActive(true);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);

            paizitexiao[0].SetActive(true);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(false);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(true);

            player1choseAnim.SetBool("bairenbtn", true);
            player2choseAnim.SetBool("daokuangbtn", false);
            player3choseAnim.SetBool("xuejibtn", false);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnBaiRenChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnBaiRenChangeLastSkin);
            GameSetting.OnCheakSkin(0, RoleDict.bairen);
        }
        if (GameSetting.daokuangistrue == true)
        {
            if (GameSetting.jiesuo_num == 0)
            {
                daokuangjiesuo.SetActive(true);
                xuejijiesuo.SetActive(false);
            }
            setPlayerjianjie(playertitleshuzu[1].text, playerjianjie[1].text, playertianfu[1].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(true);
            daokuangfuwen.SetActive(true);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);

            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(true);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(false);
            paizitexiao[5].SetActive(true);

            player1choseAnim.SetBool("bairenbtn", false);
            player2choseAnim.SetBool("daokuangbtn", true);
            player3choseAnim.SetBool("xuejibtn", false);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnDaoKuangChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnDaoKuangChangeLastSkin);

            GameSetting.OnCheakSkin(1, RoleDict.daokuang);
        }
        if (GameSetting.xuejiistrue == true)
        {
            if(GameSetting.jiesuo_num == 0 || GameSetting.jiesuo_num == 1)
            {
                xuejijiesuo.SetActive(true);
                daokuangjiesuo.SetActive(false);
            }
            setPlayerjianjie(playertitleshuzu[2].text, playerjianjie[2].text, playertianfu[2].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(true);
            xuejifuwen.SetActive(true);

            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(true);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(false);

            player1choseAnim.SetBool("bairenbtn", false);
            player2choseAnim.SetBool("daokuangbtn", false);
            player3choseAnim.SetBool("xuejibtn", true);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnXueJiChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnXueJiChangeLastSkin);

            GameSetting.OnCheakSkin(2, RoleDict.xueji);
        }
        #endregion
    }
    /// <summary>
    /// 打开符文合成界面
    /// </summary>
    public void OnMakefuwenButtondown()
    {
        StartCoroutine(GameSetting.UserStatus("打开制作符文面板"));
        // The currency count is copied into the rune-making label, the purchase label and the user
        // record, so all three agree before any spending on this page.
        myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum.ToString();
        _instance.iaphunhuonum.text = GameSetting.hunhuonum.ToString();
        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
        au_anniu.Play();
        playerbuttonimage.color = unselectColor;
        fuwenbuttonimage.color = unselectColor;
        makefuwenbuttonimage.color = selectColor;
        weaponButtonImage.color = unselectColor;

        // All six plate effects are hidden on the rune-making page.
        paizitexiao[0].SetActive(false);
        paizitexiao[1].SetActive(false);
        paizitexiao[2].SetActive(false);
        paizitexiao[3].SetActive(false);
        paizitexiao[4].SetActive(false);
        paizitexiao[5].SetActive(false);
        #region 没有动画
        playerMemu.SetActive(false);
        fuwenMemu.SetActive(true);
        makeFuwenMemu.SetActive(true);
        WeaponMenu.SetActive(false);
        fuwentiao.SetActive(true);
        // fuwenMemu is switched on above and then off here, so it ends inactive while the
        // rune-making panel shows.
        fuwenMemu.SetActive(false);
        // With any runes listed, the newest one (last in showfuwen) is selected and its
        // description and color are shown.
        if (myfuwen._instance.showfuwen.Count > 0)
        {

            myfuwen._instance.showfuwen[myfuwen._instance.showfuwen.Count - 1].GetComponent<Button>().Select();
            fuwentext.text = myfuwen._instance.showfuwen[myfuwen._instance.showfuwen.Count - 1].GetComponent<fuwenbtn>().des;
            fuwentext.color = myfuwen._instance.ShowFuWenColor(myfuwen._instance.showfuwen[myfuwen._instance.showfuwen.Count - 1].GetComponent<fuwenbtn>().colorstr);
        }

        #endregion
    }

    /// <summary>
    /// 打开兵器
    /// </summary>
    public void OnWeaponButtondown()
    {
        #region 没有动画
        au_anniu.Play();
        playerbuttonimage.color = unselectColor;
        fuwenbuttonimage.color = unselectColor;
        makefuwenbuttonimage.color = unselectColor;
        weaponButtonImage.color = selectColor;
        playerMemu.SetActive(false);
        fuwenMemu.SetActive(false);
        makeFuwenMemu.SetActive(false);
        fuwentiao.SetActive(false);
        WeaponMenu.SetActive(true);
        mChoosePlayerTeXiao();
        #endregion
    }

    

    /// <summary>
    /// 获取游戏数据 界面加载时调出初始化数据
    /// </summary>
    public void loadgame()
    {
        nowscore.text = PlayerPrefs.GetInt("nowscore").ToString();
        maxscore.text = ((int)GameSetting.maxscore).ToString();
        textcompletetask.text = taskManager._instacnce.numtotalcompletetask.ToString();
        textcompleteshowtasknum.text = taskManager._instacnce.numtotalcompletetask.ToString();//成就页面成就数量

        honortext.text = taskManager._instacnce.numhonor.ToString();
        honortexthome.text = taskManager._instacnce.numhonor.ToString();//成就页面荣誉值

        // Each setting toggle is on when its pref is nonzero; a missing key reads as 0 and leaves
        // the toggle off.
        if (PlayerPrefs.GetInt("handness") == 0)
        {
            fanzhuanT.isOn = false;
        }
        else
        {
            fanzhuanT.isOn = true;
        }


        if (PlayerPrefs.GetInt("musicistrue") == 0)
        {
            BgmmusicT.isOn = false;
        }
        else
        {
            BgmmusicT.isOn = true;
        }
        if (PlayerPrefs.GetInt("soundeffect") == 0)
        {
            soundeffectT.isOn = false;
        }
        else
        {
            soundeffectT.isOn = true;
        }
        if (PlayerPrefs.GetInt("ClosedScreenEffect") == 0)
        {
            ScreenEffectT.isOn = false;
        }
        else
        {
            ScreenEffectT.isOn = true;
        }
        // Quality defaults to dropdown index 1 when never saved.
        SetQualityDrop(PlayerPrefs.GetInt("quality", 1));
        // The switches run after the toggles are set, so static flags, prefs, audio and the effect
        // text match the restored toggles.
        BGMMusicSwitch();
        SoundEffectSwitch();
        Handedness();

        ClosedScreenSwitch();
    }
    IEnumerator loadScene()
    {
        // Loads the next build index in the background but holds activation. isqiehuanchangjin
        // releases it once the transition reaches 80%.
        async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1); //先隐藏游戏画面
        async.allowSceneActivation = false;

        yield return async;
    }
    IEnumerator loadScene(int Scence)
    {
        // Fixed 0.95 s delay and then a synchronous load. This path does not set async, so
        // isqiehuanchangjin has nothing to release for it.
        yield return new WaitForSeconds(0.95f);
        SceneManager.LoadScene(Scence);
    }
    IEnumerator loadBossScene(int scence)
    {
        // Same held async load as the parameterless version, for an explicit scene index.
        async = SceneManager.LoadSceneAsync(scence); //先隐藏游戏画面
        async.allowSceneActivation = false;

        yield return async;
    }
    /// <summary>
    /// 打开神秘商店
    /// </summary>
    public void OpenShop()
    {
        StartCoroutine(GameSetting.UserStatus("打开商店面板"));
        au_anniu.Play();
        // Opening the shop hides whichever page it sits over: the weapon summoning page if that is
        // open, otherwise the role page.
        if (!MyWeaponGM._instance.isZhaoYuMenu)
        {
            playerchoose.SetActive(false);
        }
        else
        {
            MyWeaponGM._instance.weaponuiManager.ZhaoYuPage.SetActive(false);
        }
        shopMemu.SetActive(true);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
        // Set even when the summoning page was the one hidden. CloseShop then shows playerchoose
        // again and also restores the summoning page if it is still marked open.
        isPlayerMenu = true;
    }
    /// <summary>
    /// 关卡模式 直接打开神秘商店
    /// </summary>
    public void OnlyOpenShop()
    {

        StartCoroutine(GameSetting.UserStatus("打开商店面板"));
        au_anniu.Play();
        // Same hiding as OpenShop, but isPlayerMenu is not set, so CloseShop will not show
        // playerchoose again after this entry.
        if (!MyWeaponGM._instance.isZhaoYuMenu)
        {
            playerchoose.SetActive(false);
        }
        else
        {
            MyWeaponGM._instance.weaponuiManager.ZhaoYuPage.SetActive(false);
        }
        shopMemu.SetActive(true);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
    }
    /// <summary>
    /// 嵌入第二个页面 直接关闭神秘商店
    /// </summary>
    public void OnlyClosShop()
    {
        au_anniu.Play();
        // Hides only the shop and restores nothing under it.
        shopMemu.SetActive(false);
    }
    /// <summary>
    /// 关闭神秘商店
    /// </summary>
    public void CloseShop()
    {
        au_anniu.Play();
        shopMemu.SetActive(false);
        // Restores the role page only if OpenShop hid it, then clears the mark so the next close
        // does not restore it again.
        if (isPlayerMenu)
        {
            playerchoose.SetActive(true);
            isPlayerMenu = false;
        }

        if (MyWeaponGM._instance.isZhaoYuMenu)
        {
            MyWeaponGM._instance.weaponuiManager.ZhaoYuPage.SetActive(true);
        }
    }
    /// <summary>
    /// 重置所有数据按钮 测试用
    /// </summary>
    public void ResetAllData()
    {
        // Resets only the "fristopengame" pref; all other saved data stays.
        PlayerPrefs.SetInt("fristopengame", 0);
    }
    /// <summary>
    /// 关闭设置菜单
    /// </summary>
    public void CloseSettingMemu()
    {
        au_anniu.Play();
        // Closing plays the open clip backward from its end at speed -1. The menu object is not
        // deactivated here.
        SettingMemu.GetComponent<Animator>().SetFloat("speed", -1);
        SettingMemu.GetComponent<Animator>().Play("settingmemu", 0, 1);
        hunjing.SetActive(true);
        if (GameSetting.isNewYear)
        {
            mNewYearButton.SetActive(true);
        }
        RecoverBtn();
    }
    /// <summary>
    /// 开始设置菜单
    /// </summary>
    public void OpenSettingMemu()
    {
        au_anniu.Play();
        SettingMemu.SetActive(true);
        // Opening plays the same clip forward from the start.
        SettingMemu.GetComponent<Animator>().SetFloat("speed", 1);
        SettingMemu.GetComponent<Animator>().Play("settingmemu", 0, 0);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
    }
    /// <summary>
    /// 关于菜单关闭
    /// </summary>
    public void CloseAboutMemu()
    {
        au_anniu.Play();
        // Same reverse-playback close as the settings menu.
        AboutMemu.GetComponent<Animator>().SetFloat("speed", -1);
        AboutMemu.GetComponent<Animator>().Play("settingmemu", 0, 1);
        hunjing.SetActive(true);
        if (GameSetting.isNewYear)
        {
            mNewYearButton.SetActive(true);
        }
        RecoverBtn();
    }
    /// <summary>
    /// 关于菜单开始
    /// </summary>
    public void OpenAboutMemu()
    {
        StartCoroutine(GameSetting.UserStatus("打开关于我们面板"));
        au_anniu.Play();
        AboutMemu.SetActive(true);
        // Same forward-playback open as the settings menu.
        AboutMemu.GetComponent<Animator>().SetFloat("speed", 1);
        AboutMemu.GetComponent<Animator>().Play("settingmemu", 0, 0);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);

    }
    /// <summary>
    /// 关闭奖励界面
    /// </summary>
    public void CloseRewardMemu()
    {
        au_anniu.Play();
        RewardMemu.SetActive(false);
        RecoverBtn();
    }
    /// <summary>
    /// 关闭符文失败界面
    /// </summary>
    public void CloseFuWenDefeatMemu()
    {
        // Clears the rune-failure flag held by myfuwen before hiding the failure menu.
        myfuwen._instance.isfuwendefeat = false;
        fuwenDefeatMemu.SetActive(false);
        au_anniu.Play();

    }



    /// <summary>
    /// 打开成就页面
    /// </summary>
    public void OpenAchievementMemu()
    {
        ipa_notRecover.SetActive(false);
        StartCoroutine(GameSetting.UserStatus("打开成就面板"));
        achievementmemu.transform.gameObject.SetActive(true);
        au_anniu.Play();
        // The animator bool also gates the play-time refresh in Update.
        achievementmemu.SetBool("achievementmemu", true);
        PlayerPrefs.SetFloat("gametime", GameSetting.gametime);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
    }
    /// <summary>
    /// 关闭成就页面
    /// </summary>
    public void CloseAchievementMemu()
    {
        ipa_notRecover.SetActive(true);
        au_anniu.Play();
        achievementmemu.SetBool("achievementmemu", false);
        achievementmemu.transform.gameObject.SetActive(false);
        PlayerPrefs.SetFloat("gametime", GameSetting.gametime);
        hunjing.SetActive(true);
        if (GameSetting.isNewYear)
        {
            mNewYearButton.SetActive(true);
        }
        RecoverBtn();
    }



    /// <summary>
    /// 打开游戏选择模式界面
    /// </summary>
    public void OpenPlayModleMenu()
    {
        //判断玩家是否解锁boss难度和历练模式
        mBossUpdateBtn.SetActive(false);
        // The refresh-by-ad button starts shown and the free-refresh button hidden; the boss block
        // further down decides the final state.
        mAdUpadateBossBtn.SetActive(true);
        
        // After the first game, or while any guided flag is set, the start button moves from the
        // guide holder to its final place and the guide menu hides.
        if(PlayerPrefs.GetInt("fristGame") == 1 || isQiangZhi || isQiangZhiSR || isQiangZhiXR || isQiangZhiZR)
        {
            mStartBtn.transform.SetParent(mLastStartPoint.transform);
            mQzYingDaoGameMenu.SetActive(false);
        }
        // Unlocks come from the displayed level number. For example, "3" passes the first two
        // checks and marks both the xiaren and zhongren difficulties as shown and succeeded; "7"
        // marks all three.
        if(int.Parse(hunjingleveltext.text) >= 2)
        {
            PlayerPrefs.SetInt("XiaRenShow", 1);
            PlayerPrefs.SetInt("SuccessJiaoCheng", 1);
        }
        if (int.Parse(hunjingleveltext.text) >= 3)
        {
            PlayerPrefs.SetInt("ZhongRenShow", 1);
            PlayerPrefs.SetInt("SuccessXiaRen", 1);
        }
        if (int.Parse(hunjingleveltext.text) >= 7)
        {
            PlayerPrefs.SetInt("ShangRenShow", 1);
            PlayerPrefs.SetInt("SuccessZhongRen", 1);
        }

        // A difficulty not yet shown but whose prerequisite is done is marked shown and announced
        // with the reveal animation. Its toggle stays hidden on this opening and appears on the
        // next.
        if(PlayerPrefs.GetInt("XiaRenShow") == 0)
        {
            nanDuTogoole[0].gameObject.SetActive(false);
            if(PlayerPrefs.GetInt("SuccessJiaoCheng") == 1)
            {
                PlayerPrefs.SetInt("XiaRenShow", 1);
                // When several difficulties reveal in one call, each overwrites the animation text
                // and tag, so the last one is announced.
                DiffcultyAnim.GetComponentInChildren<Text>().text = mNanDuText[0].text;
                DiffcultyAnim.SetActive(true);
                DiffcultyAnim.GetComponent<UiDifficulty>().nanDuTag = 0;
                au_GetBinQi.Play();
            }
     
        }
        else
        {
            nanDuTogoole[0].gameObject.SetActive(true);
            // The timed-mode toggle appears together with the first difficulty toggle.
            nanDuTogoole[4].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("ZhongRenShow") == 0)
        {
            nanDuTogoole[1].gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("SuccessXiaRen") == 1)
            {
                PlayerPrefs.SetInt("ZhongRenShow", 1);
                DiffcultyAnim.GetComponentInChildren<Text>().text = mNanDuText[1].text;
                DiffcultyAnim.SetActive(true);
                DiffcultyAnim.GetComponent<UiDifficulty>().nanDuTag = 1;
                au_GetBinQi.Play();
            }

        }
        else
        {
            nanDuTogoole[1].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("ShangRenShow") == 0)
        {
            nanDuTogoole[2].gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("SuccessZhongRen") == 1)
            {
                PlayerPrefs.SetInt("ShangRenShow", 1);
                DiffcultyAnim.GetComponentInChildren<Text>().text = mNanDuText[2].text;
                DiffcultyAnim.SetActive(true);
                DiffcultyAnim.GetComponent<UiDifficulty>().nanDuTag = 2;
                au_GetBinQi.Play();
            }

        }
        else
        {
            nanDuTogoole[2].gameObject.SetActive(true);
        }
        // The training mode unlocks at displayed level 2 or after its ad unlock; boss mode unlocks
        // at level 3 or after its ad unlock.
        if (int.Parse(hunjingleveltext.text) >= 2||PlayerPrefs.GetInt("lilianUnLock")==1)
        {
            liLianDangban.SetActive(false);
        }
        if (int.Parse(hunjingleveltext.text) >= 3|| PlayerPrefs.GetInt("bossUnLock") == 1)
        {
            bossDangBan.SetActive(false);
            mAdUpadateBossBtn.SetActive(true);
        }
        bestlevel_text.text = PlayerPrefs.GetInt("bestlevel", 0) + level_fanti_text.text;
        BossModeChange();
        playModleMenu.SetActive(true);
        playModleMenu.GetComponent<UiMenu>().enabled = true;
        InitNanDuToggle();

        #region Boss模式
        //boss模式种类自动更换
        if (GameSetting.isBosstime <= GameSetting.getCurrentTime() && GameSetting.isBossShoulie == true)
        {
            GameSetting.bossModeIndex = GameSetting.bossModeIndex + 1;
            PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
            GameSetting.isBossShoulie = false;
            PlayerPrefs.SetInt("isBossShoulie", 0);
            if (GameSetting.bossModeIndex > 4)
            {
                GameSetting.bossModeIndex = 0;
                PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
                GameSetting.isBossShoulie = false;
                PlayerPrefs.SetInt("isBossShoulie", 0);
            }
            BossModeChange();
        }
        // Same rotation, driven by the started flag instead of the hunt flag.
        if (GameSetting.isBosstime <= GameSetting.getCurrentTime() && GameSetting.isBossStart == true)
        {
            GameSetting.bossModeIndex = GameSetting.bossModeIndex + 1;
            PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
            GameSetting.isBossStart = false;
            PlayerPrefs.SetInt("isBossStart", 0);
            if (GameSetting.bossModeIndex > 4)
            {
                GameSetting.bossModeIndex = 0;
                PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
                GameSetting.isBossStart = false;
                PlayerPrefs.SetInt("isBossStart", 0);
            }
            BossModeChange();
        }

        // While the hunt flag is set, the free-refresh button shows with the remaining time and
        // its caption; a started boss shows only the time. With neither flag set the time text is
        // cleared.
        if (GameSetting.isBossShoulie == true)
        {
            mBossUpdateBtn.SetActive(true);
            boss_Time_Text.text = GameSetting.GetGameTimeTool(GameSetting.isBosstime - GameSetting.getCurrentTime()) + mFyFreeBoss.text;
        }
        else if (GameSetting.isBossStart == true)
        {
            mBossUpdateBtn.SetActive(false);
            boss_Time_Text.text = GameSetting.GetGameTimeTool(GameSetting.isBosstime - GameSetting.getCurrentTime()) + mFyUpdateBoss.text;
        }
        else
        {
            mBossUpdateBtn.SetActive(false);
            boss_Time_Text.text = "";
            BossModeChange();
        }


        #endregion

        uiMenu.SetActive(false);
        // The mode help appears while tutorial difficulty is still active and the first real
        // difficulty has already been shown.
        if(GameSetting.isJiaoCheng && PlayerPrefs.GetInt("XiaRenShow") == 1)
        {
            helpForMode.SetActive(true);
        }
    }
    /// <summary>
    /// 关闭游戏选择模式界面
    /// </summary>
    public void ClosePlayModleMenu()
    {
        // Only the UiMenu component is disabled; the menu object itself stays active.
        playModleMenu.GetComponent<UiMenu>().enabled = false;
        uiMenu.SetActive(true);
        
        au_anniu.Play();
        RecoverBtn();
    }
    /// <summary>
    /// 游戏页面Boss模式初始化
    /// </summary>
    public void BossModeChange()
    {
        // Exactly one boss image is active, the one at bossModeIndex, and the name is set for
        // indices 0 to 4. An index outside the array hides every image and leaves the name
        // unchanged.
        for (int i = 0; i < boss_Tu.Length; i++)
        {
            if (i == GameSetting.bossModeIndex)
            {
                boss_Tu[i].SetActive(true);
                if (i == 0)
                {
                    boss_Name_Text.text = "执念";
                }
                else if (i == 1)
                {
                    boss_Name_Text.text = "妄念";
                }
                else if (i == 2)
                {
                    boss_Name_Text.text = "贪念";
                }
                else if(i == 3)
                {
                    boss_Name_Text.text = "恨念";
                }
                else if(i == 4)
                {
                    boss_Name_Text.text = "嗔念";
                }
            }
            else
            {
                boss_Tu[i].SetActive(false);
            }
        }
    }

  

    /// <summary>
    /// 显示外部排行榜
    /// </summary>
    void ShowLeaderboardUI()
    {
        SDKManager.ShowLeaderboardUI();
    }
    /// <summary>
    /// 临死妖术效果开关
    /// </summary>

    public void ClosedScreenSwitch()
    {
        // A checked toggle means the effect is closed: the pref is 1, closeEffect is true and the
        // label shows the no-bonus text.
        if (ScreenEffectT.isOn)
        {
            PlayerPrefs.SetInt("ClosedScreenEffect", 1);
            jiaChengText.text = wujiachengFanYi.text;
            GameSetting.closeEffect = true;
        }
        else
        {
            PlayerPrefs.SetInt("ClosedScreenEffect", 0);
            jiaChengText.text = jiachengFanYi.text;
            GameSetting.closeEffect = false;
        }
    }
    /// <summary>
    /// BGM音效开关
    /// </summary>
    public void BGMMusicSwitch()
    {
        // Inverted switch: the toggle on stops the BGM AudioSource on this object, stores 1 and
        // sets musicistrue to false.
        if (BgmmusicT.isOn)
        {
            musicistrue = false;
            PlayerPrefs.SetInt("musicistrue", 1);
            transform.GetComponent<AudioSource>().Stop();
        }
        else
        {
            musicistrue = true;
            PlayerPrefs.SetInt("musicistrue", 0);
            transform.GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// 音效开关
    /// </summary>
    public void SoundEffectSwitch()
    {
        // Same inversion for effects: the toggle on deactivates the mySound object, stores 1 and
        // sets soundeffect to false.
        if (soundeffectT.isOn)
        {

            soundeffect = false;
            PlayerPrefs.SetInt("soundeffect", 1);
            mySound.SetActive(false);
        }
        else
        {
            soundeffect = true;
            PlayerPrefs.SetInt("soundeffect", 0);
            mySound.SetActive(true);
        }
    }
    /// <summary>
    /// 左右手操作切换
    /// </summary>
    public void Handedness()
    {
        

        // The flipped toggle sets both handedness statics to 1; off sets them to 0. The value is
        // saved under "handness", which loadgame reads back.
        if (fanzhuanT.isOn)
        {
            myhandedness = 1;
            buttonChange = 1;
            PlayerPrefs.SetInt("handness", myhandedness);
        }
        else
        {
            myhandedness = 0;
            buttonChange = 0;
            PlayerPrefs.SetInt("handness", myhandedness);
        }
    }
    /// <summary>
    /// 设置角色介绍
    /// </summary>
    /// <param name="playertitle"></param>
    /// <param name="playerdes"></param>
    /// <param name="tianfuname"></param>
    public void setPlayerjianjie(string playertitle,string playerdes,string tianfuname)
    {
        this.playertitle.text = playertitle;
        this.playerdes.text = playerdes;
        this.tianfuname.text = tianfuname;

    }
    /// <summary>
    /// 判断是否切换场景
    /// </summary>
    public void isqiehuanchangjin()
    {
        // Activation is released only after the transition clip is past 80% of its normalized time
        // and the current state is "qiehuanchangjin", and only for a pending async load.
        if (qiehuanchangjin.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8)
        {
            if (qiehuanchangjin.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("qiehuanchangjin") == true && async != null)
            {
                async.allowSceneActivation = true;
            }
        }
    }
    /// <summary>
    /// 游戏质量变化
    /// </summary>
    public void ChangeQuality()
    {
        // Dropdown entries 0, 1 and 2 map to quality levels 0, 1 and 3. The saved value is the
        // dropdown index, not the quality level.
        if (qualityDrop.value == 0)
        {
            QualitySettings.SetQualityLevel(0);
        }
        if (qualityDrop.value == 1)
        {
            QualitySettings.SetQualityLevel(1);
        }
        if (qualityDrop.value == 2)
        {
            QualitySettings.SetQualityLevel(3);
        }
        PlayerPrefs.SetInt("quality", qualityDrop.value);
    }
    public void SetQualityDrop(int value)
    {
        // Applies a saved dropdown index with the same 0, 1, 3 mapping; values outside 0 to 2
        // change no quality level.
        qualityDrop.value = value;
        if (value == 0)
        {
            QualitySettings.SetQualityLevel(0);
        }
        if (value == 1)
        {
            QualitySettings.SetQualityLevel(1);
        }
        if (value == 2)
        {
            QualitySettings.SetQualityLevel(3);
        }
    }

    #region 角色页面

    public void mChoosePlayerTeXiao()
    {
        // Plates 0 to 2 mark the selected role. Plates 3 to 5 are each hidden for exactly one
        // role: 3 for bairen, 4 for daokuang and 5 for xueji.
        if (GameSetting.bairenistrue == true)
        {
            paizitexiao[0].SetActive(true);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(false);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(true);
        }
        else if (GameSetting.daokuangistrue == true)
        {
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(true);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(false);
            paizitexiao[5].SetActive(true);
        }
        else if (GameSetting.xuejiistrue == true)
        {
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(true);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(false);
        }
    }
    /// <summary>
    /// 设置魂精最大值
    /// </summary>
    public void mSetHunJingMax(Slider myslider, int value)
    {
        // Checks run in ascending order and the last match wins. Each max equals the width of its
        // band: 5000 to 20000 gives 15000, and 800000 to 2000000 gives 1200000. cruuenthunjinnum
        // holds the band start. For example, 60000 ends on level "4", max 50000 and start 50000.
        if (value<5000)
        {
            myslider.maxValue = 5000;
            hunjingleveltext.text = "1";
            cruuenthunjinnum = 0;
        }
        if (value >=5000)
        {
            myslider.maxValue = 15000;
            hunjingleveltext.text = "2";
            ishunjing01 = true;
            cruuenthunjinnum = 5000;
        }
        if (value >= 20000)
        {
            myslider.maxValue = 30000;
            hunjingleveltext.text = "3";
            ishunjing02 = true;
            cruuenthunjinnum = 20000;
        }
        if (value >= 50000)
        {
            myslider.maxValue = 50000;
            hunjingleveltext.text = "4";
            ishunjing03 = true;
            cruuenthunjinnum = 50000;
        }
        if (value >= 100000)
        {
            myslider.maxValue = 100000;
            hunjingleveltext.text = "5";
            ishunjing04 = true;
            cruuenthunjinnum = 100000;
        }
        if (value >= 200000)
        {
            myslider.maxValue = 200000;
            hunjingleveltext.text = "6";
            ishunjing05 = true;
            cruuenthunjinnum = 200000;
        }
        if (value >= 400000)
        {
            myslider.maxValue = 400000;
            hunjingleveltext.text = "7";
            ishunjing06 = true;
            cruuenthunjinnum = 400000;
        }
        if (value >= 800000)
        {
            myslider.maxValue = 1200000;
            hunjingleveltext.text = "8";
            ishunjing07 = true;
            cruuenthunjinnum = 800000;
        }
        if (value >= 2000000)
        {
            myslider.maxValue = 2000000;
            hunjingleveltext.text = "9";
            ishunjing08 = true;
            cruuenthunjinnum = 2000000;
        }
        if (value >= 4000000)
        {
            myslider.maxValue = 4000000;
            hunjingleveltext.text = "10";
            ishunjing09 = true;
            cruuenthunjinnum = 4000000;
        }
    }
    public void mSetHunJingMax2(Slider myslider, int value)
    {
        // Same band table keyed by the saved zero-based level 0 to 9. Any other value leaves the
        // slider, text and start unchanged, and lastleijifenshu is not touched here.
        if (value == 0)
        {
            myslider.maxValue = 5000;
            hunjingleveltext.text = "1";
            cruuenthunjinnum = 0;
        }
        if (value == 1)
        {
            myslider.maxValue = 15000;
            hunjingleveltext.text = "2";
            ishunjing01 = true;
            cruuenthunjinnum = 5000;
        }
        if (value == 2)
        {
            myslider.maxValue = 30000;
            hunjingleveltext.text = "3";
            ishunjing02 = true;
            cruuenthunjinnum = 20000;
        }
        if (value == 3)
        {
            myslider.maxValue = 50000;
            hunjingleveltext.text = "4";
            ishunjing03 = true;
            cruuenthunjinnum = 50000;
        }
        if (value == 4)
        {
            myslider.maxValue = 100000;
            hunjingleveltext.text = "5";
            ishunjing04 = true;
            cruuenthunjinnum = 100000;
        }
        if (value == 5)
        {
            myslider.maxValue = 200000;
            hunjingleveltext.text = "6";
            ishunjing05 = true;
            cruuenthunjinnum = 200000;
        }
        if (value == 6)
        {
            myslider.maxValue = 400000;
            hunjingleveltext.text = "7";
            ishunjing06 = true;
            cruuenthunjinnum = 400000;
        }
        if (value == 7)
        {
            myslider.maxValue = 1200000;
            hunjingleveltext.text = "8";
            ishunjing07 = true;
            cruuenthunjinnum = 800000;
        }
        if (value == 8)
        {
            myslider.maxValue = 2000000;
            hunjingleveltext.text = "9";
            ishunjing08 = true;
            cruuenthunjinnum = 2000000;
        }
        if (value == 9)
        {
            myslider.maxValue = 4000000;
            hunjingleveltext.text = "10";
            ishunjing09 = true;
            cruuenthunjinnum = 4000000;
        }
    }
    /// <summary>
    /// This converts the total score into progress inside the current bar, again with ascending
    /// checks where the last match wins. For example, 25000 passes the 20000 check, giving 25000 -
    /// 20000 = 5000. A score of exactly 5000 matches neither of the first two checks, so the
    /// earlier value stays.
    /// </summary>
    public void inithunjingnum()
    {
        if ((int)loadscence.myuser.userleijiScore < 5000)
        {
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore;
        }
        if ((int)loadscence.myuser.userleijiScore > 5000)
        {
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 5000;
        }

        if ((int)loadscence.myuser.userleijiScore >= 20000)
        {
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 20000;
        }
        if ((int)loadscence.myuser.userleijiScore >= 50000)
        {
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 50000;
        }
        if ((int)loadscence.myuser.userleijiScore >= 100000)
        {

            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 100000;
        }
        if ((int)loadscence.myuser.userleijiScore >= 200000)
        {

            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 200000;
        }
        if ((int)loadscence.myuser.userleijiScore >= 400000)
        {

            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 400000;
        }
        if ((int)loadscence.myuser.userleijiScore >= 800000)
        {

            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 800000;
        }
        if ((int)loadscence.myuser.userleijiScore >= 2000000)
        {
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 2000000;
        }
        if ((int)loadscence.myuser.userleijiScore >= 4000000)
        {
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 4000000;
        }
    }
    /// <summary>
    /// 判断是否升级魂精
    /// </summary>
    public void cheakleijinum()
    {
        // One block per level; a block fires when the slider reaches the current band maximum. It
        // kills the running tween, sets the next maximum, zeroes the slider, tweens over 2 s
        // toward the score minus the next band start, and saves the level. Each fired block resets
        // the value to 0, so at most one level is gained per frame.
        if (hunjingSlider.value >= 5000 && hunjinglevel == 0)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 15000;
            hunjingSlider.value = 0;
            // Example with total 25000 from level 0: the first tween stops at 5000 because the
            // slider clamps at its max. The slider then tweens toward 20000 in a 15000 bar, clamps
            // at 15000 and fires the next block. That sets max 30000 and a target of 5000, ending
            // at displayed level "3".
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 5000, 2f);
           
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 5000;
            hunjinglevel = 1;
            hunjingleveltext.text = "2";
            ishunjing01 = true;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 15000 && hunjinglevel == 1)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 30000;
            hunjingSlider.value = 0;
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 20000, 2f);
            
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 20000;
            hunjingleveltext.text = "3";
            ishunjing02 = true;
            hunjinglevel = 2;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);


        }
        if (hunjingSlider.value >= 30000 && hunjinglevel == 2)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 50000;
            hunjingSlider.value = 0;
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 50000, 2f);
           
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 50000;
            hunjingleveltext.text = "4";
            ishunjing03 = true;
            hunjinglevel = 3;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 50000 && hunjinglevel == 3)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 100000;
            hunjingSlider.value = 0;
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 100000, 2f);
            
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 100000;
            hunjingleveltext.text = "5";
            ishunjing04 = true;
            hunjinglevel = 4;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 100000 && hunjinglevel == 4)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 200000;
            hunjingSlider.value = 0;
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 200000, 2f);
            
            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 200000;
            hunjingleveltext.text = "6";
            ishunjing05 = true;
            hunjinglevel = 5;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 200000 && hunjinglevel == 5)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 400000;
            hunjingSlider.value = 0;
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 400000, 2f);

            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 400000;
            hunjingleveltext.text = "7";
            ishunjing06 = true;
            hunjinglevel = 6;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 400000 && hunjinglevel == 6)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 1200000;
            hunjingSlider.value = 0;
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 800000, 2f);

            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 800000;
            hunjingleveltext.text = "8";
            ishunjing07 = true;
            hunjinglevel = 7;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 1200000 && hunjinglevel == 7)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 2000000;
            hunjingSlider.value = 0;
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 2000000, 2f);

            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 2000000;
            hunjingleveltext.text = "9";
            ishunjing08 = true;
            hunjinglevel = 8;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 2000000 && hunjinglevel == 8)
        {
            hunjingtw.Kill();
            hunjingSlider.maxValue = 4000000;
            hunjingSlider.value = 0;
            hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - 4000000, 2f);

            GameSetting.lastleijifenshu = (int)loadscence.myuser.userleijiScore - 4000000;
            hunjingleveltext.text = "10";
            ishunjing09 = true;
            hunjinglevel = 9;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
    }

    /// <summary>
    /// 延迟播放魂精进度条增长动画
    /// </summary>
    /// <returns></returns>
    IEnumerator addhunjingvalue()
    {
        // Waits one second, then tweens the slider over 2 s from its saved position to the score
        // minus the band start. For example, 25000 with start 20000 targets 5000. inithunjingnum
        // then stores the same in-band progress for the next visit.
        yield return new WaitForSeconds(1);
        hunjingtw = DOTween.To(() => hunjingSlider.value, x => hunjingSlider.value = x, (int)loadscence.myuser.userleijiScore - cruuenthunjinnum, 2f);
        inithunjingnum();
    }


    #endregion
    #region 排行榜
    /// <summary>
    /// 打开排行榜面板 断开后再重连
    /// </summary>
    public void OpenRank()
    {
        // When the reset component is present, its check runs first and opens the board through
        // the callback; otherwise the board opens at once.
        ClearNativeScore clearComp = GetComponent<ClearNativeScore>();
        if (clearComp != null)
        {
            clearComp.CheckReset(_OpenRank);
        }
        else
        {
            _OpenRank();
        }
    }

    void _OpenRank()
    {
        ipa_notRecover.SetActive(false);
        rankTitle_Text.text = jiXianRank.text;
        StartCoroutine(GameSetting.UserStatus("打开排行榜面板"));
        // iOS channels use the platform leaderboard menu; "anysdk" and "google" use the server
        // board. Other channels only get the title and status call.
        if (SDKManager.curChannelId== "ios")
        {
            OpenIosRankMenu();
        }
        else if (SDKManager.curChannelId == "anysdk"|| SDKManager.curChannelId == "google")
        {
            JudgeUserAndOpenRank();
        }
    }

    /// <summary>
    /// 关闭排行榜面板
    /// </summary>
    public void CloseRank()
    {
        ipa_notRecover.SetActive(true);
        RankMenu.SetActive(false);
        au_anniu.Play();
        RecoverBtn();
    }
    /// <summary>
    /// 关闭排行榜面板
    /// </summary>
    public void CloseRankXueLian()
    {
        RankMenuXueLian.SetActive(false);
        xueLianMemu.SetActive(true);
        au_anniu.Play();
        RecoverBtn();
    }
    /// <summary>
    /// 判断账号没有则打开新建菜单
    /// </summary>
    /// <returns></returns>
    public void JudgeUserAndOpenRank()
    {

        // Rows left from an earlier board would keep its entries past the end of a shorter list.
        ClearRank();
        // With no saved name the name-entry menu opens. Otherwise the request starts and the board
        // is shown before the reply arrives.
        if (userName == "")
        {
            OpenCreatUserMenu();
        }
        else
        {
            StartCoroutine(ScoreUpdate());
            RankMenu.SetActive(true);
        }
    }
    public void JudgeUserAndOpenRankXueLian(string type)
    {
        // The type string picks the occupation name, the numeric board type ("2" to "15"), the
        // matching local best score and the title. An unknown string still opens the board but
        // sends no request.
        xueLianType = type;
        ClearRank();
        if (userName == "")
        {
            OpenCreatUserMenuXueLian();
        }
        else
        {
            xueLianMemu.SetActive(false);
            RankMenuXueLian.SetActive(true);
            if(xueLianType == "断崖")
            {
                StartCoroutine(ScoreUpdateXueLian("白刃", "2", (int)GameSetting.xueLianBaiRenScore, "断崖排行"));
            }
            if (xueLianType == "雨夜")
            {
                StartCoroutine(ScoreUpdateXueLian("刀狂", "3", (int)GameSetting.xueLianDaoKuangScore, "雨夜排行"));
            }
            if (xueLianType == "雪峰")
            {
                StartCoroutine(ScoreUpdateXueLian("雪姬", "4", (int)GameSetting.xueLianXueJiScore, "雪峰排行"));              
            }
            if (xueLianType == "古镇")
            {
                StartCoroutine(ScoreUpdateXueLian("白灵", "5", (int)GameSetting.xueLianBailingScore, "古镇排行"));
            }
            if (xueLianType == "房间")
            {
                StartCoroutine(ScoreUpdateXueLian("屠夫", "6", (int)GameSetting.xueLianTuFuScore, "房间排行"));
            }
            if (xueLianType == "丛林")
            {
                StartCoroutine(ScoreUpdateXueLian("死神", "7", (int)GameSetting.xueLianSiShenScore, "丛林排行"));
            }
            if (xueLianType == "古墓")
            {
                StartCoroutine(ScoreUpdateXueLian("黑寡妇", "8", (int)GameSetting.xueLianHeiGuaFuScore, "古墓排行"));
            }
            if (xueLianType == "崩坏")
            {
                StartCoroutine(ScoreUpdateXueLian("无面", "9", (int)GameSetting.xueLianWuMianScore, "崩坏排行"));
            }
            if (xueLianType == "随机")
            {
                StartCoroutine(ScoreUpdateXueLian("白骑", "10", (int)GameSetting.xueLianBaiQiScore, "随机排行"));
            }
            if (xueLianType == "吊桥")
            {
                StartCoroutine(ScoreUpdateXueLian("子龙", "11", (int)GameSetting.xueLianZiLongScore, "吊桥排行"));
            }
            if (xueLianType == "山道")
            {
                StartCoroutine(ScoreUpdateXueLian("许褚", "12", (int)GameSetting.xueLianXuChuScore, "山道排行"));
            }
            if (xueLianType == "巨峰")
            {
                StartCoroutine(ScoreUpdateXueLian("孙尚香", "13", (int)GameSetting.xueLianSunShangXiangScore, "巨峰排行"));
            }
            if (xueLianType == "神道")
            {
                StartCoroutine(ScoreUpdateXueLian("鬼武", "14", (int)GameSetting.xueLianGuiWuScore, "神道排行"));
            }
            if (xueLianType == "遗迹")
            {
                StartCoroutine(ScoreUpdateXueLian("鬼姬", "15", (int)GameSetting.xueLianGuiJiScore, "遗迹排行"));
            }
        }
    }
    public void OpenIosRankMenu()
    {
        iospaihangMenu.SetActive(true);
    }
    public void CloseIosRankMenu()
    {
        iospaihangMenu.SetActive(false);
        au_anniu.Play();
        RecoverBtn();
    }
    public void OpenIosRank()
    {
        // The best score is reported as a long to the platform board before its UI opens.
        SDKManager.ReportScore((long)GameSetting.maxscore, LeaderBoardType.Score);
        ShowLeaderboardUI();
    }
    /// <summary>
    /// 打开输入用户名界面
    /// </summary>
    public void OpenCreatUserMenu()  
    {
        CreatUserMenu.SetActive(true);
        au_anniu.Play();
    }
    public void OpenCreatUserMenuXueLian() 
    {
        xueLianMemu.SetActive(false);
        CreatUserMenuXueLian.SetActive(true);
        au_anniu.Play();
    }
    /// <summary>
    /// 检验创建用户名字是否重复 然后重新刷新排行榜
    /// </summary>
    public void OnCreatUser()
    {
        // The typed name is used as-is. The server decides whether it is accepted: ScoreUpdate
        // saves it only on success and clears it when the server rejects it as blocked or taken.
        userName = input_username.text;
        Debug.Log(input_username.text);
        StartCoroutine(ScoreUpdate());
    }

    public void OnCreatUserXueLian()
    {
        // Same flow for the training boards, sent to the board last chosen in
        // JudgeUserAndOpenRankXueLian.
        userName = xuelianinput_username.text;
        Debug.Log(xuelianinput_username.text);
        if (xueLianType == "断崖")
        {
            StartCoroutine(ScoreUpdateXueLian("白刃", "2", (int)GameSetting.xueLianBaiRenScore, "断崖排行"));
        }
        if (xueLianType == "雨夜")
        {
            StartCoroutine(ScoreUpdateXueLian("刀狂", "3", (int)GameSetting.xueLianDaoKuangScore, "雨夜排行"));
        }
        if (xueLianType == "雪峰")
        {
            StartCoroutine(ScoreUpdateXueLian("雪姬", "4", (int)GameSetting.xueLianXueJiScore, "雪峰排行"));
        }
        if (xueLianType == "古镇")
        {
            StartCoroutine(ScoreUpdateXueLian("白灵", "5", (int)GameSetting.xueLianBailingScore, "古镇排行"));
        }
        if (xueLianType == "房间")
        {
            StartCoroutine(ScoreUpdateXueLian("屠夫", "6", (int)GameSetting.xueLianTuFuScore, "房间排行"));
        }
        if (xueLianType == "丛林")
        {
            StartCoroutine(ScoreUpdateXueLian("死神", "7", (int)GameSetting.xueLianSiShenScore, "丛林排行"));
        }
        if (xueLianType == "古墓")
        {
            StartCoroutine(ScoreUpdateXueLian("黑寡妇", "8", (int)GameSetting.xueLianHeiGuaFuScore, "古墓排行"));
        }
        if (xueLianType == "崩坏")
        {
            StartCoroutine(ScoreUpdateXueLian("无面", "9", (int)GameSetting.xueLianWuMianScore, "崩坏排行"));
        }
        if (xueLianType == "随机")
        {
            StartCoroutine(ScoreUpdateXueLian("白骑", "10", (int)GameSetting.xueLianBaiQiScore, "随机排行"));
        }
        if (xueLianType == "吊桥")
        {
            StartCoroutine(ScoreUpdateXueLian("子龙", "11", (int)GameSetting.xueLianZiLongScore, "吊桥排行"));
        }
        if (xueLianType == "山道")
        {
            StartCoroutine(ScoreUpdateXueLian("许褚", "12", (int)GameSetting.xueLianXuChuScore, "山道排行"));
        }
        if (xueLianType == "巨峰")
        {
            StartCoroutine(ScoreUpdateXueLian("孙尚香", "13", (int)GameSetting.xueLianSunShangXiangScore, "巨峰排行"));
        }
        if (xueLianType == "神道")
        {
            StartCoroutine(ScoreUpdateXueLian("鬼武", "14", (int)GameSetting.xueLianGuiWuScore, "神道排行"));
        }
        if (xueLianType == "遗迹")
        {
            StartCoroutine(ScoreUpdateXueLian("鬼姬", "15", (int)GameSetting.xueLianGuiJiScore, "遗迹排行"));
        }
    }
    /// <summary>
    /// 关闭创建用户名菜单
    /// </summary>
    public void CloseCreatUserMenu()
    {
        CreatUserMenu.SetActive(false);
        au_anniu.Play();
        RecoverBtn();
    }
    public void CloseCreatUserMenuXueLian()
    {
        CreatUserMenuXueLian.SetActive(false);
        au_anniu.Play();
        RecoverBtn();
    }

   
    #endregion
    public void OpenRedeemCodePanel()
    {
        StartCoroutine(GameSetting.UserStatus("打开礼品兑换面板"));
        RedeemCodePanel.SetActive(true);
        // The redeem panel reuses the settings animation and plays it forward from the start.
        RedeemCodePanel.GetComponent<Animator>().SetFloat("speed", 1);
        RedeemCodePanel.GetComponent<Animator>().Play("settingmemu", 0, 0);
        au_anniu.Play();
    }
    /// <summary>
    /// 关闭礼品兑换菜单
    /// </summary>
    public void CloseRedeemCodeMenu()
    {

        RedeemCodePanel.SetActive(false);
        RedeemCodePanel.GetComponent<Animator>().SetFloat("speed", -1);
        RedeemCodePanel.GetComponent<Animator>().Play("settingmemu", 0, 1);
        au_anniu.Play();
        RecoverBtn();

    }
    /// <summary>
    /// 血炼模式排行榜更新与边界判断
    /// </summary>
    /// <returns></returns>
    public IEnumerator ScoreUpdateXueLian(string name, string ranktype, int score, string rankName)
    {
        rankTitleXueLian_Text.text = rankName;
        #region 请求
        // Each request also carries the device id, the run's revive count, play time and two
        // per-run counters from PlayerPrefs, plus the SDK version string.
        WWWForm form = new WWWForm();
        Dictionary<string, string> postdata = new Dictionary<string, string> {
           { "userName", userName },
            { "score", score.ToString() },
            { "simDeviceKey", SystemInfo.deviceUniqueIdentifier },
            { "occupation", name },
            {"type", ranktype },
            {"reliveTimes", PlayerPrefs.GetInt("onceFuhuoNumXueLian").ToString() },
            {"useTime", PlayerPrefs.GetFloat("onceGameTimeXueLian").ToString() },
            {"onceAtNum", PlayerPrefs.GetInt("onceAtNumXueLian").ToString() },
            {"onceJuNum", PlayerPrefs.GetInt("onceJuNumXueLian").ToString() },
            {"version", DSDKManager.Version }
        };
        foreach (KeyValuePair<string, string> post in postdata)
        {
            form.AddField(post.Key, post.Value);
        }
        string url = "http://rank.example:82/renxin/index.php/ajaxgateway/index/user_c/getRankList";
        // Giving WWW a form makes it a POST. The coroutine waits for the whole reply before
        // parsing.
        WWW www = new WWW(url, form);
        #endregion
        yield return www;
        if (www.error != null)
        {
            // Transport errors show in showTiptext and leave the board unchanged.
            showTiptext.text = www.error;
        }
        else
        {
            // //解析
            JsonData jsonData = JsonMapper.ToObject(www.text);
            // A "message" key means the server refused the request. A reply without "result" is
            // reported as an unknown error.
            if (!(jsonData.ContainsKey("message")))//message 错误信息
            {
                if (!jsonData.ContainsKey("result"))
                {
                    showTiptext.text = "出现未知错误";
                }
                else
                {
                    // The name is saved to prefs only after the server accepts it, and the
                    // name-entry menu closes.
                    PlayerPrefs.SetString("username", userName);
                    CloseCreatUserMenuXueLian();//隐藏填写界面
                    // Rows come from result.rankListChange.rankList; score and occupation arrive
                    // as strings and are written to the labels unchanged.
                    List<user> users = JsonMapper.ToObject<List<user>>(jsonData["result"]["rankListChange"]["rankList"].ToJson());
                    int userCount = users.Count;
                    int rowCount = paihangmemuXueLian.transform.childCount;
                    // Rows are only ever added, up to the number of returned entries. Existing
                    // rows are reused; the fill loop stops at the end of the list.
                    if (users.Count > paihangmemuXueLian.transform.childCount)
                    {
                        for (int i = 0; i < userCount - rowCount; i++)
                        {
                            GameObject temp1 = Instantiate(paihangpre, paihangmemuXueLian.transform);
                            temp1.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                            temp1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                            paihanglist.Add(temp1);
                            //排行榜前三种种个颜色
                            if (i == 0)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.red;
                            }
                            if (i == 1)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                            }
                            if (i == 2)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.magenta;
                            }
                        }
                    }

                    //给这些对象赋值
                    for (int i = 0; i < paihangmemuXueLian.transform.childCount && i < users.Count; i++)
                    {
                        // Row children 0 to 3 are the place, name, score and occupation labels;
                        // the place is the list index plus one.
                        paihangmemuXueLian.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
                        paihangmemuXueLian.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = users[i].userName;
                        paihangmemuXueLian.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = users[i].score;
                        paihangmemuXueLian.transform.GetChild(i).GetChild(3).GetComponent<Text>().text = users[i].occupation;
                    }

                    // The player's own place comes from myRankInfo.rankNum in the same reply.
                    JsonData jsonmyrankNum = JsonMapper.ToObject<JsonData>(jsonData["result"]["rankListChange"]["myRankInfo"].ToJson());
                    mypaihangnumXueLian.text = jsonmyrankNum["rankNum"].ToString();
                }
            }
            else
            {
                // The server message is shown with a fixed prompt appended.
                showTiptext.text = jsonData["message"].ToString() + "请重新输入";
                // For codes "Shields" and "User_Name_In" the name is cleared, the board closes and
                // name entry reopens, so the next attempt sends a new name.
                if (jsonData["code"].ToString() == "Shields"|| jsonData["code"].ToString() == "User_Name_In")
                {
                    userName = "";
                    RankMenuXueLian.SetActive(false);
                    OpenCreatUserMenuXueLian();
                }
            }
        }
    }
    /// <summary>
    /// 排行榜更新与边界判断
    /// </summary>
    /// <returns></returns>
    public IEnumerator ScoreUpdate()
    {
        #region 请求
        WWWForm form = new WWWForm();
        // Main board request: type "-1", best score GameSetting.maxscore, and the role saved under
        // "maxscoreoc" (defaulting to "白刃") as the occupation.
        Dictionary<string, string> postdata = new Dictionary<string, string> {
           { "userName", userName },
            { "score", GameSetting.maxscore.ToString() },
            { "simDeviceKey", SystemInfo.deviceUniqueIdentifier },
            { "occupation", PlayerPrefs.GetString("maxscoreoc","白刃") },
            {"reliveTimes", PlayerPrefs.GetInt("onceFuhuoNum").ToString() },
            {"useTime", PlayerPrefs.GetFloat("onceGameTime").ToString() },
            {"onceAtNum", PlayerPrefs.GetInt("onceAtNum").ToString() },
            {"onceJuNum", PlayerPrefs.GetInt("onceJuNum").ToString() },
            {"type","-1"},
            {"version", DSDKManager.Version }
        };
        foreach (KeyValuePair<string, string> post in postdata)
        {
            form.AddField(post.Key, post.Value);
        }
        string url = "http://rank.example:82/renxin/index.php/ajaxgateway/index/user_c/getRankList";
        WWW www = new WWW(url, form);
        #endregion
        yield return www;
        if (www.error != null)
        {
            showTiptext.text = www.error;
        }
        else
        {
            // //解析
            JsonData jsonData = JsonMapper.ToObject(www.text);
            if (!(jsonData.ContainsKey("message")))//message 错误信息
            {
                if (!jsonData.ContainsKey("result"))
                {
                    showTiptext.text = "出现未知错误";
                }
                else
                {
                    PlayerPrefs.SetString("username", userName);
                    CloseCreatUserMenu();//隐藏填写界面
                    List<user> users = JsonMapper.ToObject<List<user>>(jsonData["result"]["rankListChange"]["rankList"].ToJson());
                    Debug.Log(users.Count + "paihang " + paihangmemu.transform.childCount + "paihangmemu.transform.childCount");
                    int userCount = users.Count;
                    int rowCount = paihangmemu.transform.childCount;
                    // Same row growth and fill as the training board, in the main board's
                    // container.
                    if (users.Count > paihangmemu.transform.childCount)
                    {
                        for (int i = 0; i < userCount-rowCount; i++)
                        {
                            GameObject temp1 = Instantiate(paihangpre, paihangmemu.transform);
                            temp1.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                            temp1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                            paihanglist.Add(temp1);
                            //排行榜前三种种个颜色
                            if (i == 0)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.red;
                            }
                            if (i == 1)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                            }
                            if (i == 2)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.magenta;
                            }
                        }
                    }

                    //给这些对象赋值
                    for (int i = 0; i < paihangmemu.transform.childCount && i < users.Count; i++)
                    {
                        paihangmemu.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
                        paihangmemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = users[i].userName;
                        paihangmemu.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = users[i].score;
                        paihangmemu.transform.GetChild(i).GetChild(3).GetComponent<Text>().text = users[i].occupation;
                    }
                    JsonData jsonmyrankNum = JsonMapper.ToObject<JsonData>(jsonData["result"]["rankListChange"]["myRankInfo"].ToJson());
                    mypaihangnum.text = jsonmyrankNum["rankNum"].ToString();
                }
            }
            else
            {
                showTiptext.text = jsonData["message"].ToString() + "请重新输入";
                if(jsonData["code"].ToString() == "Shields" || jsonData["code"].ToString() == "User_Name_In")
                {
                    userName = "";
                    RankMenu.SetActive(false);
                    OpenCreatUserMenu();
                }
            }
        }
    }

    /// <summary>
    /// 疾速模式排行榜更新与边界判断
    /// </summary>
    /// <returns></returns>
    public IEnumerator ScoreUpdateTianTi()
    {

        #region 请求
        WWWForm form = new WWWForm();
        // Timed-board request: type "1", score timeModMaxScore, and the per-run counters stored
        // under the "100s" keys.
        Dictionary<string, string> postdata = new Dictionary<string, string> {
           { "userName", userName },
            { "score", GameSetting.timeModMaxScore+"" },
            { "simDeviceKey", SystemInfo.deviceUniqueIdentifier },
            { "occupation", PlayerPrefs.GetString("timeModMaxScorec","白刃") },
            {"reliveTimes", PlayerPrefs.GetInt("onceFuhuoNum100s").ToString() },
            {"useTime", PlayerPrefs.GetFloat("onceGameTime100s").ToString() },
            {"onceAtNum", PlayerPrefs.GetInt("onceAtNum100s").ToString() },
            {"onceJuNum", PlayerPrefs.GetInt("onceJuNum100s").ToString() },
            {"type","1" },
            {"version", DSDKManager.Version }
        };
        foreach (KeyValuePair<string, string> post in postdata)
        {
            form.AddField(post.Key, post.Value);
        }
        string url = "http://rank.example:82/renxin/index.php/ajaxgateway/index/user_c/getRankList";
        WWW www = new WWW(url, form);
        #endregion
        yield return www;
        if (www.error != null)
        {
            showTiptext.text = www.error;
        }
        else
        {            // //解析
            JsonData jsonData = JsonMapper.ToObject(www.text);
            if (!(jsonData.ContainsKey("message")))//message 错误信息
            {
                if (!jsonData.ContainsKey("result"))
                {
                    showTiptext.text = "出现未知错误";
                }
                else
                {
                    PlayerPrefs.SetString("username", userName);
                    CloseCreatUserMenu();//隐藏填写界面
                    List<user> users = JsonMapper.ToObject<List<user>>(jsonData["result"]["rankListChange"]["rankList"].ToJson());
                    Debug.Log(users.Count + "paihang " + paihangmemu.transform.childCount + "paihangmemu.transform.childCount");
                    int userCount = users.Count;
                    int rowCount = paihangmemu.transform.childCount;
                    if (users.Count > paihangmemu.transform.childCount)
                    {
                        for (int i = 0; i < userCount - rowCount; i++)
                        {
                            GameObject temp1 = Instantiate(paihangpre, paihangmemu.transform);
                            temp1.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                            temp1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                            paihanglist.Add(temp1);
                            //排行榜前三种种个颜色
                            if (i == 0)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.red;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.red;
                            }
                            if (i == 1)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                            }
                            if (i == 2)
                            {
                                temp1.transform.GetChild(0).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(1).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(2).GetComponent<Text>().color = Color.magenta;
                                temp1.transform.GetChild(3).GetComponent<Text>().color = Color.magenta;
                            }
                        }
                    }

                    //给这些对象赋值
                    for (int i = 0; i < paihangmemu.transform.childCount && i < users.Count; i++)
                    {
                        paihangmemu.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
                        paihangmemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = users[i].userName;
                        paihangmemu.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = users[i].score;
                        paihangmemu.transform.GetChild(i).GetChild(3).GetComponent<Text>().text = users[i].occupation;
                    }
                    JsonData jsonmyrankNum = JsonMapper.ToObject<JsonData>(jsonData["result"]["rankListChange"]["myRankInfo"].ToJson());
                    mypaihangnum.text = jsonmyrankNum["rankNum"].ToString();
                }
            }
            else
            {
                // Unlike the other two boards, a rejection here shows no message text; only the
                // name reset for the two codes happens.
                if (jsonData["code"].ToString() == "Shields" || jsonData["code"].ToString() == "User_Name_In")
                {
                    userName = "";
                    RankMenu.SetActive(false);
                    OpenCreatUserMenu();
                }
            }
        }
    }
    /// <summary>
    /// 历程册里面按钮点击事件
    /// </summary>
    public void OnTianTiRankButtonDown()
    {
        // Switches the shared board to the main list: the title changes, old rows are cleared and
        // a new request is sent.
        rankTitle_Text.text = jiXianRank.text;
        ClearRank();
        StartCoroutine(ScoreUpdate());
    }
    /// <summary>
    /// 挑战册里面按钮点击事件
    /// </summary>
    public void On100sButtonDown()
    {
        // Switches the shared board to the timed list in the same way.
        rankTitle_Text.text = jiSuRank.text;
        ClearRank();
        StartCoroutine(ScoreUpdateTianTi());
    }
    /// <summary>
    /// 清空排行榜列表信息
    /// </summary>
    public void ClearRank()
    {
        // Destroy takes effect at the end of the frame. The update coroutines count children only
        // after their network wait, so the destroyed rows are gone by then.
        foreach (GameObject go in paihanglist)
        {
            Destroy(go);
        }
        paihanglist.Clear();
    }
    /// <summary>
    /// 弹出提示界面
    /// </summary>
    /// <param name="text"></param>
    public void Tip(string text, System.Action<int> cb = null)
    {
        // The tip panel is activated before its text and the optional callback are handed to its
        // TipPanel.
        tipPanel.SetActive(true);
        tipPanel.GetComponent<TipPanel>().Tip(text, cb);
    }
    #region 评价界面
    public void _On5xinGood()
    {
        // Opens the native store comment and sets "pingjia" to 1 so the rating prompt is marked
        // done.
        GJCNativeShare.Instance.Commentaries();
        PlayerPrefs.SetInt("pingjia",1);
        pingjiamemu.SetActive(false);
    }
    public void _OnBuZaiTiShi()
    {
        // Sets the same done flag without opening the store.
        PlayerPrefs.SetInt("pingjia", 1);
        pingjiamemu.SetActive(false);
    }

    public void _OnYiHouZaiShuo()
    {
        // Only hides the prompt; "pingjia" stays unset.
        pingjiamemu.SetActive(false);
    }
    #endregion

 
    #region AnySDK
    private void SetAnySDKUserCall()
    {
        // The AnySDK user listener, debug label and exit button are set up only for the "OPPO"
        // sub-channel.
        if (SDKManager.subChannelId == "OPPO")
        {
            anysdk.AnySDKUser.getInstance().setListener(this,"UserExternalCall");
            debugText.gameObject.SetActive(true);
            gameExitGo.SetActive(true);
        }
    }
    public void OnGameExit()
    {
        debugText.text = "OnGameExit";
        // Exit and logout are each called only if the SDK reports support, and each writes its
        // name to the debug label.
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("exit"))
        {
            debugText.text = "exit";
            anysdk.AnySDKUser.getInstance().callFuncWithParam("exit", (List<anysdk.AnySDKParam>)null);
        }
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("logout"))
        {
            debugText.text = "logout";
            anysdk.AnySDKUser.getInstance().callFuncWithParam("logout", (List<anysdk.AnySDKParam>)null);
        }
    }
    private void UserExternalCall(string msg)
    {
        Debug.Log("UserExternalCall(" + msg + ")");
        // Parses the SDK message and shows the raw message in the debug label.
        Dictionary<string, string> dict = anysdk.AnySDKUtil.stringToDictionary(msg);
        int code = System.Convert.ToInt32(dict["code"]);
        string message = dict["msg"];
        debugText.text = msg;
    }
    #endregion
   
    /// <summary>
    /// BOSS难度进入
    /// </summary>
    public void OnBossModeButtonDown()
    {
        au_anniu.Play();
        GameSetting.isTimeMode = false;
        // Boss runs use fixed values, no timed mode, 3 for kouXueNum, 1 for jiaXueNum and score
        // multiple 1, whatever difficulty was picked.
        GameSetting.kouXueNum = 3;
        GameSetting.scoreMultiple = 1;
        GameSetting.jiaXueNum = 1;
        // Without a pending hunt the boss at bossModeIndex loads: 0 to 4 map to scenes 4 to 8
        // through the On*BossButtonDown methods. With a hunt pending, the quick-refresh tip shows
        // instead.
        if (GameSetting.isBossShoulie == false)
        {
            ModeDangban.SetActive(true);
            if (GameSetting.bossModeIndex == 0)
            {
                OnZhiNianBossButtonDown();
            }
            if (GameSetting.bossModeIndex == 1)
            {
                OnWangNianBossButtonDown();
            }
            if (GameSetting.bossModeIndex == 2)
            {
                OnTanNianBossButtonDown();
            }
            if (GameSetting.bossModeIndex == 3)
            {
                OnHenNianBossButtonDown();
            }
            if (GameSetting.bossModeIndex == 4)
            {
                OnChenNianBossButtonDown();
            }
            Dictionary<string, object> dicdata = new Dictionary<string, object>();
            dicdata.Add("guanka6", "1");
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        else
        {
            // Child 1, child 2 of bossTip is the tip's text label; the other boss tips write to
            // the same slot.
            bossTip.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = mKuaiSUShuaBoss.text;
            bossTip.SetActive(true);
            bossTip.GetComponent<TipPanel>().ShowPanel();
        }
    }
    public void OnBossHunHuoButtonDown()
    {
        if (issuipianbuzu == true)
        {
            issuipianbuzu = false;
            bossTip.GetComponent<TipPanel>().HidePanel(0);
        }
        else
        {
            Debug.Log(GameSetting.bossModeIndex + "GameSetting.bossModeIndex");
            // A refresh costs 3000 currency. For example, 3500 becomes 500, the boss index moves
            // up with wrap from 4 to 0, the user record is saved, and both boss flags and the
            // free-refresh button are cleared.
            if (GameSetting.hunhuonum >= 3000)
            {
                GameSetting.bossModeIndex = GameSetting.bossModeIndex + 1;
                if (GameSetting.bossModeIndex > 4)
                {
                    GameSetting.bossModeIndex = 0;
                }
                PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
                boss_Time_Text.text = "";
                GameSetting.hunhuonum = GameSetting.hunhuonum - 3000;
                loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
                loadscence.mSaveUser(true);
                bossTip.GetComponent<TipPanel>().HidePanel(0);
                BossModeChange();
                PlayerPrefs.SetInt("isBossStart", 0);
                GameSetting.isBossStart = false;
                PlayerPrefs.SetInt("isBossShoulie", 0);
                GameSetting.isBossShoulie = false;
                mBossUpdateBtn.SetActive(false);
                Resources.UnloadUnusedAssets();
            System.GC.Collect();
            }
            else
            {
                // When short of currency, the label shakes with the shortage text and
                // issuipianbuzu is set, so the next press just closes the tip.
                bossTip.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = mFyHunHuoBuZu.text;
                bossTip.transform.GetChild(1).GetChild(2).DOShakePosition(0.5f, 5);
                issuipianbuzu = true;
            }
        }
    }
    public void OnClosedBossTip()
    {
        bossTip.GetComponent<TipPanel>().HidePanel(0);
        au_anniu.Play();
    }
    public void OnWangNianBossButtonDown()
    {
        // Each boss button starts the fixed-delay load of its scene index, plays the transition
        // and lets Update watch it.
        StartCoroutine(loadScene(5));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0); ;
        ischangjinqiehuan = true;
    }
    public void OnZhiNianBossButtonDown()
    {
        StartCoroutine(loadScene(4));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0); ;
        ischangjinqiehuan = true;
    }
    public void OnTanNianBossButtonDown()
    {
        StartCoroutine(loadScene(6));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0); ;
        ischangjinqiehuan = true;
    }
    public void OnHenNianBossButtonDown()
    {
        StartCoroutine(loadScene(7));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0); ;
        ischangjinqiehuan = true;
    }
    public void OnChenNianBossButtonDown()
    {
        StartCoroutine(loadScene(8));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0); ;
        ischangjinqiehuan = true;
    }
    /// <summary>
    /// 帮助界面关闭
    /// </summary>
    public void ClosedHelpMenu()
    {
        au_anniu.Play();
        helpMenu.GetComponent<TipPanel>().HidePanel(0);
    }

    /// <summary>
    /// 公告界面关闭
    /// </summary>
    public void ClosedGongGaoMenu()
    {
        //强制引导情况下点击无效
        if(GameSetting.isCrack == 1)
        {
            return ;
        }
        au_anniu.Play();
        GongGao.GetComponent<TipPanel>().HidePanel(0);
    }

    /// <summary>
    /// 帮助界面打开
    /// </summary>
    public void OpenHelpMenu()
    {
        helpMenu.SetActive(true);
        au_anniu.Play();
        helpMenu.GetComponent<TipPanel>().ShowPanel();
    }
    public void HelpZhuangBeiFuWen()
    {
        // Each help button copies one helpText entry, chosen by the help enum, into the shared
        // panel and opens it.
        helpMenuText.text = helpText[(int)help.装备符文].text;
        OpenHelpMenu();
    }
    public void HelpHuiZhiFuWen()
    {
        helpMenuText.text = helpText[(int)help.绘制符文].text;
        OpenHelpMenu();
    }
    public void HelpPaiHangBang()
    {
        helpMenuText.text = helpText[(int)help.排行榜奖励].text;
        OpenHelpMenu();
    }
    public void HelpJieFengSkin()
    {
        helpMenuText.text = helpText[(int)help.解封皮肤].text;
        OpenHelpMenu();
    }
    public void HelpShouLieMode()
    {
        helpMenuText.text = helpText[(int)help.狩猎模式].text;
        OpenHelpMenu();
    }
    public void HelpGuanQiaMode()
    {
        helpMenuText.text = helpText[(int)help.关卡模式].text;
        OpenHelpMenu();
    }
    public void HelpLiLianMode()
    {
        helpMenuText.text = helpText[(int)help.历练模式].text;
        OpenHelpMenu();
    }
    public void HelpZYWeaponMode()
    {
        helpMenuText.text = helpText[(int)help.召御兵器].text;
        OpenHelpMenu();
    }
    public void OnNanDuZheDangButtonDown0()
    {
        // Lock-screen tips copy one of two hunjingbuzufangyi texts into the shared tip panel
        // before showing it.
        tipPanel.GetComponent<TipPanel>().tipText.text = hunjingbuzufangyi[0].text;
        tipPanel.SetActive(true);
        tipPanel.GetComponent<TipPanel>().ShowPanel();
    }
    public void OnNanDuZheDangButtonDown1()
    {
        tipPanel.GetComponent<TipPanel>().tipText.text = hunjingbuzufangyi[1].text;
        tipPanel.SetActive(true);
        tipPanel.GetComponent<TipPanel>().ShowPanel();
    }
    private void JudgeTogole()
    {
        // Five separate checks, each true when its pref is 1 or its toggle is on. Each branch
        // writes its own prefs as the single selection, so later branches fire only through their
        // toggle. For example, with pref xiaren 1 and toggle 2 on, the xiaren values apply first
        // and the shangren values then overwrite them.
        if (PlayerPrefs.GetInt("xiaren") == 1 || nanDuTogoole[0].isOn == true)
        {
            StartCoroutine(GameSetting.UserStatus("选择下忍"));
            // xiaren: kouXueNum 0.5, score multiple 1, jiaXueNum 1, combo rate 0.2.
            GameSetting.kouXueNum = 0.5f;
            GameSetting.scoreMultiple = 1;
            GameSetting.jiaXueNum = 1f;
            GameSetting.isXiaRen = true;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = false;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;
            GameSetting.lianjiS = 0.2f;//连击加分倍率
            GameSetting.LianjiScoreM = 0.2f;
            PlayerPrefs.SetInt("xiaren", 1);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 1);


            // Picking this difficulty sets "fristGame" to 2. QiangZhiYingDao looks for 1, so the
            // guided start stops from here on.
            PlayerPrefs.SetInt("fristGame", 2);
            mXiaRenBtn.transform.GetChild(0).gameObject.SetActive(false);
            Dictionary<string, object> dicdata = new Dictionary<string, object>();
            dicdata.Add("guanka1", "1");
        }
        if (PlayerPrefs.GetInt("zhongren") == 1 || nanDuTogoole[1].isOn == true)
        {
            StartCoroutine(GameSetting.UserStatus("选择中忍"));
            // zhongren: kouXueNum 2, score multiple 5, jiaXueNum 2, combo rate 0.4.
            GameSetting.kouXueNum = 2f;
            GameSetting.scoreMultiple = 5;
            GameSetting.jiaXueNum = 2f;
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = true;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = false;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;
            GameSetting.lianjiS = 0.4f;//连击加分倍率
            GameSetting.LianjiScoreM = 0.4f;
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 1);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 1);


            mZhongRenBtn.transform.GetChild(0).gameObject.SetActive(false);
            Dictionary<string, object> dicdata = new Dictionary<string, object>();
            dicdata.Add("guanka2", "1");
        }
        if (PlayerPrefs.GetInt("shangren") == 1 || nanDuTogoole[2].isOn == true)
        {
            StartCoroutine(GameSetting.UserStatus("选择上忍"));
            // shangren: kouXueNum 5, score multiple 20, jiaXueNum 3.8, combo rate 0.6.
            GameSetting.kouXueNum = 5f;
            GameSetting.scoreMultiple = 20;
            GameSetting.jiaXueNum = 3.8f;
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = true;
            GameSetting.isJiaoCheng = false;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;
            GameSetting.lianjiS = 0.6f;//连击加分倍率
            GameSetting.LianjiScoreM = 0.6f;
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 1);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 1);
            mShangRenBtn.transform.GetChild(0).gameObject.SetActive(false);
            Dictionary<string, object> dicdata = new Dictionary<string, object>();
            dicdata.Add("guanka3", "1");
        }
        if (PlayerPrefs.GetInt("jiaocheng") == 1 || nanDuTogoole[3].isOn == true)
        {
            StartCoroutine(GameSetting.UserStatus("选择教程"));
            // Tutorial: the same values as the first-launch setup in Start, including zero pickup
            // chances. It is the only branch that stores "fristopengame" as 0.
            GameSetting.kouXueNum = 1f;
            GameSetting.scoreMultiple = 1;
            GameSetting.jiaXueNum = 1.2f;
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = true;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;
            GameSetting.LianjiScoreM = 0.1f;
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 1);
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 0);
            GameSetting.frist_juanzhou = 0;//首次卷轴出现几率为0
            GameSetting.frist_wudi = 0;//首次无敌出现几率为0
            GameSetting.frist_xueping = 0;//首次血瓶出现几率为0
            GameSetting.frist_fly = 0;//首次buff出现几率为0
            Dictionary<string, object> dicdata = new Dictionary<string, object>();
            dicdata.Add("yindao1", "1");
        }
        if (PlayerPrefs.GetInt("100s") == 1 || nanDuTogoole[4].isOn == true)
        {
            StartCoroutine(GameSetting.UserStatus("选择疾速"));
            // Timed mode: kouXueNum 3, score multiple 1, jiaXueNum 1.2, with both is100S and
            // isTimeMode set.
            GameSetting.kouXueNum = 3f;
            GameSetting.scoreMultiple = 1;
            GameSetting.jiaXueNum = 1.2f;
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = false;
            GameSetting.is100S = true;
            GameSetting.isTimeMode = true;
            GameSetting.chooeslevel_num = 0;
            GameSetting.LianjiScoreM = 0.2f;
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 1);
            PlayerPrefs.SetInt("fristopengame", 1);
            Dictionary<string, object> dicdata = new Dictionary<string, object>();
            dicdata.Add("guanka4", "1");
        }
    }
    /// <summary>
    /// 选择关卡难度
    /// </summary>
    public void SelectTogole(bool istrue = false)
    {
        au_anniu.Play();
        // Plays the click and applies the selection through JudgeTogole.
        JudgeTogole();
    }
    
    /// <summary>
    /// 改变跳转图标的大小选中对应难度就高亮
    /// </summary>
    public void OnSelectTogole()
    {
        au_anniu.Play();
        // Highlights the labels of the toggles that are on and dims the rest. The saved "nanDu"
        // index is the last toggle found on.
        for (int i = 0; i < nanDuTogoole.Length; i++)
        {
            if (nanDuTogoole[i].isOn == true)
            {
                PlayerPrefs.SetInt("nanDu", i);
                nanDuTogoole[i].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[0];
            }
            else
            {
                nanDuTogoole[i].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[1];
            }
        }

        JudgeTogole();
        // Picking a difficulty starts the run at once through _OnStartButtondown, which applies
        // the selection again.
        if (isSelect)
        {
            _OnStartButtondown();
        }
    }
    /// <summary>
    /// 初始化第一次开始游戏
    /// </summary>
    public void InitNanDuToggle()
    {
        // One-time migration guarded by "version5.0": the five selection prefs are cleared once,
        // so no earlier pick survives into this layout.
        if (PlayerPrefs.GetInt("version5.0", 0) == 0)
        {
            if (PlayerPrefs.GetInt("xiaren") == 1)
            {
                PlayerPrefs.SetInt("xiaren", 0);
            }
            if (PlayerPrefs.GetInt("zhongren") == 1)
            {
                PlayerPrefs.SetInt("zhongren", 0);
            }
            if (PlayerPrefs.GetInt("shangren") == 1)
            {
                PlayerPrefs.SetInt("shangren", 0);
            }
            if (PlayerPrefs.GetInt("jiaocheng") == 1)
            {
                PlayerPrefs.SetInt("jiaocheng", 0);
            }
            if (PlayerPrefs.GetInt("100s") == 1)
            {
                PlayerPrefs.SetInt("100s", 0);
            }
            PlayerPrefs.SetInt("version5.0", 1);
        }
        nanDuTogoole[0].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[1];
        nanDuTogoole[1].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[1];
        nanDuTogoole[2].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[1];
        nanDuTogoole[3].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[1];
        nanDuTogoole[4].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[1];
        // The checks run in order and each one zeroes the others. The first stored pick in order
        // (xiaren, zhongren, shangren, tutorial, timed) wins and the rest are cleared. For
        // example, xiaren and 100s both at 1 leave only xiaren.
        if (PlayerPrefs.GetInt("xiaren") == 1)
        {
            PlayerPrefs.SetInt("xiaren", 1);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            nanDuTogoole[0].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[0];
        }
        if (PlayerPrefs.GetInt("zhongren") == 1)
        {
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 1);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            nanDuTogoole[1].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[0];
        }
        if (PlayerPrefs.GetInt("shangren") == 1)
        {
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 1);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            nanDuTogoole[2].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[0];
        }
        if (PlayerPrefs.GetInt("jiaocheng") == 1)
        {
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 1);
            PlayerPrefs.SetInt("100s", 0);
            nanDuTogoole[3].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[0];
        }
        if (PlayerPrefs.GetInt("100s") == 1)
        {
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 1);
            nanDuTogoole[4].transform.Find("Label").GetComponent<Text>().color = nanDuXuanZhongColor[0];
        }
    }
    /// <summary>
    /// 打开血炼模式菜单
    /// </summary>
    public void OnXueLianModeOpen()
    {
        xueLianMemu.SetActive(true);
        // Lock buttons and best scores are refreshed every time the menu opens.
        XueLianUnLock();
    }
    /// <summary>
    /// 关闭血炼模式菜单
    /// </summary>
    public void OnXueLianModeClosed()
    {
        xueLianMemu.SetActive(false);
        RecoverBtn();
    }
    /// <summary>
    /// 血炼模式不同关卡的启动按钮（白刃与无面在一个按钮）
    /// </summary>
    /// <param name="role"></param>
    public void OnXueLianButtonDown(string role)
    {

        //进入游戏
        _OnStartButtondown();

        //正常控制角色 判断角色根据数值来 关卡根据传进去给看
        if (role == "bairen")
        {
            XueLianCurrent(0, GameSetting.RoleSkin.baiRen_Normal0);
        }    // 0 1 2 3

        if (role == "wumian")
        {
            XueLianCurrent(7, GameSetting.RoleSkin.baiRen_WuMian1);
        }     //7

        if (role == "baiqi")
        {
            // Random.Range with int arguments excludes the upper bound, so this picks a level from
            // 0 to 12.
            XueLianCurrent(UnityEngine.Random.Range(0, 13), GameSetting.RoleSkin.baiRen_BaiQi2);
        }     //0 - 12

        if (role == "daokuang")
        {
            XueLianCurrent(1, GameSetting.RoleSkin.daoKuang_Normal0);
        }   //1

        if (role == "tufu")
        {
            XueLianCurrent(4, GameSetting.RoleSkin.daoKuang_TuFu1);
        }     //4

        if (role == "sishen")
        {
            XueLianCurrent(5, GameSetting.RoleSkin.daoKuang_SiShen2);
        }    //5

        if (role == "xueji")
        {
            XueLianCurrent(2, GameSetting.RoleSkin.xueJi_Noraml0);
        }     //2

        if (role == "bailing")
        {
            XueLianCurrent(3, GameSetting.RoleSkin.xueJi_BaiLing1);
        }    //3

        if (role == "heiguafu")
        {
            XueLianCurrent(6, GameSetting.RoleSkin.xueJi_HeiGuaFu2);
        }  //6

        if (role == "zilong")
        {
            XueLianCurrent(8, GameSetting.RoleSkin.baiRen_ZiLong);
        }    //8

        if (role == "xuchu")
        {
            XueLianCurrent(9, GameSetting.RoleSkin.daokuang_XuChu);
        }   //9

        if (role == "sunshangxiang")
        {
            XueLianCurrent(10, GameSetting.RoleSkin.xueji_WeiZhi);
        }    //10

        if (role == "guiwu")
        {
            XueLianCurrent(11, GameSetting.RoleSkin.daokuang_GuiWu);
        }   //11

        if (role == "guiji")
        {
            XueLianCurrent(12, GameSetting.RoleSkin.xueji_GuiJi);
        }   //12

        Dictionary<string, object> dicdata = new Dictionary<string, object>();
        dicdata.Add("guanka5", "1");
    }

    public void ClearGamesetting()
    {
        GameSetting.isJiaoCheng = false;
        GameSetting.isZhongRen = false;
        GameSetting.isShangRen = false;
        GameSetting.isXiaRen = false;
        GameSetting.is100S = false;
        GameSetting.isTimeMode = false;
        PlayerPrefs.SetInt("fristopengame", 1);
    }
    /// <summary>
    /// 当前选择开始游戏
    /// </summary>
    /// <param name="gameLevel"></param>
    public void XueLianCurrent(int gameLevel, GameSetting.RoleSkin role)
    {
        GameSetting.isXueLianMode = true;

        // The role flag follows the skin enum's numeric value: 0 to 3 is bairen, 4 to 7 or GuiWu
        // is daokuang, 8 to 11 or GuiJi is xueji.
        if ((int)role >= 0 && (int)role <= 3)
        {
            GameSetting.bairenistrue = true;
            GameSetting.daokuangistrue = false;
            GameSetting.xuejiistrue = false;
        }
        if ((int)role >= 4 && (int)role <= 7 || role == GameSetting.RoleSkin.daokuang_GuiWu)
        {
            GameSetting.bairenistrue = false;
            GameSetting.daokuangistrue = true;
            GameSetting.xuejiistrue = false;
        }
        if ((int)role >= 8 && (int)role <= 11 || role == GameSetting.RoleSkin.xueji_GuiJi)
        {
            GameSetting.bairenistrue = false;
            GameSetting.daokuangistrue = false;
            GameSetting.xuejiistrue = true;
        }
        // Only the chosen skin is left marked current before its effects are applied.
        GameSetting.ClearCurrentSkin();
        GameSetting.CurrentSkin[(int)role] = true;
        GameSetting.SkinEffect();
        // The level index is stored twice, as the chosen level and as the training level, and
        // training mode uses fixed values: kouXueNum 7, jiaXueNum 2.25, score multiple 1.
        GameSetting.chooeslevel_num = gameLevel;
        GameSetting.xuelian_num = gameLevel;
        GameSetting.kouXueNum = 7;
        GameSetting.scoreMultiple = 1;
        GameSetting.jiaXueNum = 2.25f;

        // Clears every normal difficulty flag so none of them stays active during a training run.
        ClearGamesetting();
    }
    /// <summary>
    /// 血炼模式关卡解锁
    /// </summary>
    public void XueLianUnLock()
    {
        // Entries are found by child name under xueLianConten. Each needs "Button" (its lock
        // cover) and "conten/maxscore"; a missing child makes Find return null.
        xueLianConten.transform.Find("白刃").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianBaiRenScore;
        // Base roles unlock by jiesuo_num as on the role page; skins unlock by their jiesuoSkin
        // entry, and an unlocked entry's lock button is hidden.
        if (GameSetting.jiesuo_num == 1)
        {
            xueLianConten.transform.Find("刀狂").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("刀狂").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianDaoKuangScore;
        }
        if (GameSetting.jiesuo_num == 2 || GameSetting.jiesuo_num == -1)
        {
            xueLianConten.transform.Find("刀狂").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("雪姬").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("刀狂").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianDaoKuangScore;
            xueLianConten.transform.Find("雪姬").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianXueJiScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.baiRen_WuMian1])
        {
            xueLianConten.transform.Find("无面").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("无面").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianWuMianScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.baiRen_BaiQi2])
        {
            xueLianConten.transform.Find("白骑").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("白骑").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianBaiQiScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.daoKuang_TuFu1])
        {
            xueLianConten.transform.Find("屠夫").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("屠夫").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianTuFuScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.daoKuang_SiShen2])
        {
            xueLianConten.transform.Find("死神").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("死神").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianSiShenScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.xueJi_BaiLing1])
        {
            xueLianConten.transform.Find("白灵").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("白灵").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianBailingScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.xueJi_HeiGuaFu2])
        {
            xueLianConten.transform.Find("黑寡妇").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("黑寡妇").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianHeiGuaFuScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.baiRen_ZiLong])
        {
            xueLianConten.transform.Find("子龙").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("子龙").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianZiLongScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.daokuang_XuChu])
        {
            xueLianConten.transform.Find("许褚").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("许褚").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianXuChuScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.xueji_WeiZhi])
        {
            xueLianConten.transform.Find("孙尚香").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("孙尚香").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianSunShangXiangScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.daokuang_GuiWu])
        {
            xueLianConten.transform.Find("鬼武").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("鬼武").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianGuiWuScore;
        }
        if (GameSetting.jiesuoSkin[(int)GameSetting.RoleSkin.xueji_GuiJi])
        {
            xueLianConten.transform.Find("鬼姬").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("鬼姬").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianGuiJiScore;
        }
        // Every entry's best-score text is written here whether locked or not, so the score writes
        // inside the checks above are replaced.
        xueLianConten.transform.Find("白刃").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianBaiRenScore;
        xueLianConten.transform.Find("刀狂").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianDaoKuangScore;
        xueLianConten.transform.Find("雪姬").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianXueJiScore;
        xueLianConten.transform.Find("无面").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianWuMianScore;
        xueLianConten.transform.Find("白骑").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianBaiQiScore;
        xueLianConten.transform.Find("屠夫").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianTuFuScore;
        xueLianConten.transform.Find("死神").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianSiShenScore;
        xueLianConten.transform.Find("白灵").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianBailingScore;
        xueLianConten.transform.Find("黑寡妇").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianHeiGuaFuScore;
        xueLianConten.transform.Find("子龙").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianZiLongScore;
        xueLianConten.transform.Find("许褚").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianXuChuScore;
        xueLianConten.transform.Find("孙尚香").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianSunShangXiangScore;
        xueLianConten.transform.Find("鬼武").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianGuiWuScore;
        xueLianConten.transform.Find("鬼姬").Find("conten").Find("maxscore").GetComponent<Text>().text = maxScore_FanYi.text + ":" + GameSetting.xueLianGuiJiScore;

    }

    #region 挡板
    public void OnBtnClick(Button btn)
    {
        // Instance ids decide which button was pressed. Every other button's Button component is
        // disabled, while the objects stay visible.
        for (int i = 0; i < myBtns.Length; i++)
        {
            if (myBtns[i].GetInstanceID() != btn.GetInstanceID())
            {
                myBtns[i].enabled = false;
            }
        }
    }
    public void RecoverBtn()
    {
        // Re-enables every button in myBtns that OnBtnClick disabled.
        for (int i = 0; i < myBtns.Length; i++)
        {
            myBtns[i].enabled = true;
        }
    }
    #endregion
    #region 切换页面
    public void NextIapPage()
    {
        // Switches between the two purchase pages based on whether the first one is active.
        if (iap_page01.gameObject.activeSelf)
        {
            iap_page01.SetActive(false);
            iap_page02.SetActive(true);
        }
        else
        {
            iap_page01.SetActive(true);
            iap_page02.SetActive(false);
        }
    }
    #endregion
    #region 科站插画页
    public void OpenKeZhanPage()
    {
        // The page's UiMenu is enabled on opening, and closing goes through UiMenu.ClosedMenu.
        KeZhanPage.SetActive(true);
        KeZhanPage.GetComponent<UiMenu>().enabled = true;
    }

    public void ClosedKeZhanPage()
    {
        KeZhanPage.GetComponent<UiMenu>().ClosedMenu();
    }

    #endregion
    #region 看广告获取魂火
    /// <summary>
    /// 打开看广告
    /// </summary>
    public void OnWatchAdButtonDown()
    {
        // The flags are cleared before one is set, so only this request's reward handler acts when
        // the ad reports success.
        ClearAdSwitch();
        isWatchTvAd = true;
        ShowAd();
    }
    /// <summary>
    /// 看广告
    /// </summary>
    void ShowAd()
    {
        Debug.Log("mAdIsPlay = " + mAdIsPlay);
        // No ad is shown when ads are not allowed or the 15-second countdown from a watch-TV
        // reward is running. The countdown blocks every ad kind, not only watch-TV.
        if (!SDKManager.IsCanShowAD() || mAdIsPlay)
        {
            return;
        }

        TGSDKHandle.ShowAd();
    }

    /// <summary>
    /// 广告奖励回调
    /// </summary>
    private void AdsExternalCall(string msg)
    {
        // The second SDK path closes its loading overlay and tip before the shared reward
        // dispatch.
        TGSDKHandle.CloseLockUI();
        TGSDKHandle.ClosedTipMenu();
        AdRewardSuccess();
    }

    public void AdRewardSuccess()
    {
        // Every handler gets its flag and does nothing when the flag is false.
        WatchTvAward(isWatchTvAd);
        LiLianAdReward(isLiLianAd);
        BossAdReward(isBossAd);
        SkinAdReward(isSkinAd);
        ZhaoYuReward(isZhaoYuAd);
        HeroGiftAdReward(isHeroGiftAd);
        HunHuoBuZuReward(isHunHuoBuZuAd);
        FuWuAward(isFuWuAd);
        UpdateBoss(isUpdateBossAd);
    }

    void ClearAdSwitch()
    {
        isWatchTvAd = false;
        isLiLianAd = false;
        isBossAd = false;
        isSkinAd = false;
        isZhaoYuAd = false;
        isHeroGiftAd = false;
        isHunHuoBuZuAd = false;
        isFuWuAd = false;
        isUpdateBossAd = false;
    }

    #region 解封计时器
    /// <summary>
    /// 解封计时器
    /// </summary>
    public void AdTimer()
    {
        if (timer == null)
        {
            // Makes a 15-second countdown. Each update shows the whole seconds left with an "s"
            // suffix; the end clears the text, allows ads again and drops the timer reference.
            timer = TimerManager.Get(15).OnUpdate((tempTimer) =>
            {
                Debug.Log(tempTimer.leftTime);//剩余时间
                if (mAdTimerText)
                {
                    mAdTimerText.text = (int)tempTimer.leftTime + "s";
                }

            }).OnEnd((tempTimer) =>
            {
                if (mAdTimerText)
                {
                    mAdTimerText.text = "";
                }
                 mAdIsPlay = false;
                 timer = null;
            });
            
           
        }
        else
        {
            // If a countdown already exists, no second one is made and ads are allowed again at
            // once.
            mAdIsPlay = false;
            Debug.Log("看广告获取魂火计时器 出错");
        }
    }
    #endregion
    #endregion
    #region 绑定账号
    /// <summary>
    /// 绑定账号
    /// </summary>
    public void OnBindUser()
    {
        // Account and password go straight to the GameSetting bind coroutine.
        StartCoroutine(GameSetting.OnUserBind(mAccount.text, mPassword.text));
    }

    /// <summary>
    /// 打开绑定页面
    /// </summary>
    public void OpenBindPage()
    {
        mBindPage.SetActive(true);
        mBindPage.GetComponent<UiMenu>().enabled = true;
    }
    /// <summary>
    /// 获取玩家信息
    /// </summary>
    public void OnGetUserInfo()
    {
        StartCoroutine(GameSetting.GetUserInfo());
    }
    #endregion

    #region 皮肤相关
    /// <summary>
    /// 白刃按钮按下
    /// </summary>
    public void OnBaiRenButtonDown()
    {
        // The role and skin handlers below pass straight through to GameSetting.
        GameSetting.OnBaiRenButtonDown();
    }
    /// <summary>
    /// 刀狂按钮按下
    /// </summary>
    public void OnDaoKuangButtonDown()
    {
        GameSetting.OnDaoKuangButtonDown();
    }
    /// <summary>
    /// 雪姬按钮按下
    /// </summary>
    public void OnXueJiButtonDown()
    {
        GameSetting.OnXueJiButtonDown();
    }
    /// <summary>
    /// 解封皮肤按钮与跨屏按钮属性升级
    /// </summary>
    public void OnHuanHuaButtonDown()
    {
        // The button path passes false; the ad reward path in SkinAdReward passes true.
        GameSetting.OnUpgradeSkinButtonDown(false);
    }
    #endregion

    #region 新年皮肤
    public void OnChangeRoleOfNewYear(int roleIndex)
    {
        // New-year roles 15, 16 and 17 show the collected-word panel with offsets 4, 8 and 0 into
        // mNewYearFontArrary; the value panel, upgrade button and ad unlock button hide. Other
        // roles change nothing here.
        if (roleIndex == 15 || roleIndex == 16 || roleIndex == 17)
        {
            skinValue.SetActive(false);
            button_UpgradeSkin.gameObject.SetActive(false);
            _instance.mAdJieFengBtn.SetActive(false);
            mNewYearFontUi.SetActive(true);

            if (roleIndex== 15)
            {
                OnChangeNewYearWord(4);
            }
            else if (roleIndex == 16)
            {
                OnChangeNewYearWord(8);
            }
            else if (roleIndex == 17)
            {
                OnChangeNewYearWord(0);
            }
        }
    }
    public void OnChangeNewYearWord(int index)
    {
        // Fills slots "word01" to "word04" from entries index to index+3. Collected words show at
        // full alpha and missing ones at 0.4; for example, index 8 covers entries 8 to 11.
        for (int i = 0; i < 4; i++)
        {
            Color temp = mNewYearFontUi.transform.Find("word0" + (i+1)).GetComponentInChildren<Text>().color;
            mNewYearFontUi.transform.Find("word0" + (i + 1)).GetComponentInChildren<Text>().text = GameSetting.GetNewYearFont(i + index);
            if(GameSetting.mNewYearFontArrary[i+ index])
            {
                temp.a = 1;
                mNewYearFontUi.transform.Find("word0" + (i + 1)).GetComponentInChildren<Text>().color = temp;
            }
            else
            {
                temp.a = 0.4f;
                mNewYearFontUi.transform.Find("word0" + (i + 1)).GetComponentInChildren<Text>().color = temp;
            }
        }
    }
    /// <summary>
    /// 新年活动角色解封点击
    /// </summary>
    public void OnNewYearSkinJieFeng()
    {
        // The bool overload runs first as the argument, so its animation has started when
        // GameSetting receives the result.
        if(MyWeaponGM._instance.roleNum == 15)
        {
            GameSetting.OnUpgradeSkinButtonDownForNewYear(OnNewYearSkinJieFeng(4));
        }
        if (MyWeaponGM._instance.roleNum == 16)
        {
            GameSetting.OnUpgradeSkinButtonDownForNewYear(OnNewYearSkinJieFeng(8));
        }
        if (MyWeaponGM._instance.roleNum == 17)
        {
            GameSetting.OnUpgradeSkinButtonDownForNewYear(OnNewYearSkinJieFeng(0));
        }



    }
    public bool OnNewYearSkinJieFeng(int index)
    {
        Tween tw = null;
        // Returns false without animating if any of the four words is missing.
        for (int i = 0; i < 4; i++)
        {
            if (!GameSetting.mNewYearFontArrary[i + index])
            {
                return false;
            }
        }
        for (int i = 0; i < 4; i ++)
        {
            // All four words fly to the unlock button's local position over 2 s with exponential
            // ease-in.
            tw = mNewYearFontUi.transform.Find("word0" + (i + 1)).gameObject.transform.DOLocalMove(new Vector3(mNewYearFontUi.transform.Find("jiefenbtn").gameObject.transform.localPosition.x, mNewYearFontUi.transform.Find("jiefenbtn").gameObject.transform.localPosition.y, mNewYearFontUi.transform.Find("jiefenbtn").gameObject.transform.localPosition.z),2f)
                .SetEase(Ease.InExpo);
        }

        mNewYearFontUi.transform.Find("刃心_新年收集").gameObject.transform.GetComponent<ParticleSystem>().Play();

        // The four tweens share one duration, so the completion handler on the last one runs when
        // all of them land.
        tw.OnComplete(OnNewYearJieFengComplete);
        return true;
    }
    /// <summary>
    /// 新年活动解封字缩放完成
    /// </summary>
    public void OnNewYearJieFengComplete()
    {
        // The collection particle stops and the completion particle on the role description panel
        // starts.
        mNewYearFontUi.transform.Find("刃心_新年收集").gameObject.transform.GetComponent<ParticleSystem>().Stop();
        playerDesMenuUi.transform.Find("刃心_新年收集完成").gameObject.transform.GetComponent<ParticleSystem>().Play();
        StartCoroutine(OnNewYearJieFengCompleteDelay());
    }
    IEnumerator OnNewYearJieFengCompleteDelay()
    {
        // After 0.3 s the normal skin controls return and each word slot goes back to its saved
        // position, ready for the next view.
        yield return new WaitForSeconds(0.3f);

        _instance.mNewYearFontUi.SetActive(false);
        _instance.skinValue.SetActive(true);
        _instance.button_UpgradeSkin.gameObject.SetActive(true);
        _instance.mAdJieFengBtn.SetActive(true);
        for (int i = 0; i < 4; i++)
        {
            mNewYearFontUi.transform.Find("word0" + (i + 1)).gameObject.GetComponent<RectTransform>().localPosition = mNewWordPosArrary[i];
        }
    }
    #endregion

    #region 属性变动
    /// <summary>
    /// 清除威望判定
    /// </summary>
    public void OnRxUpdateClearScore()
    {
        // One-time score reset guarded by "clearUpdate10": a nonzero best score is zeroed along
        // with its task value and the timed best, the user record is saved and a notice shows.
        if (PlayerPrefs.GetInt("clearUpdate10", 0) == 0 && GameSetting.maxscore != 0)
        {
            taskManager.mytaskList[0].currentvalue = "0";
            GameSetting.maxscore = 0;
            _instance.maxscore.text = "0";
            loadscence.myuser.userTaskList = LitJson.JsonMapper.ToJson(taskManager.mytaskList);

            GameSetting.timeModMaxScore = 0;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("timeModMaxScore", 0);
            loadscence.mSaveUser(false);
            PlayerPrefs.SetInt("clearUpdate10", 1);
            _instance.Tip("因为旧版本和新版本分数差异过大，为了保持公平，分数将进行重置分數，对您造成的不便我们深表歉意。");
        }
        // The flag is also set when the score was already 0, so the reset never runs later.
        PlayerPrefs.SetInt("clearUpdate10", 1);
    }
    /// <summary>
    /// 老体验服皮肤数值改变
    /// </summary>
    public void OnSkinPropertyLanguageChange()
    {
        // Each skin's property list is rewritten into the current language and then saved.
        SetSkinPropertyLanguage(GameSetting.list_baiRen_WuMian1);
        SetSkinPropertyLanguage(GameSetting.list_baiRen_BaiQi2);
        SetSkinPropertyLanguage(GameSetting.list_baiRen_ZiLong);
        SetSkinPropertyLanguage(GameSetting.list_baiRen_GuiRen);
        SetSkinPropertyLanguage(GameSetting.list_baiRen_ShenCha);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_TuFu1);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_SiShen2);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_XuChu);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_GuiWu);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_YuLei);
        SetSkinPropertyLanguage(GameSetting.list_xueJi_BaiLing1);
        SetSkinPropertyLanguage(GameSetting.list_xueJi_HeiGuaFu2);
        SetSkinPropertyLanguage(GameSetting.list_xueJi_WeiZhi);
        SetSkinPropertyLanguage(GameSetting.list_xueji_GuiJi);
        SetSkinPropertyLanguage(GameSetting.list_xueji_ChuXi);
        GameSetting.SaveHuanHuaValue();
    }
    public void SetSkinPropertyLanguage(string[] myStrArrary)
    {
        for (int i = 0; i < myStrArrary.Length; i++)
        {
            if (myStrArrary[i] != null)
            {
                // Entries are a name and a value joined by 'x'. With more than one 'x' every part
                // but the last rejoins into the name; for example, "axbx3" gives name "axb" and
                // value "3".
                var subStr = myStrArrary[i].Split('x');
                if (subStr.Length > 2)
                {
                    for (int j = 1; j < subStr.Length - 1; j++)
                    {
                        subStr[0] += "x" + subStr[j];
                    }
                    subStr[1] = subStr[subStr.Length - 1];
                }

                string translatedName = "";
                // The name is looked up in the normal-property terms, then the skill terms; if
                // neither matches, the stored name stays as it is.
                for (int j = 0; j < text_SkinNrmal.Length; j++)
                {
                    translatedName = GetSkinLanguage(subStr[0], text_SkinNrmal[j]);
                    if (translatedName != "")
                    {
                        break;
                    }
                }
                if (translatedName == "")
                {
                    for (int j = 0; j < text_SkinSkill.Length; j++)
                    {
                        translatedName = GetSkinLanguage(subStr[0], text_SkinSkill[j]);
                        if (translatedName != "")
                        {
                            break;
                        }
                    }
                }
                if (translatedName == "")
                {
                    translatedName = subStr[0];
                }
                // The entry is rebuilt as the translated name, 'x', then the value.
                myStrArrary[i] = translatedName + "x" + subStr[1];
            }
        }
        Debug.Log(" " + mLanguageSource.GetTermData(text_SkinNrmal[2].GetComponent<Localize>().mTerm).Languages[PlayerPrefs.GetInt("language")]);

    }
    public string GetSkinLanguage(string mStr, Text mText)
    {
        // The name is compared with the first seven language columns of the label's term. A match
        // in any of them returns the text for the current language, so an entry saved in any
        // language converts; no match returns "".
        for (int i = 0; i < 7; i++)
        {
            Debug.Log(mLanguageSource.GetTermData(mText.GetComponent<Localize>().mTerm).Languages[i]);
            if (mStr == mLanguageSource.GetTermData(mText.GetComponent<Localize>().mTerm).Languages[i])
            {
                return mLanguageSource.GetTermData(mText.GetComponent<Localize>().mTerm).Languages[mLanguageSource.GetLanguageIndex(LocalizationManager.CurrentLanguage)];
            }
        }
        return "";
    }
    #endregion
    void OnDestroy()
    {
        // Kills the ad countdown so its callbacks do not run after this object is gone.
        if (timer != null)
        {
            timer.Kill();
        }
    }

    #region 新年活动
    public void OpenNewYearPanel()
    {
        NewYearPanel.SetActive(true);
        // The UiMenu component is enabled on opening; closing only disables that component.
        NewYearPanel.GetComponent<UiMenu>().enabled = true;
    }

    public void ClosedNewYearPanel()
    {
        NewYearPanel.GetComponent<UiMenu>().enabled = false;
    }
    public void LiPingSwitch(bool mSwitch)
    {

        // The gift and illustration buttons show only for saved language 0 or 6.
        if (PlayerPrefs.GetInt("language") == 0||PlayerPrefs.GetInt("language") == 6)
        {
            _instance.giftButton.SetActive(true);
            _instance.kezhanButton.SetActive(true);
        }
        else
        {
            _instance.giftButton.SetActive(false);
            _instance.kezhanButton.SetActive(false);
        }


    }
    #endregion
    /// <summary>
    /// 检验订单按钮
    /// </summary>
    public void OnCheakdingdan()
    {
        // Shows the purchase loading menu while loadscence checks pending orders.
        _instance.iapLoadingmemu.SetActive(true);
        loadscence._instance.myCheakdingdan();
    }

    /// <summary>
    /// 新的广告属性
    /// </summary>
    public void _WatchAdForLiLian()
    {
        // Each ad request below clears all flags, sets its own and shows the ad.
        ClearAdSwitch();
        isLiLianAd = true;
        ShowAd();
    }
    public void _WacthAdForBoss()
    {
        ClearAdSwitch();
        isBossAd = true;
        ShowAd();
    }
    public void _WacthAdForZhaoYu()
    {
        ClearAdSwitch();
        isZhaoYuAd = true;
        ShowAd();
    }
    public void _WacthAdForSkin()
    {
        ClearAdSwitch();
        isSkinAd = true;
        ShowAd();
    }
    public void _WacthAdForHunHuoBuZu()
    {
        ClearAdSwitch();
        isHunHuoBuZuAd = true;
        ShowAd();
    }
    public void _WatchAdForFuWenGift()
    {
        ClearAdSwitch();
        isFuWuAd = true;
        ShowAd();
    }
    public void _WatchForHeroGift()
    {
        ClearAdSwitch();
        isHeroGiftAd = true;
        ShowAd();
    }
    public void _WatchForBossUpdate()
    {
        ClearAdSwitch();
        isUpdateBossAd = true;
        ShowAd();
    }

    void WatchTvAward(bool istrue)
    {
        if (istrue == true)
        {
            // Adds 300 currency; for example, 1200 becomes 1500. The user record is synced and
            // saved, the view is reported, the award plays, and the 15-second ad countdown starts.
            GameSetting.hunhuonum = GameSetting.hunhuonum + 300;                        
            loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
            _instance.iaphunhuonum.text = GameSetting.hunhuonum.ToString();
            loadscence.mSaveUser(false);
            StartCoroutine(GameSetting.OnWatchAd("watchTV"));
            mGetAwardAnimator.SetTrigger("getAward");
            au_huodegaojifuwen.Play();
            mAdIsPlay = true;
            AdTimer();
        }
    }
    /// <summary>
    /// 解除历练模式封印
    /// </summary>
    void LiLianAdReward(bool istrue)
    {
        if (istrue == true)
        {
            // Stores the unlock pref that OpenPlayModleMenu checks, and removes the cover at once.
            PlayerPrefs.SetInt("lilianUnLock", 1);
            liLianDangban.SetActive(false);
            loadscence.mSaveUser(false);
        }
    }
    /// <summary>
    /// 解除Boss模式封印
    /// </summary>
    void BossAdReward(bool istrue)
    {
        if (istrue == true)
        {
            // Same pattern for boss mode, with "bossUnLock".
            PlayerPrefs.SetInt("bossUnLock", 1);
            bossDangBan.SetActive(false);
            loadscence.mSaveUser(false);
        }
    }
    /// <summary>
    /// 皮肤解锁
    /// </summary>
    void SkinAdReward(bool istrue)
    {
        if (istrue == true)
        {
            // Upgrades the selected skin through the ad path (true) and saves.
            GameSetting.OnUpgradeSkinButtonDown(istrue);
            loadscence.mSaveUser(false);
        }
    }
    /// <summary>
    /// 兵器奖励
    /// </summary>
    /// <param name="istrue"></param>
    void ZhaoYuReward(bool istrue)
    {
        if (istrue)
        {
            MyWeaponGM._instance.GetWeapon();
            loadscence.mSaveUser(false);
        }
    }
    /// <summary>
    /// 英雄奖励
    /// </summary>
    /// <param name="istrue"></param>
    void HeroGiftAdReward(bool istrue)
    {
        if (istrue)
        {
            // Unlocks a random skin, then reopens the role page so playertitle holds the unlocked
            // role's name for the message.
            GameSetting.RandUnLockSkin();
            _OnlevelButtondown();
            mAwardTipAni.SetTrigger("getAward");
            mAwardTipText.text = "恭喜你解锁" + playertitle.text + "!";
            loadscence.mSaveUser(true);
            long currentTime = GameSetting.getCurrentTime();
            // The next daily award is due 24 hours (60*60*24) from now, and the button hides until
            // InitMyDayAward sees that time pass.
            long targetTime = currentTime + 60 * 60 * 24;
            Debug.LogWarning("currentTime = " + currentTime + "NextTime =" + targetTime);
            PlayerPrefs.SetString("NextTime", targetTime + "");
            mDayAwardBtn.SetActive(false);

            
            loadscence.mSaveUser(false);
        }
    }
    /// <summary>
    /// 魂火不足
    /// </summary>
    /// <param name="istrue"></param>
    void HunHuoBuZuReward(bool istrue)
    {
        if (istrue)
        {
            // Adds 300 currency and updates every label that shows it: the purchase label, the
            // rune page and the weapon page. The shortage menu closes.
            GameSetting.hunhuonum = GameSetting.hunhuonum + 300;
            loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
            _instance.iaphunhuonum.text = GameSetting.hunhuonum.ToString();
            loadscence.mSaveUser(false);

            mAwardTipAni.SetTrigger("getAward");
            mAwardTipText.text = "获得300魂火!";


            
            myfuwen._instance.hunhuobuzuMemu.SetActive(false);
            myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum.ToString();
            iaphunhuonum.text = GameSetting.hunhuonum.ToString();
            MyWeaponGM._instance.weaponuiManager.hunHuoNum.text = GameSetting.hunhuonum.ToString();
            loadscence.mSaveUser(false);
        }
    }

    /// <summary>
    /// 初始化每日奖励
    /// </summary>
    void InitMyDayAward()
    {
        bool isGetDayAward = false;
        bool isUnLock30Skin = false;
        long currentTime = GameSetting.getCurrentTime();//现在时间戳
        // A missing "NextTime" parses as 0, so the award is available on first check.
        long targetTime = long.Parse(PlayerPrefs.GetString("NextTime", "0"));//下一次可领取的时间戳
        //超过了时间
        
        if (currentTime >= targetTime)
        {
            isGetDayAward = true;
        }
        //判断是否解锁所有皮肤
        for (int i = 0; i < GameSetting.jiesuoSkin.Length-3; i++)
        {
            if(GameSetting.jiesuoSkin[i] == false)
            {
                isUnLock30Skin = false;
                break;
            }
            isUnLock30Skin = true;
        }
        // The button shows when the due time has passed and at least one checked skin is still
        // locked.
        if(isGetDayAward == true && isUnLock30Skin == false)
        {
            mDayAwardBtn.SetActive(true);
        }
        else
        {
            mDayAwardBtn.SetActive(false);
        }
        Debug.LogWarning("currentTime =" + currentTime + "targetTime =" +targetTime + "isUnLock =" + isUnLock30Skin );
    }

    /// <summary>
    /// 符文赠予
    /// </summary>
    /// <param name="istrue"></param>
    void FuWuAward(bool istrue)
    {
        if (istrue)
        {
            // Opens the level page and then the rune-making page before adding the rune, so the
            // new rune lands in a visible list.
            _OnlevelButtondown();
            OnMakefuwenButtondown();
            StartCoroutine(myfuwen._instance.AddFuWenAward());
            mAwardTipAni.SetTrigger("getAward");
            mAwardTipText.text = "恭喜你获得新符文!";
            loadscence.mSaveUser(false);
        }
    }
    void UpdateBoss(bool istrue)
    {
        if (istrue)
        {
            // Ad-paid boss refresh: the same rotation and flag clearing as the currency refresh,
            // with no cost.
            GameSetting.bossModeIndex = GameSetting.bossModeIndex + 1;
            if (GameSetting.bossModeIndex > 4)
            {
                GameSetting.bossModeIndex = 0;
            }
            PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
            boss_Time_Text.text = "";

            loadscence.mSaveUser(true);
            bossTip.GetComponent<TipPanel>().HidePanel(0);
            BossModeChange();
            PlayerPrefs.SetInt("isBossStart", 0);
            GameSetting.isBossStart = false;
            PlayerPrefs.SetInt("isBossShoulie", 0);
            GameSetting.isBossShoulie = false;
            mBossUpdateBtn.SetActive(false);

            loadscence.mSaveUser(false);
        }
    }

    #region 强制引导活动

    public void QiangZhiYingDao()
    {
        // Runs only while "fristGame" is exactly 1, meaning after the first run and before a
        // difficulty choice sets it to 2. The start button moves under the guide holder and the
        // xiaren highlight shows.
        if (PlayerPrefs.GetInt("fristGame") == 1)
        {
            mQzYingDaoGameMenu.SetActive(true);
            mStartBtn.transform.parent = mQZStart.transform;
            mXiaRenBtn.transform.GetChild(0).gameObject.SetActive(true);
            isQiangZhi = true;
            isQiangZhiXR = true;
        }

    }

    #endregion
}
