/*
 * Runs one play session in a Unity scene. Awake and Start pick the character, stats, level layout
 * and floor-generation counts for the active mode. Update then drains the life value each frame,
 * draws it across three pairs of sliders, runs the time-mode clock and steps through the game-over
 * sequence. Game over goes through task checks and achievement pop-ups, then an optional ad-revive
 * countdown, then a one-time settlement that saves records, score and hunhuo. Rewarded ads come
 * back through callbacks set in Awake and are routed by flags that the button which showed the ad
 * set. Restart and return-to-menu load scenes asynchronously and hold activation until a
 * transition animation is mostly done, then reset static counters shared with floorcreat and
 * creatfloor2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManger : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the instance that woke last. Code in this class also reaches its own fields
	/// through it, for example in Start and MyScreeEffect.
	/// </summary>
	public static GameManger _instance;

	/// <summary>
	/// OnRestart sets this to true. Nothing in this class reads it.
	/// </summary>
	public static bool Gameiskanguai = false;

	/// <summary>
	/// While true, Update forces the player animator's layer 1 to full weight on every frame, turns
	/// the player to 90 degrees about Y and switches scene fog off. The restart and menu paths
	/// clear it.
	/// </summary>
	public static bool Gameispanpa = false;

	/// <summary>
	/// While true, Update runs the game-over block on every frame. Awake, OnRestart, ReciveAd and
	/// the menu paths clear it. OnGameOver and OnAdRewardSucc set it.
	/// </summary>
	public static bool GameOver = false;

	/// <summary>
	/// Gates the revive countdown and settlement in Update. showcompletetask sets it after the
	/// pop-ups finish. The settlement branch clears it so that settlement runs only once.
	/// </summary>
	public static bool tongjifenshu = false;

	public static int player_num = 0;

	/// <summary>
	/// Settlement adds one fifth of the run score here, with integer division, so a score of 24
	/// adds 4.
	/// </summary>
	public static int coin = 0;

	public static float time_invincible = 7f;

	public static int num_cross = 16;

	/// <summary>
	/// Size of one life bar. num_lifetime is capped at three times this value, so 20 allows at most
	/// 60. InitPlayerData or InitTimeModePlayerDate sets it, some skins add 100 to it, and
	/// OnGameOver sets it to 100.
	/// </summary>
	public static float num_blood = 20f;

	public static float time_bosskill = 1.5f;

	public static int ATK = 100;

	public static bool GameStart = false;

	/// <summary>
	/// Seconds left on the revive countdown. Update only lowers it while it is above 1, and shows
	/// it cast to int, so starting from 6 the player sees 5, 4, 3, 2 and 1. OnJumpFuHuo sets it to
	/// zero to skip the wait.
	/// </summary>
	private float fuHuoTime = 6f;

	/// <summary>
	/// Revives left in this scene. The countdown appears only while this is 1, and ReciveAd lowers
	/// it, so a scene load allows at most one ad revive.
	/// </summary>
	private int num_fuhuo = 1;

	private GameObject mGameOverDangBan;

	private Animator mGameOverAnimator;

	// 钱界面上的关闭按钮
	private Button mMoneyClosedBtn;

	// 钱按钮
	private Button mMoneyBtn;

	[Header("游戏内文本翻译区域")]

	// 魂火
	public Text mFyHunHuoBZ;

	// 需要魂火
	public Text mFyXuYaoHunHuo;

	// 需要消耗
	public Text mFyXuYaoXiaoHao;

	// 结算界面——魂火
	public Text mFyHunHuo;

	// 结算界面——combo加成
	public Text mFyComboJiaCheng;

	// 结算界面——双倍魂火
	public Text mFyDoubleHunHuo;

	public int PresentEffect = 4;

	public GameObject JiuZiNewYearEffect;

	public int attack_num = 10;

	public int jump_num = 10;

	public GameObject enemyNianShou;

	private Tween scoreTw;

	public GameObject enemy;

	public int newYearWordNum;

	// 陈年BOSS加速度
	public float chenNianBossAddSpeed;

	public bool isChenNianBoss;

	/// <summary>
	/// Revives used in this run. The MyCheakData methods store it together with a new record.
	/// </summary>
	private int onceFuhuoNum;

	/// <summary>
	/// Seconds since Start. Update adds to it on every frame, including frames after game over.
	/// </summary>
	private float onceGameTime;

	public List<GameObject> cloudlist = new List<GameObject>();

	private bool reviveCheak;

	public GameObject dangban;

	public Animator getAwardAnimator;

	/// <summary>
	/// Set when the revive button shows an ad. The next reward goes to ReciveAd, and then this is
	/// cleared.
	/// </summary>
	private bool isRecive;

	/// <summary>
	/// Set when the double-hunhuo button shows an ad. AdRewardSuccess checks it to call
	/// HunHuoDoubleAd.
	/// </summary>
	private bool isHunHuoDouble;

	/// <summary>
	/// Set after a doubling has been paid out. From then on the double button returns without
	/// showing an ad.
	/// </summary>
	private bool ishunhuoDoubleSuccess = false;

	public GameObject juLiWanCheng;

	public GameObject yiGongWanCheng;

	/// <summary>
	/// Makes sure the win or defeat sound, and the success flags saved with it, happen only once
	/// per scene.
	/// </summary>
	private bool music_effectIsPlay;

	public Sprite[] AtkSprite;

	public Sprite[] JumpSprite;

	public Text ShouLieMode;

	public Text ModeText;

	/// <summary>
	/// Latch for the one-time part of the game-over block in Update. ReciveAd clears it so that a
	/// later game over runs that part again.
	/// </summary>
	public bool isChangeShowTotalAtk;

	public int showTotalAtkNum;

	public Text totalAtkNumTextShow;

	public Text totalAtkNumText;

	public Text ShortLevel;

	public GameObject defeatText;

	public GameObject winText;

	public GameObject TipMenu;

	public Text fuHuoTimeDaoJiShi;

	public GameObject fuHuoBtn;

	public Button[] myBtns;

	public GameObject xueLian_Text;

	public GameObject xiaRen_Text;

	public GameObject zhongRen_Text;

	public GameObject shangRen_Text;

	public GameObject jiaoCheng_Text;

	public GameObject jiSu_Text;

	public GameObject jiaoCheng;

	public GameObject jvLiText;

	public GameObject jiSuText;

	public GameObject playSkill_Ui;

	/// <summary>
	/// Seconds left in time mode, kept as an ObscuredFloat. Awake sets it to 100 and a revive sets
	/// it to 50. When it drops below zero, Update kills the player.
	/// </summary>
	public ObscuredFloat timeModeTimer;

	public bool timeModeShiWu;

	public Text timeModeTimer_Ui;

	public Material enmyMaterial;

	public bool isTimeMode;

	public Color[] enmyColor;

	public Color[] enmyColor1;

	/// <summary>
	/// isLoadMenu and isLoadCurrent make sure each asynchronous load starts only once, even though
	/// the methods that start them are polled on every frame.
	/// </summary>
	public bool isLoadMenu;

	public bool isLoadCurrent;

	public Light mLight;

	public Color[] lightcolor;

	public GameObject tipPanel;

	public Button jiuzi_tipButton;

	public int level_num;

	public AudioSource au_jiuzimusic;

	public Color[] lightAmbient;

	public ParticleSystem[] baiRenNormalAttackTexiao;

	/// <summary>
	/// Particle set used for the first character. ChoesPlayerSkin replaces this array reference
	/// with the array for the selected skin.
	/// </summary>
	public ParticleSystem[] bairenattacktexiao = new ParticleSystem[3];

	public ParticleSystem[] xueJiNormalAttackTexiao;

	public ParticleSystem[] xuejiattacktexiao = new ParticleSystem[3];

	public ParticleSystem[] daoKuangNormalAttackTexiao;

	public ParticleSystem[] daokuangattacktexiao = new ParticleSystem[4];

	public ParticleSystem[] baiRenWuMianAttackTexiao;

	public ParticleSystem[] baiRenBaiQiAttackTexiao;

	public ParticleSystem[] baiRenGuiRenAttackTexiao;

	public ParticleSystem[] baiRenShenChaAttackTexiao;

	public ParticleSystem[] daoKuangTuFuAttackTexiao;

	public ParticleSystem[] daoKuangSiShenAttackTexiao;

	public ParticleSystem[] daoKuangXuChuAttackTexiao;

	public ParticleSystem[] daoKuangGuiDaoAttackTexiao;

	public ParticleSystem[] daoKuangYuLeiAttackTexiao;

	public ParticleSystem[] xueJiBaiLingAttackTexiao;

	public ParticleSystem[] xuejiHeiGuaFuAttackTexiao;

	public ParticleSystem[] xuejiHeiSunShngXiangAttackTexiao;

	public ParticleSystem[] xuejiGuiJiAttackTexiao;

	public ParticleSystem[] xuejiChuXiAttackTexiao;

	public Text suiPianText;

	public GameObject[] myplayer;

	public Avatar[] avatarRole;

	public GameObject[] skinRole;

	public Animator[] animatorRole;

	/// <summary>
	/// Number of flips made through JiuZiFlop in this scene. The cost of the next flip is based on
	/// it.
	/// </summary>
	public ObscuredInt jiuZiFlopNum;

	public ObscuredInt jiuZiCost;

	public Text BossCostNum;

	public Text hunhuo_text;

	/// <summary>
	/// Reload of the current scene. loadScene creates it with activation held, and OnRestart
	/// releases it.
	/// </summary>
	private AsyncOperation async;

	private AsyncOperation asyncMenu;

	/// <summary>
	/// hunhuo collected during the run. SettleScore adds a tier bonus to it, settlement adds it to
	/// GameSetting.hunhuonum, and HunHuoDoubleAd may double it.
	/// </summary>
	public ObscuredInt shoujihunhuonum = 0;

	public bool isBossScence;

	public GameObject adLoad;

	/// <summary>
	/// Set by the speed-hack detector callback registered in Start.
	/// </summary>
	private bool _cheated;

	public GameObject playButton;

	private string adScence;

	public bool isFocus = true;

	public Text pauseDaoJiShi;

	public GameObject PauseText;

	public GameObject xinshouzhidaomemu;

	public bool fristOpenGame;

	public Text fanyi_attack;

	public Text fanyi_jump;

	public static float num_lifeRecoverSpeed;

	public static float num_skillRecoverSpeed;

	public static float bairenkilltime;

	public static float daokuangkilltime;

	public static float xuejikilltime;

	public GameObject fuhuo;

	public GameObject pingjiamemu;

	public GameObject MemuGameover;

	public GameObject gamememu;

	public Slider slider_lifetime_01;

	public Slider slider_lifetime_02;

	public Slider slider_lifetime_03;

	public Slider slider_lifetime_04;

	public Slider slider_lifetime_05;

	public Slider slider_lifetime_06;

	/// <summary>
	/// Current life, shared as a static. It runs from 0 to three times num_blood: each slider pair
	/// shows one num_blood-sized band, and the ring images show the ratio to num_blood.
	/// </summary>
	public static float num_lifetime;

	public Image image_leftlifetime;

	public Image image_rightlifetime;

	private bool admobistrue = false;

	// 是否开始减损血量
	public bool lifetime;

	public Text money;

	/// <summary>
	/// Time since the ring images were last updated. Update redraws them once a second and then
	/// resets this.
	/// </summary>
	private float flo_time;

	// 计时器
	public float MyTime;

	public float EffectTime;

	// 返回次数
	private int back_num;

	// 关卡内容
	public GameObject[] gamelevel;


	// 天空颜色
	public Color[] Skycolor;

	// 目标场景颜色
	public Color targetSkycolor;

	//云
	public Material mycloud;

	public Material blackrenzhe;


	public GameObject arrowsAttack;

	public GameObject arrowsJump;

	public GameObject AttackButMask;

	public GameObject JumpButMaks;

	public GameObject AttackBtn;

	public GameObject JumpBtn;

	public GameObject AttackBtn2;

	public GameObject JumpBtn2;

	public GameObject myfog;

	public GameObject myweather;

	public GameObject mysnow;

	public GameObject myshuye;

	public Material myfogcolor;

	public GameObject level1fog;

	public GameObject level2fog;

	public GameObject level3fog;

	public string ADscence;

	public GameObject rewardCoin;

	public GameObject[] cloud;

	public ParticleSystem jumptexiao;


	// 转场动画
	public Animator qiehuanchangjin;

	/// <summary>
	/// Once isqiehuanchangjin sets this, Update calls it again on every frame until the menu scene
	/// takes over.
	/// </summary>
	private bool ischangjinqiehuan = false;

	/// <summary>
	/// Set by the restart button. Update then calls OnRestart on every frame until the reloaded
	/// scene activates.
	/// </summary>
	private bool isRestart = false;

	public GameObject cameraraodong;

	public Text nextlevledes;

	public Text nextlevlenum;

	public Text shoujihunhuotext;

	public Animator hunhuoshouji;

	public AudioSource[] au_playerchuchang;

	public AudioSource[] BGM;

	public AudioSource[] jisui;

	public AudioSource[] au_Shiwu;

	public AudioSource[] au_die;

	public AudioSource[] au_lianji;

	public AudioSource au_neardie;

	public AudioSource au_chixueping;

	public AudioSource au_chuansuostar;

	public AudioSource au_chuansuoend;

	public AudioSource au_zidantimer;

	public AudioSource au_shoujihunhuo;

	public AudioSource au_yuye;

	public AudioSource au_xuefeng;

	public AudioSource au_bairenskill;

	public AudioSource au_daokuangskill;

	public AudioSource au_xuejiskill;

	public AudioSource au_chengjiu;

	public AudioSource au_score;

	public AudioSource au_baiji;

	public AudioSource au_qianji;

	public AudioSource au_win;

	public AudioSource au_defeat;

	public GameObject achievementpanel;

	public GameObject achievements;

	public bool completetaskistrue = false;

	public int meony;

	private Tweener tw;

	public int lastlevel;

	/// <summary>
	/// One tween for each BGM layer, from 0 to 7. Each is killed before a new fade starts, so two
	/// fades never fight over the same volume.
	/// </summary>
	private Tween music0;

	private Tween music1;

	private Tween music2;

	private Tween music3;

	private Tween music4;

	private Tween music5;

	private Tween music6;

	private Tween music7;

	private bool playershout1 = false;

	private bool playershout2 = false;

	private bool playershout3 = false;

	public GameObject xinjilu;

	public GameObject texiao;

	public Sprite[] ui_shiwuimage;

	public Sprite[] ui_lianjiimage;

	public Image ui_shiwu;

	public Image ui_lianji;

	public Image ui_gameoverlianji;

	public GameObject frist_juanzhouMemu;

	public GameObject frist_wudiMemu;

	public GameObject frist_xuepingMemu;

	public GameObject frist_flyMemu;

	public GameObject mMusic;

	public GameObject mMuEffect;

	public bool isPause;

	/// <summary>
	/// Time scale saved when the game is paused. PauseDaoJiShi restores it after the countdown.
	/// </summary>
	public static float gmeTimeScale;

	/// <summary>
	/// Chooses the win or defeat screen. It also doubles the score shown in ChangeNumber and the
	/// score entered for task 0.
	/// </summary>
	public bool isSuccess;

	private int _target;

	private float temp;

	private float ok;

	private int addnum;

	private int cha;

	/// <summary>
	/// Shown total-attack value. ChangeNumber tweens it from showTotalAtkNum down to 0, and
	/// UpdateScore copies it into the text.
	/// </summary>
	private float tempa;

	/// <summary>
	/// While true, UpdateScore copies the running tweens into the score and total-attack texts on
	/// every frame.
	/// </summary>
	private bool isChangeScoree;

	/// <summary>
	/// Score shown on the game-over screen. ChangeNumber tweens it from the raw run score up to the
	/// final score.
	/// </summary>
	private int score;

	/// <summary>
	/// Number of levels needed to win. The defeat screen shows this minus the levels reached. Start
	/// sets it per mode: 1, 3, 8 or 26, or keeps 20.
	/// </summary>
	public int targetLevelNum = 20;

	private void Awake()
	{
		// Turns off Unity's logger, so the Debug.Log calls in this class write nothing at run
		// time.
		Debug.unityLogger.logEnabled = false;
		Debug.Log("GameMnagers......");
		// Starts the scene's reveal transition, which ChangeScence plays at the end of the first
		// frame.
		StartCoroutine(ChangeScence());
		// Every button in myBtns reports to OnBtnClick, which disables the others until RecoverBtn
		// runs.
		UITool.AddBtnsLisener(myBtns, OnBtnClick);
		// Time mode uses fixed stats, hides the skill UI and starts a 100 s clock. Every other
		// mode takes per-character stats from GameSetting.
		isTimeMode = GameSetting.isTimeMode;
		if (!isTimeMode)
		{
			InitPlayerData();
			Debug.Log(num_blood + "!!!!@@@@InitPlayerData();");
		}
		else
		{
			InitTimeModePlayerDate();
			playSkill_Ui.SetActive(false);
			timeModeTimer_Ui.gameObject.SetActive(true);
			timeModeTimer = 100f;
		}
		Application.targetFrameRate = 60;
		// Assigned before Start runs, because Start and the methods it calls read fields through
		// _instance.
		_instance = this;
		ChoesPlayer();
		MyLanguageSetImageUI(PlayerPrefs.GetInt("language"));
        
		// When ads are allowed, a failed video shows TipMenu. A closed video that earned its
		// reward first runs OnAdRewardSucc and then AdRewardSuccess. The TGSDK path reaches the
		// same dispatch through AdsExternalCall.
		if(SDKManager.IsCanShowAD()){
			MonoSingleton<DSDKManager>.Instance.adLock = this.adLoad;
			MonoSingleton<DSDKManager>.Instance.onShowVideoAdFailed = (msg) => {
				if(TipMenu != null){
					TipMenu.GetComponent<UiMenu>().enabled = true;
					TipMenu.SetActive(true);
				}
			};

			MonoSingleton<DSDKManager>.Instance.onVideoAdClose = (adInfo) => {
				if(adInfo.couldReward){
					this.OnAdRewardSucc();
					this.AdRewardSuccess();
				}
			};
			TGSDKHandle.SetLockGo(this.adLoad);
			TGSDKHandle.SetTipMenu(this.TipMenu);
			TGSDKHandle.AdRewardSuccessCallback(AdsExternalCall);
		}else{
			// Without ads, the money entry of the game-over menu is hidden, so no double-reward
			// offer appears.
			SetAdBtnGo();
		}

		GameOver = false;
		mGameOverAnimator = MemuGameover.GetComponent<Animator>();
		// The close button is a child named ClosedBtn under the money text's parent. In the
		// tutorial it returns to the menu; otherwise it only closes the game-over overlay.
		mMoneyClosedBtn = money.transform.parent.Find("ClosedBtn").GetComponent<Button>();
		mMoneyBtn = money.transform.parent.GetComponent<Button>();
		if(GameSetting.isJiaoCheng){
			mMoneyClosedBtn.onClick.AddListener(_OnmemuButtonDown);
		}else{
			mMoneyClosedBtn.onClick.AddListener(ClosedGameOverDangBan);
		}
		// Transform.Find returns null when no child has that name, so this line needs the
		// gameoverDangBan child to exist under MemuGameover.
		mGameOverDangBan = MemuGameover.transform.Find("gameoverDangBan").gameObject;
	}

	/// <summary>
	/// Hides the money child of the game-over menu if it exists, for builds or states where ads
	/// cannot be shown.
	/// </summary>
	private void SetAdBtnGo(){
		Transform mMoneyTransform = MemuGameover.transform.Find("money");
		if(mMoneyTransform != null){
			mMoneyTransform.gameObject.SetActive(false);
		}
	}

	private void Start()
	{
		// These per-run counters go into the saved record data if the run sets a new best.
		onceFuhuoNum=0;
		onceGameTime=0;
		reviveCheak=false;
		InitModeText();
		GameSetting.debugmyvalue();
		// ChoesPlayerSkin may add 100 to num_blood, so it must run before num_lifetime is filled
		// from num_blood on the next line.
		ChoesPlayerSkin();
		num_lifetime = num_blood;
		playercontrol._instance.InitPlayer();
		if (!Uimanager.musicistrue)
		{
			mMusic.SetActive(false);
		}
		if (!Uimanager.soundeffect)
		{
			mMuEffect.SetActive(false);
		}
		// The detector calls OnSpeedHackDetected when it reports a speed change.
		SpeedHackDetector.StartDetection(OnSpeedHackDetected);
		Quality();
		xinjilu.SetActive(false);
		mycloud.color = Skycolor[0];
		blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
		if (!isBossScence)
		{
			if (PlayerPrefs.GetInt("fristOpenGame") == 1)
			{
				fristOpenGame = false;
			}
			else
			{
				fristOpenGame = true;
			}
		}
		MyTime = 0f;
		if (Uimanager.musicistrue)
		{
			transform.GetComponent<AudioSource>().Play();
		}
		// Each slider holds one band of num_blood. The six sliders are three pairs, so together
		// they show up to three times num_blood.
		slider_lifetime_01.maxValue = num_lifetime;
		slider_lifetime_02.maxValue = num_lifetime;
		slider_lifetime_03.maxValue = num_lifetime;
		slider_lifetime_04.maxValue = num_lifetime;
		slider_lifetime_05.maxValue = num_lifetime;
		slider_lifetime_06.maxValue = num_lifetime;
		// The first matching mode wins. Tutorial also halves the life drain through kouXueNum 0.5.
		// The three ranked modes resume from the level saved at their last settlement.
		if (isBossScence)
		{
			targetLevelNum = 1;
			Debug.Log("BoSS模式");
		}
		else if (GameSetting.isJiaoCheng)
		{
			targetLevelNum = 1;
			floorcreat.num_creatfloor2chushi = 45;
			floorcreat.num_creatfloor2add = 0;
			GameSetting.kouXueNum = 0.5f;
			Debug.Log("教程模式");
		}
		else if (GameSetting.isXiaRen)
		{
			playercontrol._instance.cruentlevel = PlayerPrefs.GetInt("xiarenchooeslevel_num", 0);
			targetLevelNum = 3;
			floorcreat.num_creatfloor2chushi = 100;
			floorcreat.num_creatfloor2add = 100;
			Debug.Log("下忍模式");
		}
		else if (GameSetting.isZhongRen)
		{
			playercontrol._instance.cruentlevel = PlayerPrefs.GetInt("zhongrenchooeslevel_num", 0);
			targetLevelNum = 8;
			floorcreat.num_creatfloor2chushi = 150;
			floorcreat.num_creatfloor2add = 150;
			Debug.Log("中忍模式");
		}
		else if (GameSetting.isShangRen)
		{
			playercontrol._instance.cruentlevel = PlayerPrefs.GetInt("shangrenchooeslevel_num", 0);
			targetLevelNum = 26;
			floorcreat.num_creatfloor2chushi = 150;
			floorcreat.num_creatfloor2add = 150;
			Debug.Log("上忍模式");
		}
		else if (GameSetting.isXueLianMode)
		{
			playercontrol._instance.cruentlevel = GameSetting.chooeslevel_num;
		}else if(GameSetting.is100S){
			// In the 100 S mode the whole life-bar group, the grandparent of the first slider, is
			// hidden.
			_instance.slider_lifetime_01.transform.parent.parent.gameObject.SetActive(false);
			floorcreat.num_creatfloor2chushi = 100;
			floorcreat.num_creatfloor2add = 100;
		}
		// Only non-boss scenes build a level with Initfloor. A ZhiNian boss scene only sets the
		// texture offset of blackrenzhe.
		if (!isBossScence)
		{
			Initfloor();
		}
		else if (BossManager._instance.isZhiNianBoss)
		{
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
		}
	}

	/// <summary>
	/// Waits for the end of the first frame before playing the reveal transition from its start.
	/// </summary>
	public IEnumerator ChangeScence(){
		yield return new WaitForEndOfFrame();
		qiehuanchangjin.Play("qiehuanchangjin2", 0, 0f);
	}
	private void Update()
	{
		// Transitions are polled: each call checks whether the cover animation has passed 80 %
		// before it resets state and lets the loaded scene activate.
		if (ischangjinqiehuan)
		{
			isqiehuanchangjin();
		}
		if (isRestart)
		{
			OnRestart();
		}
		UpdateScore();
		onceGameTime += Time.deltaTime;
		Changeleftandright();
		// The time-mode clock starts only after the player's first attack and pauses while the
		// player is flying.
		if (isTimeMode && !playercontrol._instance.isfly)
		{
			if ((float)timeModeTimer > 0f && playercontrol._instance.onecattack)
			{
				timeModeTimer = (float)timeModeTimer - Time.deltaTime;
				timeModeTimer_Ui.text = timeModeTimer.ToString("f1") + "s";
			}
		}
		// The clock is only lowered in time mode. Once it is negative, this block repeats on each
		// frame until GameOver is set: it refills life to 20, greys out and disables the revive
		// button, and kills the player.
		if ((float)timeModeTimer < 0f && !GameOver)
		{
			num_lifetime = 20f;
			fuhuo.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
			fuhuo.GetComponent<Button>().enabled = false;
			jvLiText.SetActive(false);
			playercontrol._instance.Playerdie();
		}
		if (isBossScence)
		{
			hunhuo_text.text = GameSetting.hunhuonum.ToString();
			suiPianText.text = GameSetting.suiPianNum.ToString();
		}
		// Caps life at three bars. With num_blood 20, a heal that takes life to 65 leaves it at
		// 60.
		if (num_lifetime > num_blood * 3f)
		{
			num_lifetime = num_blood * 3f;
		}
		flo_time += Time.deltaTime;
		if (playercontrol._instance.onecattack && PlayerPrefs.GetInt("fristopengame", 0) == 1 && lifetime)
		{
			MyTime += Time.deltaTime;
		}
		// Life drains by kouXueNum per second, so at 0.5 a full 20-point bar lasts 40 s. A
		// ChenNian boss stops the drain.
		if (lifetime && !GameSetting.isTimeMode)
		{
			if (isBossScence)
			{
				if (!BossManager._instance.isChenNianBoss)
				{
					num_lifetime -= Time.deltaTime * GameSetting.kouXueNum;
				}
			}
			else
			{
				num_lifetime -= Time.deltaTime * GameSetting.kouXueNum;
			}
		}
		// Maps life onto bands. With num_blood 20 and life 47, the third branch sets sliders 5 and
		// 6 to 7 and fills the other four. At exactly 20 or 40, the earlier branch takes the
		// value.
		if (num_lifetime <= num_blood)
		{
			slider_lifetime_01.value = num_lifetime;
			slider_lifetime_02.value = num_lifetime;
			slider_lifetime_03.value = 0f;
			slider_lifetime_04.value = 0f;
			slider_lifetime_05.value = 0f;
			slider_lifetime_06.value = 0f;
		}
		else if (num_lifetime >= num_blood && num_lifetime <= num_blood * 2f)
		{
			slider_lifetime_03.value = num_lifetime - num_blood;
			slider_lifetime_04.value = num_lifetime - num_blood;
			slider_lifetime_05.value = 0f;
			slider_lifetime_06.value = 0f;
			slider_lifetime_01.value = num_blood;
			slider_lifetime_02.value = num_blood;
		}
		else if (num_lifetime >= num_blood * 2f && num_lifetime <= num_blood * 3f)
		{
			slider_lifetime_05.value = num_lifetime - 2f * num_blood;
			slider_lifetime_06.value = num_lifetime - 2f * num_blood;
			slider_lifetime_03.value = num_blood;
			slider_lifetime_04.value = num_blood;
			slider_lifetime_01.value = num_blood;
			slider_lifetime_02.value = num_blood;
		}
		if (flo_time > 1f)
		{
			// With life above one bar the ratio goes over 1, up to 3. Unity clamps
			// Image.fillAmount to the range 0 to 1, so the rings stay full.
			image_leftlifetime.fillAmount = num_lifetime / num_blood;
			image_rightlifetime.fillAmount = num_lifetime / num_blood;
			flo_time = 0f;
		}
		// Setting life to 0 makes the death animation start only once. fangchuban is switched on
		// here. In a boss scene, death applies only while the boss still has life.
		if (num_lifetime < 0f)
		{
			if (!_instance.isBossScence)
			{
				playercontrol._instance.fangchuban.SetActive(true);
				playercontrol._instance.time = 0f;
				StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.transform.gameObject, "die", true));
				num_lifetime = 0f;
			}
			else if (!(BossManager._instance.bossLifeValue <= 0))
			{
				playercontrol._instance.fangchuban.SetActive(true);
				playercontrol._instance.time = 0f;
				StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.transform.gameObject, "die", true));
				num_lifetime = 0f;
			}
		}
		if (GameOver)
		{	
			// Kills the player's time-scale tween before forcing normal speed, so the tween cannot
			// change the speed back during the game-over screens.
			playercontrol._instance.mTimeScaleTW.Kill();
			Time.timeScale = 1f;
			if (isSuccess)
			{
				winText.SetActive(true);
				defeatText.SetActive(false);
			}
			else
			{
				defeatText.SetActive(true);
				winText.SetActive(false);
				yiGongWanCheng.SetActive(false);
				// The defeat text shows the levels still missing; with targetLevelNum 8 and
				// oncelevel 5 it shows 3. Time mode shows the levels reached instead.
				ShortLevel.text = (targetLevelNum - playercontrol._instance.oncelevel).ToString();
				if (isTimeMode)
				{
					juLiWanCheng.SetActive(false);
					yiGongWanCheng.SetActive(true);
					ShortLevel.text = playercontrol._instance.oncelevel.ToString();
				}
			}
			totalAtkNumTextShow.text = playercontrol._instance.GetTotalAtk().ToString();

			// Runs once per game over, and only after the game-over menu is active. The latch is
			// set at the end of the block.
			if (!isChangeShowTotalAtk && MemuGameover.gameObject.activeSelf)
			{
				if (GameSetting.isNewYear && !GameSetting.JudgeNewYearWordFull())
				{
					// Attacks add up across runs. Once the saved count passes 3000 it resets to 0
					// and a New Year character is granted; a run that reaches 3010 grants one and
					// starts again from 0.
					GameSetting.mAtkEnemyNum += playercontrol._instance.attackNum;
					if (GameSetting.mAtkEnemyNum > 3000)
					{
						GameSetting.mAtkEnemyNum = 0;
						GetRewardAnima("恭喜获得<color=#F13838><size=58>" + GameSetting.GetNewYearFont() + "</size></color>字");
					}
					PlayerPrefs.SetInt("GameSetting.mAtkEnemyNum", GameSetting.mAtkEnemyNum);
				}
				ChangeBgmValue(0.2f, 0.1f);
				totalAtkNumTextShow.gameObject.SetActive(false);
				showTotalAtkNum = playercontrol._instance.GetTotalAtk();
				totalAtkNumText.text = showTotalAtkNum.ToString();
				// After 1.5 s, ChangeNumber starts the score and total-attack count animations
				// that UpdateScore draws.
				StartCoroutine(ChangeNumber(0, 0.1f, 1.5f));
				if (isSuccess)
				{
					if (!music_effectIsPlay)
					{
						if (GameSetting.isJiaoCheng)
						{
							PlayerPrefs.SetInt("SuccessJiaoCheng", 1);
						}
						if (GameSetting.isXiaRen)
						{
							PlayerPrefs.SetInt("SuccessXiaRen", 1);
						}
						if (GameSetting.isZhongRen)
						{
							PlayerPrefs.SetInt("SuccessZhongRen", 1);
						}
						if (GameSetting.isShangRen)
						{
							PlayerPrefs.SetInt("SuccessShangRen", 1);
						}
						au_win.Play();
						music_effectIsPlay = true;
					}
				}
				else if (!music_effectIsPlay)
				{
					au_defeat.Play();
					music_effectIsPlay = true;
				}
				isChangeShowTotalAtk = true;
			}
			gamememu.SetActive(false);
			playercontrol._instance.time = 0f;
			// Task checks run once per game over. showComplettask sets the latch, and ReciveAd
			// clears it for the next death.
			if (!completetaskistrue)
			{
				showComplettask();
			}
			if (tongjifenshu)
			{
				// While a revive is still possible and the run was not a win, the countdown runs
				// and settlement waits. When the countdown ends or is skipped, the else branch
				// settles once.
				if (fuHuoTime > 1f && num_fuhuo == 1 && SDKManager.IsCanShowAD() && !isSuccess)
				{
					fuHuoTime -= Time.deltaTime;
					fuHuoTimeDaoJiShi.text = ((int)fuHuoTime).ToString();
					fuHuoTimeDaoJiShi.gameObject.SetActive(true);
					fuHuoBtn.SetActive(true);
				}
				else
				{
					fuHuoTimeDaoJiShi.gameObject.SetActive(false);
					MemuGameover.SetActive(true);
					fuHuoBtn.SetActive(false);
					tongjifenshu = false;
					if (GameSetting.isJiaoCheng)
					{
						mGameOverAnimator.Play("gameOver2", 0);
					}
					else
					{
						mGameOverAnimator.Play("GameOverAnim", 0);
					}
					Debug.Log(playercontrol._instance.cruentlevel + "关卡数");
					// The level reached is saved for the current ranked mode, so Start can resume
					// there next time.
					int level = playercontrol._instance.cruentlevel;
					if (GameSetting.isXiaRen)
					{
						PlayerPrefs.SetInt("xiarenchooeslevel_num", level);
					}
					else if (GameSetting.isZhongRen)
					{
						PlayerPrefs.SetInt("zhongrenchooeslevel_num", level);
					}
					else if (GameSetting.isShangRen)
					{
						PlayerPrefs.SetInt("shangrenchooeslevel_num", level);
					}
					lastlevel = level;
					GameSetting.currentdienum++;
					ObscuredPrefs.SetInt("nowscore", playercontrol.score);
					coin += playercontrol.score / 5;
					// Adds the run score to the user's total, which the mSaveUser call below
					// writes.
					myUser userleijiScore = loadscence.myuser;
					userleijiScore.userleijiScore += playercontrol.score;
					if (isTimeMode)
					{
						TimeModeMaxScore();
					}
					if (GameSetting.isXueLianMode)
					{
						XueLianModeMaxScore();
					}
					// StartCoroutine runs SettleScore up to its first yield at once, so its tier
					// bonus is already in shoujihunhuonum when the next line adds it to
					// GameSetting.hunhuonum.
					StartCoroutine(SettleScore());
					GameSetting.hunhuonum += shoujihunhuonum;
					PlayerPrefs.SetFloat("gametime", GameSetting.gametime);
					loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
					loadscence.mSaveUser();
				}
			}
			// Stops the drain and the MyTime clock for as long as the game is over.
			playercontrol._instance.onecattack = false;
			lifetime = false;
		}
		if (Gameispanpa)
		{
			playercontrol._instance.transform.GetComponent<Animator>().SetLayerWeight(1, 1f);
			playercontrol._instance.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
			RenderSettings.fog = false;
		}
		MyScreeEffect();
	}

	/// <summary>
	/// Plays the cover transition and turns on dangban to block input. From then on, Update calls
	/// OnRestart on every frame.
	/// </summary>
	public void _OnRestartButtonDown()
	{
		qiehuanchangjin.Play("qiehuanchangjin", 0, 0f);
		isRestart = true;
		dangban.SetActive(true);
	}

	/// <summary>
	/// The first call starts the reload of the current scene. Once the cover animation is past 80
	/// %, every later frame resets the static floor and score state shared with other classes and
	/// releases the reload.
	/// </summary>
	public void OnRestart()
	{
		if (!isLoadCurrent)
		{
			StartCoroutine(loadScene());
			Debug.Log("GameSetting.chooeslevel_num" + GameSetting.chooeslevel_num);
			isLoadCurrent = true;
		}
		if (qiehuanchangjin.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8f && qiehuanchangjin.GetCurrentAnimatorStateInfo(0).IsName("qiehuanchangjin"))
		{
			level_num = 0;
			StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.transform.gameObject, "die", false));
			floorcreat.num_floor = 0;
			// Floor generation restarts from the base amount, num_creatfloor2add, so the next
			// scene does not inherit this run's count.
			floorcreat.num_creatfloor2chushi = floorcreat.num_creatfloor2add;
			gamememu.SetActive(true);
			playercontrol._instance.move_num = 0;
			floorcreat.num_creat = 0;
			floorcreat.current_num_creat = 0;
			playercontrol.score = 0;
			floorcreat.enmylist.Clear();
			floorcreat.floorlist.Clear();
			floorcreat.movelist.Clear();
			creatfloor2.floorposition.Clear();
			creatfloor2.enmylist.Clear();
			GameOver = false;
			MemuGameover.SetActive(false);
			Gameiskanguai = true;
			Gameispanpa = false;
			MyTime = 0f;
			floorcreat.a = 0f;
			// Level choice returns to 0 for the next Initfloor. XueLian mode replaces it with
			// xuelian_num there.
			GameSetting.chooeslevel_num = 0;
			isChangeScoree = false;
			completetaskistrue = false;
			taskManager._instacnce.comptletask.Clear();
			asyncMenu = null;
			async.allowSceneActivation = true;
			timeModeTimer = 100f;
			Resources.UnloadUnusedAssets();
			GC.Collect();
			RecoverBtn();
		}
	}

	/// <summary>
	/// Starts the cover transition and the first poll of isqiehuanchangjin. That call sets the flag
	/// which makes Update keep polling it.
	/// </summary>
	public void _OnmemuButtonDown()
	{
		qiehuanchangjin.Play("qiehuanchangjin", 0, 0f);
		isqiehuanchangjin();
		dangban.SetActive(true);
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	/// <summary>
	/// Only one ad revive per scene, and only when ads are allowed. Clearing the finished-task list
	/// means the next game over pops up only tasks finished after the revive.
	/// </summary>
	public void _onfuhuoButtonDown()
	{
		if (!SDKManager.IsCanShowAD()){
			return;
		}

		if (num_fuhuo == 1)
		{
			TGSDKHandle.ShowAd();
			taskManager._instacnce.comptletask.Clear();
			isRecive = true;
		}
	}

	/// <summary>
	/// Shows a rewarded ad that pays out through HunHuoDoubleAd. Once a doubling has succeeded,
	/// this button does nothing.
	/// </summary>
	public void OnHunHuoDoubleButtonDown()
	{
		if (!SDKManager.IsCanShowAD()){
			return;
		}

		if(!ishunhuoDoubleSuccess){
			isHunHuoDouble = true;
			TGSDKHandle.ShowAd();
		}
	}

	/// <summary>
	/// Reward callback for the TGSDK path. It closes the SDK's lock UI and tip menu, then routes
	/// the reward like the other callback.
	/// </summary>
	private void AdsExternalCall(string msg)
	{
		TGSDKHandle.CloseLockUI();
		TGSDKHandle.ClosedTipMenu();
		AdRewardSuccess();
	}

	/// <summary>
	/// Runs the reward for whichever button showed the ad: revive, double hunhuo, or both if both
	/// flags are set.
	/// </summary>
	private void AdRewardSuccess()
	{
		if (isRecive)
		{
			ReciveAd();
			isRecive = false;
		}
		if (isHunHuoDouble)
		{
			HunHuoDoubleAd();
		}
	}

	/// <summary>
	/// Brings the player back after an ad. It clears game over, restores the menus and buttons,
	/// refills one bar of life, restores the best combo and grants 5 more seconds of invincibility.
	/// </summary>
	public void ReciveAd()
	{
		GameOver = false;
		MemuGameover.SetActive(false);
		gamememu.SetActive(true);
		RecoverBtn();
		StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.transform.gameObject, "die", false));
		playercontrol._instance.fangchuban.SetActive(false);
		num_lifetime = num_blood;
		MyTime = 20f;
		playercontrol._instance.kouxuetime = GameSetting.jiaXueNum;
		// With no revives left, the countdown branch in Update is skipped at the next game over
		// and settlement follows right away.
		num_fuhuo--;
		GameSetting.currentrelifenum++;
		completetaskistrue = false;
		fuhuo.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
		fuhuo.GetComponent<Button>().enabled = false;
		fuhuo.GetComponent<Button>().interactable = false;
		playercontrol._instance.isinvincible = false;
		playercontrol._instance.num_lianji = playercontrol._instance.num_maxlianji;
		playercontrol._instance.lianji_hanjiao = playercontrol._instance.num_maxlianji;
		JudgeLianjiOfTexiao();
		playercontrol._instance.wuditu.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		playercontrol._instance.texiao_wudi.SetActive(true);
		playercontrol._instance.wuditime += 5f;
		// The invincibility bar is set to scale 2 almost at once, then shrinks to 0 over the whole
		// invincibility time.
		playercontrol._instance.wudishow.transform.DOScaleY(2f, 0.001f);
		playercontrol._instance.iswudi = true;
		playercontrol._instance.wudiTw = playercontrol._instance.wudishow.transform.DOScaleY(0f, playercontrol._instance.wuditime);
		playercontrol._instance.miss.SetActive(false);
		if (isTimeMode)
		{
			// In time mode the clock is set to 50 s and its +50 animation plays.
			timeModeTimer = 50f;
			timeModeTimer_Ui.text = timeModeTimer.ToString("f1") + "s";
			_instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "+50";
			_instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
		}
		StartCoroutine(GameSetting.OnWatchAd("relive"));
		onceFuhuoNum++;
		// Lets the one-time game-over display run again if the player dies again.
		isChangeShowTotalAtk = false;
	}

	/// <summary>
	/// Pays the doubling. Settlement has already added the collected amount to the bank, so adding
	/// it once more doubles it: with 30 collected the bank gets another 30 and the screen shows 60.
	/// Zero counts as 2, so the bank gets 2 and the screen shows 4.
	/// </summary>
	public void HunHuoDoubleAd()
	{
		ishunhuoDoubleSuccess = true;
		if ((int)shoujihunhuonum == 0)
		{
			shoujihunhuonum = 2;
		}
		GameSetting.hunhuonum += shoujihunhuonum;
		loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
		shoujihunhuonum *= 2;
		money.text = shoujihunhuonum + "";
		loadscence.mSaveUser();
		StartCoroutine(GameSetting.OnWatchAd("doubleMoney"));
		GetRewardAnima(mFyDoubleHunHuo.text + "！");
		au_chengjiu.Play();
		// After paying, the overlay closes; in the tutorial the game returns to the menu instead.
		if (!GameSetting.isJiaoCheng)
		{
			ClosedGameOverDangBan();
		}
		else
		{
			_OnmemuButtonDown();
		}
	}

	/// <summary>
	/// Puts the message into the Text under the award animator and triggers its animation.
	/// Rich-text tags in the message are passed through unchanged.
	/// </summary>
	public void GetRewardAnima(string mRewardStr)
	{
		getAwardAnimator.gameObject.transform.GetComponentInChildren<Text>().text = mRewardStr;
		getAwardAnimator.SetTrigger("getAward");
	}

	/// <summary>
	/// Below 10 life, a spot filter pulses its radius between 0.7 and 0.5 in 0.5 s tweens. At zero
	/// life it closes to 0.13 over 1 s. In a boss scene the effect stops once the boss has no life
	/// left.
	/// </summary>
	public void MyScreeEffect()
	{
		if (num_lifetime < 10f)
		{
			if (!_instance.isBossScence)
			{
				GetComponent<CameraFilterPack_FX_Spot>().enabled = true;
				if (GetComponent<CameraFilterPack_FX_Spot>().Radius >= 0.69f && num_lifetime > 0f)
				{
					DOTween.To(() => GetComponent<CameraFilterPack_FX_Spot>().Radius, delegate(float x)
					{
						GetComponent<CameraFilterPack_FX_Spot>().Radius = x;
					}, 0.5f, 0.5f);
				}
				else if (GetComponent<CameraFilterPack_FX_Spot>().Radius < 0.51f && num_lifetime > 0f)
				{
					DOTween.To(() => GetComponent<CameraFilterPack_FX_Spot>().Radius, delegate(float x)
					{
						GetComponent<CameraFilterPack_FX_Spot>().Radius = x;
					}, 0.7f, 0.5f);
				}
				else if (num_lifetime <= 0f)
				{
					DOTween.To(() => GetComponent<CameraFilterPack_FX_Spot>().Radius, delegate(float x)
					{
						GetComponent<CameraFilterPack_FX_Spot>().Radius = x;
					}, 0.13f, 1f);
				}
				return;
			}
			if (BossManager._instance.bossLifeValue <= 0)
			{
				return;
			}
			GetComponent<CameraFilterPack_FX_Spot>().enabled = true;
			if (GetComponent<CameraFilterPack_FX_Spot>().Radius >= 0.69f && num_lifetime > 0f)
			{
				DOTween.To(() => GetComponent<CameraFilterPack_FX_Spot>().Radius, delegate(float x)
				{
					GetComponent<CameraFilterPack_FX_Spot>().Radius = x;
				}, 0.5f, 0.5f);
				return;
			}
			if (GetComponent<CameraFilterPack_FX_Spot>().Radius < 0.51f && num_lifetime > 0f)
			{
				DOTween.To(() => GetComponent<CameraFilterPack_FX_Spot>().Radius, delegate(float x)
				{
					GetComponent<CameraFilterPack_FX_Spot>().Radius = x;
				}, 0.7f, 0.5f);
				return;
			}
			if (num_lifetime <= 0f)
			{
				DOTween.To(() => GetComponent<CameraFilterPack_FX_Spot>().Radius, delegate(float x)
				{
					GetComponent<CameraFilterPack_FX_Spot>().Radius = x;
				}, 0.13f, 1f);
			}
		}
		else
		{
			// At 10 life or more the filter is switched off and reset to 0.7, so the next low-life
			// phase starts by shrinking.
			GetComponent<CameraFilterPack_FX_Spot>().enabled = false;
			GetComponent<CameraFilterPack_FX_Spot>().Radius = 0.7f;
		}
	}

	/// <summary>
	/// Called on every frame. Handedness 0 uses AttackBtn and JumpBtn, any other value uses the
	/// second pair. Until the tutorial pref is 1, arrows and masks guide the player: one step up to
	/// move 19, the other from 20 to 39, and at 40 the tutorial is saved as done.
	/// </summary>
	public void Changeleftandright()
	{
		if (Uimanager.myhandedness == 0)
		{
			if (!isBossScence)
			{
				if (PlayerPrefs.GetInt("fristopengame", 0) != 1)
				{
					// In this layout the arrow texts are swapped and each mask is placed over the
					// opposite-named button. The first step shows arrowsJump with AttackButMask.
					arrowsAttack.transform.GetChild(0).GetComponent<Text>().text = fanyi_jump.text;
					arrowsJump.transform.GetChild(0).GetComponent<Text>().text = fanyi_attack.text;
					JumpButMaks.GetComponent<RectTransform>().anchoredPosition3D = AttackBtn.GetComponent<RectTransform>().anchoredPosition3D;
					AttackButMask.GetComponent<RectTransform>().anchoredPosition3D = JumpBtn.GetComponent<RectTransform>().anchoredPosition3D;
					arrowsJump.SetActive(true);
					AttackButMask.SetActive(true);
					if (playercontrol._instance.move_num > 19 && playercontrol._instance.move_num < 40)
					{
						AttackButMask.SetActive(false);
						JumpButMaks.SetActive(true);
						arrowsJump.SetActive(false);
						arrowsAttack.SetActive(true);
					}
					else if (playercontrol._instance.move_num == 40)
					{
						JumpButMaks.SetActive(false);
						arrowsJump.SetActive(false);
						arrowsAttack.SetActive(false);
						fristOpenGame = false;
						PlayerPrefs.SetInt("fristopengame", 1);
					}
				}
				else
				{
					arrowsAttack.SetActive(false);
					arrowsJump.SetActive(false);
					AttackButMask.SetActive(false);
					JumpButMaks.SetActive(false);
				}
				AttackBtn.SetActive(true);
				JumpBtn.SetActive(true);
				AttackBtn2.SetActive(false);
				JumpBtn2.SetActive(false);
			}
			else
			{
				AttackBtn.SetActive(true);
				JumpBtn.SetActive(true);
				AttackBtn2.SetActive(false);
				JumpBtn2.SetActive(false);
			}
			return;
		}
		if (!isBossScence)
		{
			if (PlayerPrefs.GetInt("fristopengame", 0) != 1)
			{
				// In the second layout each mask sits over its own button in the second pair. The
				// first step shows arrowsAttack with JumpButMaks.
				arrowsAttack.transform.GetChild(0).GetComponent<Text>().text = fanyi_attack.text;
				arrowsJump.transform.GetChild(0).GetComponent<Text>().text = fanyi_jump.text;
				JumpButMaks.GetComponent<RectTransform>().anchoredPosition3D = JumpBtn2.GetComponent<RectTransform>().anchoredPosition3D;
				AttackButMask.GetComponent<RectTransform>().anchoredPosition3D = AttackBtn2.GetComponent<RectTransform>().anchoredPosition3D;
				arrowsAttack.SetActive(true);
				JumpButMaks.SetActive(true);
				if (playercontrol._instance.move_num > 19 && playercontrol._instance.move_num < 40)
				{
					AttackButMask.SetActive(true);
					JumpButMaks.SetActive(false);
					arrowsJump.SetActive(true);
					arrowsAttack.SetActive(false);
				}
				else if (playercontrol._instance.move_num == 40)
				{
					AttackButMask.SetActive(false);
					arrowsJump.SetActive(false);
					fristOpenGame = false;
					PlayerPrefs.SetInt("fristopengame", 1);
				}
			}
			else
			{
				arrowsAttack.SetActive(false);
				arrowsJump.SetActive(false);
				AttackButMask.SetActive(false);
				JumpButMaks.SetActive(false);
			}
			AttackBtn2.SetActive(true);
			JumpBtn2.SetActive(true);
			AttackBtn.SetActive(false);
			JumpBtn.SetActive(false);
		}
		else
		{
			AttackBtn2.SetActive(true);
			JumpBtn2.SetActive(true);
			AttackBtn.SetActive(false);
			JumpBtn.SetActive(false);
		}
	}

	/// <summary>
	/// 连击达到30次攻击按钮和跳跃按钮随之改变
	/// </summary>
	/// <param name="comboNum">Combo number.</param>
	public void ChangeAtkAndJumpButtonUi(int comboNum){
		// Resets both pairs to sprite 0 first, so a combo that drops below 30 brings back the
		// normal look.
		AttackBtn.GetComponent<Image>().sprite = AtkSprite[0];
		AttackBtn2.GetComponent<Image>().sprite = AtkSprite[0];
		JumpBtn.GetComponent<Image>().sprite = JumpSprite[0];
		JumpBtn2.GetComponent<Image>().sprite = JumpSprite[0];
		if (comboNum >= 30)
		{
			AttackBtn.GetComponent<Image>().sprite = AtkSprite[1];
			AttackBtn2.GetComponent<Image>().sprite = AtkSprite[1];
			JumpBtn.GetComponent<Image>().sprite = JumpSprite[1];
			JumpBtn2.GetComponent<Image>().sprite = JumpSprite[1];
		}

	}

	/// <summary>
	/// Picks the filter and BGM layers for the current combo band. Each band raises its layers to
	/// 0.7, and bands from 100 up change only the filters. Counts from 1 to 14 change nothing. Zero
	/// fades every layer out. Filters stay off in boss scenes or when closeEffect is set.
	/// </summary>
	public void JudgeLianjiOfTexiao()
	{
		int lianji_hanjiao = playercontrol._instance.lianji_hanjiao;
		ChangeAtkAndJumpButtonUi(lianji_hanjiao);
		if (lianji_hanjiao >= 15 && lianji_hanjiao < 30)
		{
			music1.Kill();
			music2.Kill();
			BGM[1].volume = 0.7f;
			BGM[2].volume = 0.7f;
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = true;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			}
			playershout2 = false;
			playershout3 = false;
		}
		else if (lianji_hanjiao >= 30 && lianji_hanjiao < 60)
		{
			// A shout plays only when the count equals the band threshold exactly. Character k
			// uses au_lianji[3k + band], so at 60 the second character plays index 4.
			if (lianji_hanjiao == 30)
			{
				if (playercontrol._instance.myplayer[0].activeSelf)
				{
					au_lianji[0].Play();
				}
				if (playercontrol._instance.myplayer[1].activeSelf)
				{
					au_lianji[3].Play();
				}
				if (playercontrol._instance.myplayer[2].activeSelf)
				{
					au_lianji[6].Play();
				}
				playershout1 = true;
			}
			music3.Kill();
			music4.Kill();
			BGM[3].volume = 0.7f;
			BGM[4].volume = 0.7f;
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = true;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			}
			playershout1 = false;
			playershout3 = false;
		}
		else if (lianji_hanjiao >= 60 && lianji_hanjiao < 100)
		{
			if (lianji_hanjiao == 60)
			{
				if (playercontrol._instance.myplayer[0].activeSelf)
				{
					au_lianji[1].Play();
				}
				if (playercontrol._instance.myplayer[1].activeSelf)
				{
					au_lianji[4].Play();
				}
				if (playercontrol._instance.myplayer[2].activeSelf)
				{
					au_lianji[7].Play();
				}
				playershout2 = true;
			}
			music5.Kill();
			music6.Kill();
			music7.Kill();
			BGM[5].volume = 0.7f;
			BGM[6].volume = 0.7f;
			BGM[7].volume = 0.7f;
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(2);
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			}
			playershout1 = false;
			playershout2 = false;
		}
		else if (lianji_hanjiao >= 100 && lianji_hanjiao < 150)
		{
			if (lianji_hanjiao == 100)
			{
				if (playercontrol._instance.myplayer[0].activeSelf)
				{
					au_lianji[2].Play();
				}
				if (playercontrol._instance.myplayer[1].activeSelf)
				{
					au_lianji[5].Play();
				}
				if (playercontrol._instance.myplayer[2].activeSelf)
				{
					au_lianji[8].Play();
				}
				playershout3 = true;
			}
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(1);
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = true;
			}
		}
		else if (lianji_hanjiao >= 150 && lianji_hanjiao < 200)
		{
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(4);
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			}
			// From 150 on, each exact multiple of 50 plays a random shout through playerHanJiao.
			if (lianji_hanjiao == 150)
			{
				playerHanJiao();
			}
		}
		else if (lianji_hanjiao >= 200 && lianji_hanjiao < 250)
		{
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = true;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(3);
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			}
			if (lianji_hanjiao == 200)
			{
				playerHanJiao();
			}
		}
		else if (lianji_hanjiao >= 250 && lianji_hanjiao < 300)
		{
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(5);
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			}
			if (lianji_hanjiao == 250)
			{
				playerHanJiao();
			}
		}
		else if (lianji_hanjiao >= 300 && lianji_hanjiao < 350)
		{
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(6);
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			}
			if (lianji_hanjiao == 300)
			{
				playerHanJiao();
			}
		}
		else if (lianji_hanjiao >= 350 && lianji_hanjiao < 400)
		{
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(7);
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			}
			if (lianji_hanjiao == 350)
			{
				playerHanJiao();
			}
		}
		else if (lianji_hanjiao >= 400)
		{
			if (!isBossScence && !GameSetting.closeEffect)
			{
				myfog.SetActive(false);
				GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
				GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
				GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
			}
			if (lianji_hanjiao % 50 == 0)
			{
				Debug.Log("!!!!!aaaaaaaaaaaaa");
				// The integer overload of Random.Range excludes its upper bound, so this picks a
				// blueprint color from 0 to 7.
				int setColor = UnityEngine.Random.Range(0, 8);
				GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(setColor);
				playerHanJiao();
			}
		}
		else if (lianji_hanjiao == 0)
		{
			music1.Kill();
			music2.Kill();
			music3.Kill();
			music4.Kill();
			music5.Kill();
			music6.Kill();
			music7.Kill();
			// Combo loss fades the layers with staggered lengths, from 10 s for layer 1 down to 4
			// s for layer 7, so higher layers go quiet first.
			music1 = DOTween.To(() => BGM[1].volume, delegate(float x)
			{
				BGM[1].volume = x;
			}, 0f, 10f);
			music2 = DOTween.To(() => BGM[2].volume, delegate(float x)
			{
				BGM[2].volume = x;
			}, 0f, 9f);
			music3 = DOTween.To(() => BGM[3].volume, delegate(float x)
			{
				BGM[3].volume = x;
			}, 0f, 8f);
			music4 = DOTween.To(() => BGM[4].volume, delegate(float x)
			{
				BGM[4].volume = x;
			}, 0f, 7f);
			music5 = DOTween.To(() => BGM[5].volume, delegate(float x)
			{
				BGM[5].volume = x;
			}, 0f, 6f);
			music6 = DOTween.To(() => BGM[6].volume, delegate(float x)
			{
				BGM[6].volume = x;
			}, 0f, 5f);
			music7 = DOTween.To(() => BGM[7].volume, delegate(float x)
			{
				BGM[7].volume = x;
			}, 0f, 4f);
            
			// Fog comes back only at a quality level other than 0 and outside boss scenes.
			if (QualitySettings.GetQualityLevel() != 0 && !isBossScence)
			{
				myfog.SetActive(true);
			}
			GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
			GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
			GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
			GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
			GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
			playershout1 = false;
			playershout2 = false;
			playershout3 = false;
		}
	}

	/// <summary>
	/// Kills the running layer fades, then tweens all eight layers, including base layer 0, to the
	/// same volume. Game over uses 0.2 over 0.1 s.
	/// </summary>
	public void ChangeBgmValue(float value, float time)
	{
		music1.Kill();
		music2.Kill();
		music3.Kill();
		music4.Kill();
		music5.Kill();
		music6.Kill();
		music7.Kill();
		music0 = DOTween.To(() => BGM[0].volume, delegate(float x)
		{
			BGM[0].volume = x;
		}, value, time);
		music1 = DOTween.To(() => BGM[1].volume, delegate(float x)
		{
			BGM[1].volume = x;
		}, value, time);
		music2 = DOTween.To(() => BGM[2].volume, delegate(float x)
		{
			BGM[2].volume = x;
		}, value, time);
		music3 = DOTween.To(() => BGM[3].volume, delegate(float x)
		{
			BGM[3].volume = x;
		}, value, time);
		music4 = DOTween.To(() => BGM[4].volume, delegate(float x)
		{
			BGM[4].volume = x;
		}, value, time);
		music5 = DOTween.To(() => BGM[5].volume, delegate(float x)
		{
			BGM[5].volume = x;
		}, value, time);
		music6 = DOTween.To(() => BGM[6].volume, delegate(float x)
		{
			BGM[6].volume = x;
		}, value, time);
		music7 = DOTween.To(() => BGM[7].volume, delegate(float x)
		{
			BGM[7].volume = x;
		}, value, time);
	}

	/// <summary>
	/// Resumes time and saves the tutorial as done, so Changeleftandright stops showing the guide.
	/// </summary>
	public void closexinshouMemu()
	{
		Time.timeScale = 1f;
		fristOpenGame = false;
		PlayerPrefs.SetInt("fristopengame", 1);
		xinshouzhidaomemu.SetActive(false);
	}
	
	/// <summary>
	/// The first character flag that is true chooses which myplayer entry is switched on.
	/// ChoesPlayerSkin later reads which one is active.
	/// </summary>
	public void ChoesPlayer()
	{
		if (GameSetting.bairenistrue)
		{
			myplayer[0].SetActive(true);
		}
		else if (GameSetting.daokuangistrue)
		{
			myplayer[1].SetActive(true);
		}
		else if (GameSetting.xuejiistrue)
		{
			myplayer[2].SetActive(true);
		}
	}

	/// <summary>
	/// Goes through the skin ids of the active character in RoleDict. Each id marked in CurrentSkin
	/// shows its model, sets roleNum and the animator avatar, and picks that skin's particle set.
	/// Every other id is hidden.
	/// </summary>
	public void ChoesPlayerSkin()
	{
		if (myplayer[0].activeSelf)
		{
			for (int i = 0; i < RoleDict.bairen.Count; i++)
			{
				if (GameSetting.CurrentSkin[RoleDict.bairen[i]])
				{
					playercontrol._instance.roleNum = RoleDict.bairen[i];
					animatorRole[0].avatar = avatarRole[RoleDict.bairen[i]];
					skinRole[RoleDict.bairen[i]].SetActive(true);
					if (RoleDict.bairen[i] == 0)
					{
						bairenattacktexiao = baiRenNormalAttackTexiao;
					}
					if (RoleDict.bairen[i] == 1)
					{
						Debug.Log("进来了！！！");
						bairenattacktexiao = baiRenWuMianAttackTexiao;
					}
					if (RoleDict.bairen[i] == 2)
					{
						bairenattacktexiao = baiRenBaiQiAttackTexiao;
					}
					if (RoleDict.bairen[i] == 3)
					{
						bairenattacktexiao = baiRenBaiQiAttackTexiao;
					}
					if (RoleDict.bairen[i] == 12)
					{
						bairenattacktexiao = baiRenGuiRenAttackTexiao;
						if(!isTimeMode)
						{
                        	// Outside time mode this skin adds one 100-point bar; a base of 20
                        	// becomes 120, so the cap becomes 360.
                        	num_blood += 100f;
						}
					}
					if (RoleDict.bairen[i] == 15)
					{
						bairenattacktexiao = baiRenShenChaAttackTexiao;
						if (!isTimeMode)
						{
                        	num_blood += 100f;
						}
					}
				}
				else
				{
					skinRole[RoleDict.bairen[i]].SetActive(false);
				}
			}
		}
		else if (myplayer[1].activeSelf)
		{
			for (int i = 0; i < RoleDict.daokuang.Count; i++)
			{
				if (GameSetting.CurrentSkin[RoleDict.daokuang[i]])
				{
					playercontrol._instance.roleNum = RoleDict.daokuang[i];
					animatorRole[1].avatar = avatarRole[RoleDict.daokuang[i]];
					skinRole[RoleDict.daokuang[i]].SetActive(true);
					if (RoleDict.daokuang[i] == 4)
					{
						daokuangattacktexiao = daoKuangNormalAttackTexiao;
					}
					if (RoleDict.daokuang[i] == 5)
					{
						daokuangattacktexiao = daoKuangTuFuAttackTexiao;
					}
					if (RoleDict.daokuang[i] == 6)
					{
						daokuangattacktexiao = daoKuangSiShenAttackTexiao;
					}
					if (RoleDict.daokuang[i] == 7)
					{
						daokuangattacktexiao = daoKuangXuChuAttackTexiao;
					}
					if (RoleDict.daokuang[i] == 13)
					{
						daokuangattacktexiao = daoKuangGuiDaoAttackTexiao;
						if (!isTimeMode)
						{
                        	num_blood += 100f;
						}
					}
					if (RoleDict.daokuang[i] == 16)
					{
						daokuangattacktexiao = daoKuangYuLeiAttackTexiao;
						if (!isTimeMode)
						{
                        	num_blood += 100f;
						}
					}
				}
				else
				{
					skinRole[RoleDict.daokuang[i]].SetActive(false);
				}
			}
		}
		else if (myplayer[2].activeSelf)
		{
			for (int i = 0; i < RoleDict.xueji.Count; i++)
			{
				if (GameSetting.CurrentSkin[RoleDict.xueji[i]])
				{
					playercontrol._instance.roleNum = RoleDict.xueji[i];
					animatorRole[2].avatar = avatarRole[RoleDict.xueji[i]];
					skinRole[RoleDict.xueji[i]].SetActive(true);
					if (RoleDict.xueji[i] == 8)
					{
						xuejiattacktexiao = xueJiNormalAttackTexiao;
					}
					if (RoleDict.xueji[i] == 9)
					{
						xuejiattacktexiao = xueJiBaiLingAttackTexiao;
					}
					if (RoleDict.xueji[i] == 10)
					{
						xuejiattacktexiao = xuejiHeiGuaFuAttackTexiao;
					}
					if (RoleDict.xueji[i] == 11)
					{
						xuejiattacktexiao = xuejiHeiSunShngXiangAttackTexiao;
					}
					if (RoleDict.xueji[i] == 14)
					{
						xuejiattacktexiao = xuejiGuiJiAttackTexiao;
						if (!isTimeMode)
						{
                        	num_blood += 100f;
						}
					}
					if (RoleDict.xueji[i] == 17)
					{
						xuejiattacktexiao = xuejiChuXiAttackTexiao;
						if (!isTimeMode)
						{
                        	num_blood += 100f;
						}
					}
				}
				else
				{
					skinRole[RoleDict.xueji[i]].SetActive(false);
				}
			}
		}
		// The weapon is equipped after the skin, so it applies to the model that was just switched
		// on.
		playercontrol._instance.OnClickEquipWeapon(GameSetting.currentWeapon);
	}

	/// <summary>
	/// Polled on every frame after the first call. The first call starts loadSceneMenu. When the
	/// cover animation passes 80 %, shared state is reset and the menu scene is released.
	/// </summary>
	public void isqiehuanchangjin()
	{
		ischangjinqiehuan = true;
		if (!isLoadMenu)
		{
			StartCoroutine(loadSceneMenu());
			isLoadMenu = true;
		}
		if (qiehuanchangjin.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8f && qiehuanchangjin.GetCurrentAnimatorStateInfo(0).IsName("qiehuanchangjin"))
		{
			playercontrol._instance.move_num = 0;
			floorcreat.num_creat = 0;
			floorcreat.current_num_creat = 0;
			gamememu.SetActive(true);
			playercontrol.score = 0;
			floorcreat.enmylist.Clear();
			floorcreat.floorlist.Clear();
			floorcreat.movelist.Clear();
			creatfloor2.floorposition.Clear();
			creatfloor2.enmylist.Clear();
			floorcreat.num_floor = 0;
			floorcreat.num_creatboss = 50;
			GameOver = false;
			MemuGameover.SetActive(false);
			RecoverBtn();
			Gameispanpa = false;
			floorcreat.num_floor = 0;
			floorcreat.num_creatfloor2chushi = floorcreat.num_creatfloor2add;
			floorcreat.a = 0f;
			GameSetting.chooeslevel_num = 0;
			asyncMenu.allowSceneActivation = true;
		}
	}

	/// <summary>
	/// Reloads the current build index with activation held, so OnRestart can release it once the
	/// cover animation is far enough along.
	/// </summary>
	private IEnumerator loadScene()
	{
		async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
		async.allowSceneActivation = false;
		yield return async;
	}

	/// <summary>
	/// Loads scene 2 in the background, held until isqiehuanchangjin lets it in past 80 % of the
	/// transition or 1 s has passed, then resets the static state for the next run.
	/// </summary>
	private IEnumerator loadSceneMenu()
	{
		asyncMenu = SceneManager.LoadSceneAsync(2);
		asyncMenu.allowSceneActivation = false;
		yield return new WaitForSeconds(1f);
    		
		asyncMenu.allowSceneActivation = true;
		playercontrol._instance.move_num = 0;
		floorcreat.num_creat = 0;
		floorcreat.current_num_creat = 0;
		gamememu.SetActive(true);
		playercontrol.score = 0;
		floorcreat.enmylist.Clear();
		floorcreat.floorlist.Clear();
		floorcreat.movelist.Clear();
		creatfloor2.floorposition.Clear();
		creatfloor2.enmylist.Clear();
		floorcreat.num_floor = 0;
		floorcreat.num_creatboss = 50;
		GameOver = false;
		MemuGameover.SetActive(false);
		RecoverBtn();
		Gameispanpa = false;
		floorcreat.num_floor = 0;
		floorcreat.num_creatfloor2chushi = floorcreat.num_creatfloor2add;
		floorcreat.a = 0f;
		GameSetting.chooeslevel_num = 0;
	}

	/// <summary>
	/// Copies the stats of the selected character into the shared statics. If several flags were
	/// true, the later block would overwrite the earlier one. Only the selected character's skill
	/// time is set.
	/// </summary>
	public void InitPlayerData()
	{
		if (GameSetting.bairenistrue)
		{
			num_blood = GameSetting.numPlayer1_MaxlifeValue;
			time_invincible = GameSetting.numPlayer1_wuditime;
			num_cross = (int)GameSetting.numPlayer1_crossnumber;
			num_lifeRecoverSpeed = GameSetting.numPlayer1_lifeRecoverSpeed;
			num_skillRecoverSpeed = GameSetting.numPlayer1_skillRecoverSpeed;
			bairenkilltime = GameSetting.numPlayer1_bairenskill;
		}
		if (GameSetting.daokuangistrue)
		{
			num_blood = GameSetting.numPlayer2_MaxlifeValue;
			time_invincible = GameSetting.numPlayer2_wuditime;
			num_cross = (int)GameSetting.numPlayer2_crossnumber;
			num_lifeRecoverSpeed = GameSetting.numPlayer2_lifeRecoverSpeed;
			num_skillRecoverSpeed = GameSetting.numPlayer2_skillRecoverSpeed;
			daokuangkilltime = GameSetting.numPlayer2_daokuangskill;
		}
		if (GameSetting.xuejiistrue)
		{
			num_blood = GameSetting.numPlayer3_MaxlifeValue;
			time_invincible = GameSetting.numPlayer3_wuditime;
			num_cross = (int)GameSetting.numPlayer3_crossnumber;
			num_lifeRecoverSpeed = GameSetting.numPlayer3_lifeRecoverSpeed;
			num_skillRecoverSpeed = GameSetting.numPlayer3_skillRecoverSpeed;
			xuejikilltime = GameSetting.numPlayer3_xuejiskill;
		}
	}


	/// <summary>
	/// Time mode gives every character the same stats. ChoesPlayerSkin skips the skin bonus in this
	/// mode.
	/// </summary>
	public void InitTimeModePlayerDate()
	{
		num_blood = 20f;
		time_invincible = 4f;
		num_cross = 10;
		num_lifeRecoverSpeed = 1.5f;
		num_skillRecoverSpeed = 0.5f;
	}

	/// <summary>
	/// Quality 0 turns off fog and texiao. Otherwise fog is switched on outside boss scenes.
	/// </summary>
	public void Quality(){
		if (PlayerPrefs.GetInt("quality") == 0)
		{
			myfog.SetActive(false);
			texiao.SetActive(false);
			return;
		}
		if (!isBossScence)
		{
			myfog.SetActive(true);
		}
	}

	//任务相关方法
	public int InitCurrentIntTaskValue(int i)
	{
		// A task with no stored value is given "0" and reports 0. Otherwise the stored string is
		// parsed with int.Parse.
		if (taskManager.mytaskList[i].currentvalue != null)
		{
			return int.Parse(taskManager.mytaskList[i].currentvalue);
		}
		taskManager.mytaskList[i].currentvalue = "0";
		return 0;
	}

	/// <summary>
	/// Saves the value only when it strictly beats the target. Task 0 is the best score: it also
	/// stores the run stats, saves the name of the current skin under maxscoreoc, and shows the
	/// new-record marker.
	/// </summary>
	public void CheakCurrentIntTaskValue(int i, float currentvalue, float targetvalue)
	{
		if (currentvalue > targetvalue)
		{
			MyCheakDataNormal();
			taskManager.mytaskList[i].currentvalue = currentvalue.ToString();
			if (i == 0)
			{
				if (myplayer[0].activeSelf)
				{
					if (GameSetting.CurrentSkin[0])
					{
						PlayerPrefs.SetString("maxscoreoc", "白刃");
					}
					if (GameSetting.CurrentSkin[1])
					{
						PlayerPrefs.SetString("maxscoreoc", "无面");
					}
					if (GameSetting.CurrentSkin[2])
					{
						PlayerPrefs.SetString("maxscoreoc", "白骑");
					}
					if (GameSetting.CurrentSkin[3])
					{
						PlayerPrefs.SetString("maxscoreoc", "子龙");
					}
					if (GameSetting.CurrentSkin[12])
					{
						PlayerPrefs.SetString("maxscoreoc", "鬼刃");
					}
					if (GameSetting.CurrentSkin[15])
					{
						PlayerPrefs.SetString("maxscoreoc", "神茶");
					}
				}
				else if (myplayer[1].activeSelf)
				{
					if (GameSetting.CurrentSkin[4])
					{
						PlayerPrefs.SetString("maxscoreoc", "刀狂");
					}
					if (GameSetting.CurrentSkin[5])
					{
						PlayerPrefs.SetString("maxscoreoc", "屠夫");
					}
					if (GameSetting.CurrentSkin[6])
					{
						PlayerPrefs.SetString("maxscoreoc", "死神");
					}
					if (GameSetting.CurrentSkin[7])
					{
						PlayerPrefs.SetString("maxscoreoc", "许褚");
					}
					if (GameSetting.CurrentSkin[13])
					{
						PlayerPrefs.SetString("maxscoreoc", "鬼武");
					}
					if (GameSetting.CurrentSkin[16])
					{
						PlayerPrefs.SetString("maxscoreoc", "郁垒");
					}
				}
				else if (myplayer[2].activeSelf)
				{
					if (GameSetting.CurrentSkin[8])
					{
						PlayerPrefs.SetString("maxscoreoc", "雪姬");
					}
					if (GameSetting.CurrentSkin[9])
					{
						PlayerPrefs.SetString("maxscoreoc", "白灵");
					}
					if (GameSetting.CurrentSkin[10])
					{
						PlayerPrefs.SetString("maxscoreoc", "黑寡妇");
					}
					if (GameSetting.CurrentSkin[11])
					{
						PlayerPrefs.SetString("maxscoreoc", "孙尚香");
					}
					if (GameSetting.CurrentSkin[14])
					{
						PlayerPrefs.SetString("maxscoreoc", "鬼姬");
					}
					if (GameSetting.CurrentSkin[17])
					{
						PlayerPrefs.SetString("maxscoreoc", "除夕");
					}
				}
				xinjilu.SetActive(true);
			}
			taskManager._instacnce.CheakTasksComplete();
		}
	}

	/// <summary>
	/// Overwrites the task value without comparing it, then re-checks all tasks.
	/// </summary>
	public void CheakCurrentIntTaskValue2(int i, float currentvalue)
	{
		taskManager.mytaskList[i].currentvalue = currentvalue.ToString();
		taskManager._instacnce.CheakTasksComplete();
	}

	/// <summary>
	/// Keeps a best XueLian score for each skin listed here. A new best stores the run stats, saves
	/// the score and shows the new-record marker.
	/// </summary>
	public void XueLianModeMaxScore()
	{
		int score = GetScore();
		if (myplayer[0].activeSelf)
		{
			if (GameSetting.CurrentSkin[0] && score > (int)GameSetting.xueLianBaiRenScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianBaiRenScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[1] && score > (int)GameSetting.xueLianWuMianScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianWuMianScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[2] && score > (int)GameSetting.xueLianBaiQiScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianBaiQiScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[3] && score > (int)GameSetting.xueLianZiLongScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianZiLongScore", score);
				xinjilu.SetActive(true);
			}
		}
		else if (myplayer[1].activeSelf)
		{
			if (GameSetting.CurrentSkin[4] && score > (int)GameSetting.xueLianDaoKuangScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianDaoKuangScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[5] && score > (int)GameSetting.xueLianTuFuScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianTuFuScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[6] && score > (int)GameSetting.xueLianSiShenScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianSiShenScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[7] && score > (int)GameSetting.xueLianXuChuScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianXuChuScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[13] && score > (int)GameSetting.xueLianGuiWuScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianGuiWuScore", score);
				xinjilu.SetActive(true);
			}
		}
		else if (myplayer[2].activeSelf)
		{
			if (GameSetting.CurrentSkin[8] && score > (int)GameSetting.xueLianXueJiScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianXueJiScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[9] && score > (int)GameSetting.xueLianBailingScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianBailingScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[10] && score > (int)GameSetting.xueLianHeiGuaFuScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianHeiGuaFuScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[11] && score > (int)GameSetting.xueLianSunShangXiangScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianSunShangXiangScore", score);
				xinjilu.SetActive(true);
			}
			if (GameSetting.CurrentSkin[14] && score > (int)GameSetting.xueLianGuiJiScore)
			{
				MyCheakDataXueLian();
				ObscuredPrefs.SetInt("xueLianGuiJiScore", score);
				xinjilu.SetActive(true);
			}
		}
	}

	public void TimeModeMaxScore()
	{
		// The time-mode score leaves out the total-attack term. A new best stores the run stats
		// and the score; the current skin's name is saved after that.
		if (GetTimeModeScore() > (int)GameSetting.timeModMaxScore)
		{
			MyCheakData100s();
			ObscuredPrefs.SetInt("timeModMaxScore", GetTimeModeScore());
			xinjilu.SetActive(true);
		}
		else
		{
			// The skin name below belongs to the record, so a run that sets none keeps it.
			return;
		}
		if (myplayer[0].activeSelf)
		{
			if (GameSetting.CurrentSkin[0])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "白刃");
			}
			if (GameSetting.CurrentSkin[1])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "无面");
			}
			if (GameSetting.CurrentSkin[2])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "白骑");
			}
			if (GameSetting.CurrentSkin[3])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "子龙");
			}
			if (GameSetting.CurrentSkin[12])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "鬼刃");
			}
			if (GameSetting.CurrentSkin[15])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "神茶");
			}
		}
		else if (myplayer[1].activeSelf)
		{
			if (GameSetting.CurrentSkin[4])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "刀狂");
			}
			if (GameSetting.CurrentSkin[5])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "屠夫");
			}
			if (GameSetting.CurrentSkin[6])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "死神");
			}
			if (GameSetting.CurrentSkin[7])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "许褚");
			}
			if (GameSetting.CurrentSkin[13])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "鬼武");
			}
			if (GameSetting.CurrentSkin[16])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "郁垒");
			}
		}
		else if (myplayer[2].activeSelf)
		{
			if (GameSetting.CurrentSkin[8])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "雪姬");
			}
			if (GameSetting.CurrentSkin[9])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "白灵");
			}
			if (GameSetting.CurrentSkin[10])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "黑寡妇");
			}
			if (GameSetting.CurrentSkin[11])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "孙尚香");
			}
			if (GameSetting.CurrentSkin[14])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "鬼姬");
			}
			if (GameSetting.CurrentSkin[17])
			{
				PlayerPrefs.SetString("timeModMaxScorec", "除夕");
			}
		}
	}

	/// <summary>
	/// Adds the run score, one seventh of total attack with integer division, and the best combo
	/// score. Score 100, attack 706 and combo 30 give 100 + 100 + 30 = 230.
	/// </summary>
	public int GetScore()
	{
		return playercontrol.score + playercontrol._instance.GetTotalAtk() / 7 + GetLianJiScore();
	}

	public int GetTimeModeScore()
	{
		return  playercontrol.score + GetLianJiScore();
	}

	public int GetLianJiScore()
	{
		return playercontrol._instance.lianji_Score_Max;
	}

	public void showComplettask()
	{
		// The countdown and settlement wait for the pop-ups: showcompletetask sets this again.
		tongjifenshu = false;
		// The score task is skipped in XueLian, boss and time modes. A win enters twice the score,
		// matching the doubled score shown on screen.
		if (!GameSetting.isXueLianMode && !isBossScence && !GameSetting.isTimeMode)
		{
			if (!isSuccess)
			{
				CheakCurrentIntTaskValue(0, GetScore(), GameSetting.maxscore);
			}
			else
			{
				CheakCurrentIntTaskValue(0, GetScore() * 2, GameSetting.maxscore);
			}
		}

		CheakCurrentIntTaskValue(1, playercontrol._instance.num_maxlianji, GameSetting.maxlianji);
		CheakCurrentIntTaskValue2(3, GameSetting.currentlevelnum);
		CheakCurrentIntTaskValue2(4, GameSetting.currentdaojunum);
		CheakCurrentIntTaskValue2(5, GameSetting.currenthunhuoshoujinum);
		CheakCurrentIntTaskValue2(6, GameSetting.currentBairenTime);
		CheakCurrentIntTaskValue2(7, GameSetting.currentDaokuangTime);
		CheakCurrentIntTaskValue2(8, GameSetting.currentXuejiTime);
		CheakCurrentIntTaskValue(9, playercontrol._instance.lianxuhuodeJZ, GameSetting.maxhavejznum);
		CheakCurrentIntTaskValue(10, playercontrol._instance.lianxuhuodeWD, GameSetting.maxhavewdnum);
		CheakCurrentIntTaskValue(11, playercontrol._instance.lianxuhuodeXP, GameSetting.maxhavexpnum);
		CheakCurrentIntTaskValue2(12, GameSetting.currentdienum);
		CheakCurrentIntTaskValue2(13, GameSetting.currentBRskillnum);
		CheakCurrentIntTaskValue2(14, GameSetting.currentDKskillnum);
		CheakCurrentIntTaskValue2(15, GameSetting.currentXJskillnum);
		CheakCurrentIntTaskValue(16, playercontrol._instance.lianjifor10s, GameSetting.maxlianjifor10s);
		CheakCurrentIntTaskValue2(19, GameSetting.currentrelifenum);
		CheakCurrentIntTaskValue(21, playercontrol._instance.oncelevel, GameSetting.maxoncelevelnum);
		// The pop-ups play one after another, and only then is settlement allowed to continue.
		StartCoroutine(showcompletetask());
		completetaskistrue = true;
	}

	/// <summary>
	/// Makes one pop-up per finished task, with the task name followed by the completestr entry at
	/// the same index, 0.22 s apart. It allows settlement even when no tasks were finished.
	/// </summary>
	private IEnumerator showcompletetask()
	{
		if (taskManager._instacnce.comptletask.Count > 0)
		{
			for (int i = 0; i < taskManager._instacnce.comptletask.Count; i++)
			{
				GameObject popup = Instantiate(achievements);
				popup.GetComponent<showachievement>().des.text = taskManager._instacnce.comptletask[i].name + taskManager._instacnce.completestr[i];
				popup.transform.SetParent(achievementpanel.transform);
				popup.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
				au_chengjiu.Play();
				yield return new WaitForSeconds(0.22f);
			}
		}
		tongjifenshu = true;
	}
	/// <summary>
	/// 计分器
	/// </summary>
	/// <param name="result"></param>
	/// <param name="start"></param>
	/// <param name="end"></param>
	/// <param name="jumpTimes"></param>
	/// <param name="label"></param>
	/// <returns></returns>
	public IEnumerator JumpNumber(int result, int start, int end, int jumpTimes, Text label)
	{
		// The start and result arguments are overwritten. Callers pass end equal to jumpTimes, so
		// delta is 1 and the label counts from 0 up to end. A count of 0 skips the loop and leaves
		// the label as it was.
		int delta;
		if (jumpTimes != 0)
		{
			 delta = (end - start) / jumpTimes;
		}
		else
		{
			 delta = 0;
		}
		result = 0;
		int counted = 0;
		// Large remainders move in bigger steps to keep the count short. For 25 the label shows
		// 10, 20, then 21 to 25. The first four checks are not chained with else, so one pass can
		// add several steps.
		while (counted < jumpTimes)
		{
			if (jumpTimes - counted >= 10000000)
			{
				result += 1000000;
				counted += 1000000;
			}
			if (jumpTimes - counted >= 1000000)
			{
				result += 100000;
				counted += 100000;
			}
			if (jumpTimes - counted >= 100000)
			{
				result += 10000;
				counted += 10000;
			}
			if (jumpTimes - counted >= 10000)
			{
				result += 1000;
				counted += 1000;
			}
			if (jumpTimes - counted >= 1000)
			{
				result += 100;
				counted += 100;
			}
			else if (jumpTimes - counted >= 10)
			{
				result += 10;
				counted += 10;
			}
			else
			{
				result += delta;
				counted++;
			}
			label.text = result.ToString();
			StartCoroutine(GetScoreMusic());
			// A wait this short still resumes on a later frame, so the label changes at most once
			// per frame. Each step also plays the score sound 0.05 s later.
			yield return new WaitForSeconds(1E-05f);
		}
		result = end;
	}

	/// <summary>
	/// Adds a hunhuo bonus by score tier, with inclusive upper bounds: 100 gives 5, 101 gives 10,
	/// and 30 or less gives nothing. Then it counts up the best combo, shows the score 0.7 s later
	/// and counts up hunhuo after another 1.4 s.
	/// </summary>
	public IEnumerator SettleScore()
	{
		if (playercontrol.score > 30 && playercontrol.score <= 100)
		{
			shoujihunhuonum += 5;
		}
		if (playercontrol.score > 100 && playercontrol.score <= 200)
		{
			shoujihunhuonum += 10;
		}
		if (playercontrol.score > 200 && playercontrol.score <= 500)
		{
			shoujihunhuonum += 20;
		}
		if (playercontrol.score > 500 && playercontrol.score <= 2000)
		{
			shoujihunhuonum += 30;
		}
		if (playercontrol.score > 2000 && playercontrol.score <= 5000)
		{
			shoujihunhuonum += 40;
		}
		if (playercontrol.score > 5000 && playercontrol.score <= 10000)
		{
			shoujihunhuonum += 50;
		}
		if (playercontrol.score > 10000 && playercontrol.score <= 20000)
		{
			shoujihunhuonum += 60;
		}
		if (playercontrol.score > 20000 && playercontrol.score <= 50000)
		{
			shoujihunhuonum += 70;
		}
		if (playercontrol.score > 50000)
		{
			shoujihunhuonum += 100;
		}
		StartCoroutine(JumpNumber(0, 0, playercontrol._instance.num_maxlianji, playercontrol._instance.num_maxlianji, playercontrol._instance.text_maxlianji));
		yield return new WaitForSeconds(0.7f);
		playercontrol._instance.textshowscore.text = playercontrol.score + "";
		yield return new WaitForSeconds(1.4f);
		StartCoroutine(JumpNumber(0, 0, (int)shoujihunhuonum, (int)shoujihunhuonum, money));
	}

	/// <summary>
	/// Delays the tick sound by 0.05 s so each count step plays it a little after the label
	/// changes.
	/// </summary>
	public IEnumerator GetScoreMusic()
	{
		yield return new WaitForSeconds(0.05f);
		au_score.Play();
	}

	/// <summary>
	/// GameSetting.chooeslevel_num must be from 0 to 12. It indexes Skycolor before any branch, and
	/// a value outside that range leaves levelObject null at the rotation step below. In XueLian
	/// mode it is first replaced by xuelian_num.
	/// </summary>
	public void Initfloor()
	{
		if (GameSetting.isXueLianMode)
		{
			GameSetting.chooeslevel_num = GameSetting.xuelian_num;
		}
		Debug.Log("GameSetting.chooeslevel_num" + GameSetting.chooeslevel_num);
		// The sky color sets the camera background, the cloud material and the fog color, so all
		// three match the chosen level.
		targetSkycolor = Skycolor[GameSetting.chooeslevel_num];
		GetComponent<Camera>().backgroundColor = Skycolor[GameSetting.chooeslevel_num];
		mycloud.color = Skycolor[GameSetting.chooeslevel_num];
		RenderSettings.fogColor = targetSkycolor;
		GameObject levelObject = null;
		if (GameSetting.chooeslevel_num == 0)
		{
			// The player is placed at the level's first child. Level 4 uses that child's own first
			// child for the position, and level 3 is spawned 1.5 units to the left.
			levelObject = Instantiate(gamelevel[0], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(true);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			RenderSettings.ambientLight = _instance.lightAmbient[0];
		}
		else if (GameSetting.chooeslevel_num == 1)
		{
			levelObject = Instantiate(gamelevel[1], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			au_yuye.Play();
			myweather.SetActive(true);
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
			RenderSettings.ambientLight = _instance.lightAmbient[1];
		}
		else if (GameSetting.chooeslevel_num == 2)
		{
			levelObject = Instantiate(gamelevel[2], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(true);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			mysnow.SetActive(true);
			au_xuefeng.Play();
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			RenderSettings.ambientLight = _instance.lightAmbient[2];
		}
		else if (GameSetting.chooeslevel_num == 3)
		{
			levelObject = Instantiate(gamelevel[3], new Vector3(-1.5f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			RenderSettings.ambientLight = _instance.lightAmbient[3];
		}
		else if (GameSetting.chooeslevel_num == 4)
		{
			levelObject = Instantiate(gamelevel[4], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			// Only levels 4 and 6 set cameracontrol's isguzhen to true.
			cameracontrol._instance.isguzhen = true;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
			RenderSettings.ambientLight = _instance.lightAmbient[4];
		}
		else if (GameSetting.chooeslevel_num == 5)
		{
			levelObject = Instantiate(gamelevel[5], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			myshuye.SetActive(true);
			RenderSettings.ambientLight = _instance.lightAmbient[5];
		}
		else if (GameSetting.chooeslevel_num == 6)
		{
			levelObject = Instantiate(gamelevel[6], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = true;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
			RenderSettings.ambientLight = _instance.lightAmbient[6];
		}
		else if (GameSetting.chooeslevel_num == 7)
		{
			levelObject = Instantiate(gamelevel[7], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
			RenderSettings.ambientLight = _instance.lightAmbient[7];
		}
		else if (GameSetting.chooeslevel_num == 8)
		{
			levelObject = Instantiate(gamelevel[8], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			RenderSettings.ambientLight = _instance.lightAmbient[8];
		}
		else if (GameSetting.chooeslevel_num == 9)
		{
			levelObject = Instantiate(gamelevel[9], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			RenderSettings.ambientLight = _instance.lightAmbient[9];
		}
		else if (GameSetting.chooeslevel_num == 10)
		{
			levelObject = Instantiate(gamelevel[10], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			RenderSettings.ambientLight = _instance.lightAmbient[10];
		}
		else if (GameSetting.chooeslevel_num == 11)
		{
			levelObject = Instantiate(gamelevel[11], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			RenderSettings.ambientLight = _instance.lightAmbient[11];
		}
		else if (GameSetting.chooeslevel_num == 12)
		{
			levelObject = Instantiate(gamelevel[12], new Vector3(0f, 0f, 0f), Quaternion.identity);
			level1fog.SetActive(false);
			level2fog.SetActive(false);
			level3fog.SetActive(false);
			cameracontrol._instance.isguzhen = false;
			playercontrol._instance.transform.position = levelObject.transform.GetChild(0).position;
			_instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			RenderSettings.ambientLight = _instance.lightAmbient[12];
			// After level 12 is built, chooeslevel_num is set to -1.
			GameSetting.chooeslevel_num = -1;
		}
		// The player always takes the rotation of the level's first child, even for level 4, where
		// the position came from a grandchild.
		playercontrol._instance.transform.eulerAngles = levelObject.transform.GetChild(0).eulerAngles;
		playercontrol._instance.CheakLianjinum();
	}

	/// <summary>
	/// Picks one of three shouts at random. The active character k plays au_lianji[3k + shout], so
	/// character 2 with shout 1 plays index 7.
	/// </summary>
	public void playerHanJiao()
	{
		int shout = UnityEngine.Random.Range(0, 3);
		if (shout == 0)
		{
			if (playercontrol._instance.myplayer[0].activeSelf)
			{
				au_lianji[0].Play();
			}
			if (playercontrol._instance.myplayer[1].activeSelf)
			{
				au_lianji[3].Play();
			}
			if (playercontrol._instance.myplayer[2].activeSelf)
			{
				au_lianji[6].Play();
			}
		}
		if (shout == 1)
		{
			if (playercontrol._instance.myplayer[0].activeSelf)
			{
				au_lianji[1].Play();
			}
			if (playercontrol._instance.myplayer[1].activeSelf)
			{
				au_lianji[4].Play();
			}
			if (playercontrol._instance.myplayer[2].activeSelf)
			{
				au_lianji[7].Play();
			}
		}
		if (shout == 2)
		{
			if (playercontrol._instance.myplayer[0].activeSelf)
			{
				au_lianji[2].Play();
			}
			if (playercontrol._instance.myplayer[1].activeSelf)
			{
				au_lianji[5].Play();
			}
			if (playercontrol._instance.myplayer[2].activeSelf)
			{
				au_lianji[8].Play();
			}
		}
	}

	// 切换界面语系
	public void MyLanguageSetImageUI(int value)
	{
		// Values 0 to 6 pick the matching combo and miss sprites. Any other value leaves the
		// current sprites.
		if (value == 0)
		{
			ui_lianji.sprite = ui_lianjiimage[0];
			ui_shiwu.sprite = ui_shiwuimage[0];
		}
		else if (value == 1)
		{
			ui_lianji.sprite = ui_lianjiimage[1];
			ui_shiwu.sprite = ui_shiwuimage[1];
		}
		else if (value == 2)
		{
			ui_lianji.sprite = ui_lianjiimage[2];
			ui_shiwu.sprite = ui_shiwuimage[2];
		}
		else if (value == 3)
		{
			ui_lianji.sprite = ui_lianjiimage[3];
			ui_shiwu.sprite = ui_shiwuimage[3];
		}
		else if (value == 4)
		{
			ui_lianji.sprite = ui_lianjiimage[4];
			ui_shiwu.sprite = ui_shiwuimage[4];
		}
		else if (value == 5)
		{
			ui_lianji.sprite = ui_lianjiimage[5];
			ui_shiwu.sprite = ui_shiwuimage[5];
		}
		else if (value == 6)
		{
			ui_lianji.sprite = ui_lianjiimage[6];
			ui_shiwu.sprite = ui_shiwuimage[6];
		}
	}
	//关闭卷轴
	public void CloseFrist_juanzhouMemu()
	{
		// Resumes time, saves the first-time flag so the pop-up does not show again, and removes
		// the input blocker.
		Time.timeScale = 1;
		frist_juanzhouMemu.SetActive(false);
		GameSetting.frist_juanzhou = 1;
		PlayerPrefs.SetInt("frist_juanzhou", GameSetting.frist_juanzhou);
		playercontrol._instance.fangchuban.SetActive(false);
	}
	//关闭无敌
	public void CloseFrist_wudiMemu()
	{
		Time.timeScale = 1;
		frist_wudiMemu.SetActive(false);
		GameSetting.frist_wudi = 1;
		PlayerPrefs.SetInt("frist_wudi", GameSetting.frist_wudi);
		playercontrol._instance.fangchuban.SetActive(false);
	}
	//关闭血瓶
	public void CloseFrist_xuepingMemu()
	{
		Time.timeScale = 1;
		frist_xuepingMemu.SetActive(false);
		GameSetting.frist_xueping = 1;
		PlayerPrefs.SetInt("frist_xueping", GameSetting.frist_xueping);
		playercontrol._instance.fangchuban.SetActive(false);
	}

	public void On5xinGood()
	{
		// Opens the store review and saves pingjia so the rating panel is not offered again.
		GJCNativeShare.Instance.Commentaries();
		PlayerPrefs.SetInt("pingjia", 1);
		pingjiamemu.SetActive(false);
	}
	//评价界面不再跳转
	public void OnBuZaiTiShi()
	{
		PlayerPrefs.SetInt("pingjia", 1);
		pingjiamemu.SetActive(false);
	}
	//评价界面
	public void OnYiHouZaiShuo()
	{
		pingjiamemu.SetActive(false);
		// Saves pingjia1 rather than pingjia, so "later" is recorded apart from "don't ask again".
		PlayerPrefs.SetInt("pingjia1", 1);
	}

	public void OnSpeedHackDetected()
	{
		_cheated = true;
	}

	public void OnPauseButtonDown()
	{
		// Pausing while time is already stopped does nothing, so the saved scale is never
		// overwritten with 0.
		if (Time.timeScale != 0f)
		{
			PauseText.SetActive(false);
			gmeTimeScale = Time.timeScale;
			Time.timeScale = 0f;
			// The cross tween is paused only if it exists and is playing. PauseDaoJiShi resumes it
			// later.
			if (playercontrol._instance.crosstweener != null && playercontrol._instance.crosstweener.IsPlaying())
			{
				playercontrol._instance.crosstweener.Pause();
			}
			playercontrol._instance.fangchuban.SetActive(true);
			playButton.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the play button and starts the countdown. The game stays stopped until the countdown
	/// ends.
	/// </summary>
	public void OnPlayButtonDown()
	{
		PauseText.SetActive(true);
		playButton.SetActive(false);
		StartCoroutine(PauseDaoJiShi());
	}

	/// <summary>
	/// The countdown runs in real time, as the game is still stopped. At its end the time scale
	/// saved by the pause, the paused cross tween and the input come back.
	/// </summary>
	private IEnumerator PauseDaoJiShi()
	{
		for (int i = 3; i > 0; i--)
		{
			pauseDaoJiShi.text = i.ToString();
			yield return new WaitForSecondsRealtime(1f);
		}
		PauseText.SetActive(false);
		Time.timeScale = gmeTimeScale;
		playercontrol._instance.crosstweener.Play();
		playercontrol._instance.fangchuban.SetActive(false);
	}

	/// <summary>
	/// Moves the weather, snow, fog and leaf effects to the player's Z, keeping their own X and Y,
	/// so they follow the run. Boss scenes are skipped.
	/// </summary>
	public void ChangeWeatherPos()
	{
		if (!isBossScence)
		{
			myweather.transform.position = new Vector3(myweather.transform.position.x, myweather.transform.position.y, playercontrol._instance.myplayer[player_num].transform.position.z);
			mysnow.transform.position = new Vector3(mysnow.transform.position.x, mysnow.transform.position.y, playercontrol._instance.myplayer[player_num].transform.position.z);
			myfog.transform.position = new Vector3(myfog.transform.position.x, myfog.transform.position.y, playercontrol._instance.myplayer[player_num].transform.position.z);
			myshuye.transform.position = new Vector3(myshuye.transform.position.x, myshuye.transform.position.y, playercontrol._instance.myplayer[player_num].transform.position.z);
		}
	}

	/// <summary>
	/// 鬼刀对战翻牌
	/// </summary>
	/// <param name="rand">Rand.</param>
	public int JiuZiFlop(int rand)
	{
		// The first flip is free. From the second on, the cost is flips × 500 / 2, so the third
		// flip costs 750, and the cost text is updated.
		jiuZiFlopNum++;
		if (jiuZiFlopNum < 2)
		{
			jiuZiCost = 0;
		}
		else
		{
			jiuZiCost = (int)jiuZiFlopNum * 500 / 2;
			BossCostNum.text = mFyXuYaoHunHuo.text + jiuZiCost;
		}
		// rand 0 returns a value in [100n, 120n), so the second flip gives 200 to 239. rand 1
		// returns a value from n up to 8. Any other rand returns 1.
		if (rand == 0)
		{
			return UnityEngine.Random.Range((int)jiuZiFlopNum * 100, (int)jiuZiFlopNum * 120);
		}
		if (rand == 1)
		{
			return UnityEngine.Random.Range((int)jiuZiFlopNum, 9);
		}
		return 1;
	}

	// 初始化加载界面和游戏内文字
	public void InitModeText()
	{
		// Each mode flag that is true shows its label and copies its text, so the last true flag
		// decides ModeText. Boss scenes use the ShouLieMode text.
		if (!_instance.isBossScence)
		{
			if (GameSetting.isXiaRen)
			{
				xiaRen_Text.SetActive(true);
				ModeText.text = xiaRen_Text.GetComponent<Text>().text;
			}
			if (GameSetting.isZhongRen)
			{
				zhongRen_Text.SetActive(true);
				ModeText.text = zhongRen_Text.GetComponent<Text>().text;
			}
			if (GameSetting.isShangRen)
			{
				shangRen_Text.SetActive(true);
				ModeText.text = shangRen_Text.GetComponent<Text>().text;
			}
			if (GameSetting.isJiaoCheng)
			{
				jiaoCheng_Text.SetActive(true);
				ModeText.text = jiaoCheng_Text.GetComponent<Text>().text;
			}
			if (GameSetting.is100S)
			{
				jiSu_Text.SetActive(true);
				ModeText.text = jiSu_Text.GetComponent<Text>().text;
			}
			if (GameSetting.isXueLianMode)
			{
				xueLian_Text.SetActive(true);
				ModeText.text = xueLian_Text.GetComponent<Text>().text;
			}
		}
		else
		{
			ModeText.text = ShouLieMode.text;
		}
	}

	// 死亡界面对话倒计时
	public void OnJumpFuHuo()
	{
		// With the countdown at zero, Update moves straight to settlement on the next frame.
		fuHuoTime = 0f;
	}

	// 死亡界面对话提示延迟
	public IEnumerator OnFuHuoYanChi()
	{
		yield return new WaitForSeconds(5f);
		MemuGameover.SetActive(true);
	}

	/// <summary>
	/// A click on an interactable button disables every other button in myBtns through enabled, not
	/// interactable, so two actions cannot start together. RecoverBtn undoes this.
	/// </summary>
	public void OnBtnClick(Button btn){
		if (btn.interactable)
		{
			for (int i = 0; i < myBtns.Length; i++)
			{
				if (myBtns[i].GetInstanceID() != btn.GetInstanceID())
				{
					myBtns[i].enabled = false;
				}
			}
		}
	}
	// 将按钮状态全部设为可用
	public void RecoverBtn()
	{
		// Called by the restart, menu, revive and ad-reward paths so that every button works
		// again.
		for (int i = 0; i < myBtns.Length; i++)
		{
			myBtns[i].enabled = true;
		}
	}

	//画质设置
	public void SetQuality()
	{
		// Quality 0, 1 and 2 set full-screen resolution to 60 %, 85 % and 100 % of GameSetting's
		// size, so a width of 1920 becomes 1152 at 0.6. Without a saved value the quality is 1.
		int quality = PlayerPrefs.GetInt("quality",1);
		if(quality == 0){
			Screen.SetResolution((int)(GameSetting.width * 0.6), (int)(GameSetting.height * 0.6), true);
		}
		if(quality == 1){
			Screen.SetResolution((int)(GameSetting.width * 0.85), (int)(GameSetting.height * 0.85), true);
		}
		if(quality == 2){
			Screen.SetResolution(GameSetting.width, GameSetting.height, true);
		}
	}

	/// <summary>
	/// After the delay this starts game over, stops the player's flight, sets num_blood to 100 and
	/// zeroes the player's kouxuetime.
	/// </summary>
	public IEnumerator OnGameOver(float time)
	{
		yield return new WaitForSeconds(time);
		GameOver = true;
		playercontrol._instance.flyspeed = 0f;
		num_blood = 100f;
		playercontrol._instance.kouxuetime = 0f;
	}

	/// <summary>
	/// After waitTime, total attack is tweened down to 0 and the shown score up to its final value,
	/// both over 2 s. With a run score of 100, GetScore 230 and a win, the display rises from 100
	/// to 460.
	/// </summary>
	public IEnumerator ChangeNumber(int target, float time, float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		int destValue = playercontrol.score;
		tempa = showTotalAtkNum;
		if (!isTimeMode)
		{
			destValue = GetScore();
		}
		else
		{
			destValue = GetTimeModeScore();
		}
		if (isSuccess)
		{
			destValue *= 2;
		}
		DOTween.To(() => tempa, delegate(float x)
		{
			tempa = x;
		}, 0, 2f);
		Debug.Log("totalScore " + destValue);
		score = playercontrol.score;
		scoreTw = DOTween.To(() => score, delegate(int A)
		{
			score = A;
		}, destValue, 2f);
		isChangeScoree = true;
		AddLianjiScoreJiaCheng();
	}

	/// <summary>
	/// Shows the combo bonus pop-up only when the best combo score is above zero.
	/// </summary>
	public void AddLianjiScoreJiaCheng()
	{
		if (GetLianJiScore() > 0)
		{
			GetRewardAnima(mFyComboJiaCheng.text + "\n" + GetLianJiScore());
			playercontrol._instance.textshowscore.text = score.ToString();
		}
	}

	/// <summary>
	/// Copies the tween values into the texts. Once the total-attack count reaches 0 it hides that
	/// text and shows the final total instead.
	/// </summary>
	public void UpdateScore()
	{
		if (isChangeScoree)
		{
			if (!isTimeMode)
			{
				showTotalAtkNum = (int)tempa;
				totalAtkNumText.text = ((int)tempa).ToString();
				if (showTotalAtkNum <= 0)
				{
					totalAtkNumText.gameObject.SetActive(false);
					totalAtkNumTextShow.gameObject.SetActive(true);
				}
			}
			playercontrol._instance.textshowscore.text = score.ToString();
		}
	}

	// 计算一局游戏的时间和复活次数
	private void MyCheakDataNormal()
	{
		// Each of the three MyCheakData methods writes the same four run stats under its own key
		// suffix, so normal, XueLian and 100 s records stay apart.
		PlayerPrefs.SetFloat("onceGameTime", onceGameTime);
		PlayerPrefs.SetInt("onceFuhuoNum", onceFuhuoNum);
		PlayerPrefs.SetInt("onceAtNum", playercontrol._instance.GetmAtNum());
		PlayerPrefs.SetInt("onceJuNum", playercontrol._instance.GetmJuNum());
	}

	// 记录学练模式时间和复活次数
	private void MyCheakDataXueLian()
	{
		PlayerPrefs.SetFloat("onceGameTimeXueLian", onceGameTime);
		PlayerPrefs.SetInt("onceFuhuoNumXueLian", onceFuhuoNum);
		PlayerPrefs.SetInt("onceAtNumXueLian", playercontrol._instance.GetmAtNum());
		PlayerPrefs.SetInt("onceJuNumXueLian", playercontrol._instance.GetmJuNum());
	}

	// 记录百秒时间和复活次数
	private void MyCheakData100s()
	{
		PlayerPrefs.SetFloat("onceGameTime100s", onceGameTime);
		PlayerPrefs.SetInt("onceFuhuoNum100s", onceFuhuoNum);
		PlayerPrefs.SetInt("onceAtNum100s", playercontrol._instance.GetmAtNum());
		PlayerPrefs.SetInt("onceJuNum100s", playercontrol._instance.GetmJuNum());
	}

	public void OnAdRewardSucc(){
		// Does nothing in build index 2, the scene loadSceneMenu opens. Otherwise it hides the
		// revive countdown and sets GameOver; when the reward is a revive, ReciveAd clears
		// GameOver again right after.
		if(SceneManager.GetActiveScene().buildIndex == 2){
			return;
		}
		if(fuHuoTimeDaoJiShi != null){
			fuHuoTimeDaoJiShi.gameObject.SetActive(false);
		}
		if(fuHuoBtn != null){
			fuHuoBtn.SetActive(false);
		}
		GameOver = true;
		RecoverBtn();
	}

	/// <summary>
	/// Hides the close button, shrinks home and restart to half size and turns off the game-over
	/// animator so the animation cannot change their scale back, then hides the overlay.
	/// </summary>
	public void ClosedGameOverDangBan()
	{
		mMoneyClosedBtn.gameObject.SetActive(false);
		MemuGameover.transform.Find("GameObject/home").transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		MemuGameover.transform.Find("GameObject/restart").transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		mGameOverAnimator.enabled = false;
		mGameOverDangBan.SetActive(false);
	}
}
