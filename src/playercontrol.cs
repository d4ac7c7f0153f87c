/*
 * Drives the player in a tap-to-advance runner. Each frame, Update runs the boss countdown, drains
 * or refills the skill bars and reads keyboard, tilt and button input. JudgePlayerMove then checks
 * the pending attack or jump against the front entries of floorcreat's enemy, floor and move
 * queues. A correct input calls PlayerMove, which scores the combo, restores life and hands the
 * next target to test(). test() either steps onto the target, with Cheakenmy consuming the item or
 * enemy there, or starts a flight that PlayerIsFly lands. Scroll pickups run Playercross, a
 * coroutine that advances several steps on its own.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
/// <summary>
/// 玩家控制
/// </summary>
public class playercontrol : MonoBehaviour
{
    /// <summary>
    /// AtkValue overwrites this with each counted hit's damage. PlayerMove's ChenNian branch and
    /// OnBossButtonDown subtract it from bossLifeValue and from the matching boss life slider. The
    /// starting value of 1 only holds until the first AtkValue call that returns damage.
    /// </summary>
    public float playerDamage = 1;
    List<Vector3> vector = new List<Vector3>();
    /// <summary>
    /// Holds the targets PlayerMove takes from floorcreat.movelist, one per accepted move. For a
    /// normal step, test() reads element 0 and then removes it. A target tagged yufloor stays in
    /// the list after test() starts the flight. PlayerIsFly removes it when the player lands on it.
    /// </summary>
    List<GameObject> moveTargets = new List<GameObject>();
    /// <summary>
    /// Set in Awake. Scripts that read it before this component wakes see null, and the last
    /// instance to wake replaces any earlier one.
    /// </summary>
    public static playercontrol _instance;
    /// <summary>
    /// Sets forward speed during flight in world units per second. PlayerIsFly adds deltaTime *
    /// flyspeed to z each frame. test() divides the remaining z distance by it to time the sky
    /// colour tweens, so a floor 60 units ahead at speed 15 gives a 4 s tween.
    /// </summary>
    public float flyspeed = 15;
    /// <summary>
    /// test() sets it back to 0.15 before each step's DOMove and sets it to 10 when a flight
    /// starts.
    /// </summary>
    public float movetime = 0.15f;                           //移动时间
    /// <summary>
    /// Life added for each successful move or boss tap. Start raises it by num_lifeRecoverSpeed /
    /// 40 when that value is positive. PlayerMove then lowers it by jiaXueNum / 300 per move, down
    /// to 0.7 * jiaXueNum. With jiaXueNum 1 and no bonus, it falls from 1.0 to the 0.7 floor after
    /// 90 moves.
    /// </summary>
    public float kouxuetime = GameSetting.jiaXueNum;
    private int num_daokuangskill = 1;
    /// <summary>
    /// Recharge target for the second and third characters. When their skill bar empties, both
    /// sliders' maxValue becomes this value. PlayerSkillRecover refills up to it and then restores
    /// the full skill length.
    /// </summary>
    public int num_skillrecover = 13;
    /// <summary>
    /// Countdown for the 10 s combo window in Update. When it expires, numlianjifor10s is compared
    /// with the best so far in lianjifor10s, and the window restarts. A combo reset through
    /// mSetLianjinum(0) also puts it back to 10.
    /// </summary>
    public float timeforlianji = 10f;
    /// <summary>
    /// Colour for the next damage number. AtkValue sets it through SetAtkUiColor: white, baojiColor
    /// for a crit, baijiColor for a hundredth hit, yellow for a thousandth. InstanceAtkUi applies
    /// it to the text it shows.
    /// </summary>
    Color AtkUiColor = Color.white;
    /// <summary>
    /// Makes InstanceAtkUi alternate between the two sides. True shows the number in ATKUIRight and
    /// flips to false; false shows it in ATKUILeft and flips to true.
    /// </summary>
    private bool currentAtkui;
    /// <summary>
    /// Counts AttackButton calls and is read through GetmAtNum. Attack taps that OnAttackButtonDown
    /// sends to OnBossButtonDown never reach AttackButton, so they are not counted here.
    /// </summary>
    private int mAtNum;
    /// <summary>
    /// Counts OnJumpButtonDown calls and is read through GetmJuNum. It is incremented before the
    /// boss-scene branch, so jump presses that become boss taps are counted as well.
    /// </summary>
    private int mJuNum;

    private Tween mCameraTw;
    /// <summary>
    /// Holds the same tween as crosstweener once Playercross reaches four remaining steps and
    /// starts easing Time.timeScale toward 0.1.
    /// </summary>
    public Tween mTimeScaleTW;

    /// <summary>
    /// Damage number colour AtkValue sets on a critical hit, before the hundredth and thousandth
    /// hit checks can replace it.
    /// </summary>
    public Color baojiColor;
    /// <summary>
    /// Damage number colour for a hundredth hit, set only when GameSetting.weapon100Atk is
    /// non-zero.
    /// </summary>
    public Color baijiColor;
    /// <summary>
    /// Skin index that OnClickEquipWeapon uses to pick the weapon prefab and mount point. Values
    /// 0–3, 12 and 15 take a single weapon. Values 4–7, 13 and 16, and 8–11, 14 and 17, take a left
    /// and right pair. The same three groups match the skinRole checks in InitPlayerTuoWei.
    /// </summary>
    public int roleNum;

    public Sprite image_normalatk;  //图标普通攻击
    public Sprite image_baiji;   //图标百击


    /// <summary>
    /// InstanceAtkUi picks index 0, 1 or 2 at random, so this array and ATKUILeft each need at
    /// least three entries. Each entry needs an Animator, child 0 holding an Image and child 1
    /// holding a Text.
    /// </summary>
    public GameObject[] ATKUIRight;
    public GameObject[] ATKUILeft;

    /// <summary>
    /// OnClickEquipWeapon uses index 0 on the single weapon of the first skin group, 1 and 2 on the
    /// left and right weapons of the second, and 3 and 4 on the third. It reparents each effect
    /// under the new weapon's first child and resets its local transform.
    /// </summary>
    public GameObject[] weaponEffects;  //武器特效
    /// <summary>
    /// OnClickEquipWeapon sets its _TintColor from SetImageColor(WeaponScore) on every equip, so
    /// every renderer using this material takes the colour of the last equipped weapon.
    /// </summary>
    public Material weaponTrailMaterial;    //武器Trail的材质



    /// <summary>
    /// Serializable so the inspector can fill these mount points: one transform per skin of the
    /// first group, plus the weapon prefab that OnClickEquipWeapon instantiates and parents to the
    /// chosen skin.
    /// </summary>
    [System.Serializable]
    public class bairen
    {
        public GameObject bairen_bairenSkin;
        public GameObject bairen_wumianSkin;
        public GameObject bairen_baijiSkin;
        public GameObject bairen_zilongSkin;
        public GameObject bairen_guirenSkin;
        public GameObject bairen_shenChaSkin;

        public GameObject bairenWeapon;
    }

    /// <summary>
    /// Mount points for the second skin group. Each skin has separate left and right transforms;
    /// OnClickEquipWeapon instantiates both weapon prefabs and parents one to each side.
    /// </summary>
    [System.Serializable]
    public class daokuang
    {
        public GameObject daokuang_daokuangSkin_Left;
        public GameObject daokuang_daokuangSkin_Right;

        public GameObject daokuang_tufuSkin_Left;
        public GameObject daokuang_tufuSkin_Right;

        public GameObject daokuang_sishengSkin_Left;
        public GameObject daokuang_sishengSkin_Right;

        public GameObject daokuang_xuzhuSkin_Left;
        public GameObject daokuang_xuzhuSkin_Right;

        public GameObject daokuang_guiwuSkin_Left;
        public GameObject daokuang_guiwuSkin_Right;

        public GameObject daokuang_yuleiSkin_Left;
        public GameObject daokuang_yuleiSkin_Right;

        public GameObject daokuangWeaponLeft;
        public GameObject daokuangWeaponRight;
    }

    /// <summary>
    /// Same left and right layout as daokuang, for the third skin group, roleNum 8–11, 14 and 17.
    /// </summary>
    [System.Serializable]
    public class xueji
    {
        public GameObject xueji_xuejiSkin_Left;
        public GameObject xueji_xuejiSkin_Right;

        public GameObject xueji_bailinSkin_Left;
        public GameObject xueji_bailinSkin_Right;

        public GameObject xueji_heiguafuSkin_Left;
        public GameObject xueji_heiguafuSkin_Right;

        public GameObject xueji_sunshangxiangSkin_Left;
        public GameObject xueji_sunshangxiangSkin_Right;

        public GameObject xueji_guijiSkin_Left;
        public GameObject xueji_guijiSkin_Right;

        public GameObject xueji_chuxiSkin_Left;
        public GameObject xueji_chuxiSkin_Right;

        public GameObject xuejiWeaponLeft;
        public GameObject xuejiWeaponRight;
    }

    /// <summary>
    /// Inspector-filled mount sets for the three skin groups, read only by OnClickEquipWeapon.
    /// </summary>
    public bairen bairenWeaponPos;
    public daokuang daokuangWeaponPos;
    public xueji xuejiWeaponPos;


    /// <summary>
    /// Hit counter for AtkValue's hundredth and thousandth hit bonuses. AtkValue increments it on
    /// each counted hit. OnBossButtonDown also increments it once before calling AtkValue, so a
    /// boss tap advances it by two.
    /// </summary>
    public int attackNum;
    public Camera uiCamera; // UI的摄像机
    public GameObject atkUi; // 攻击伤害image的preFab  atkOffset  攻击需要偏移的大小  canvasTransform  放置image的canvas位置
    public Vector3 atkOffset;  //image偏移值
    public Transform canvasTransform; //画布位置
    /// <summary>
    /// Running sum of every damage value AtkValue computes, including the random extra. GetTotalAtk
    /// returns it.
    /// </summary>
    int totalAtkNum;

    //-----------------

    GameObject gb;

    /// <summary>
    /// Steering flags for flight. While isfly is set, AttackButton and JumpButton set one of them
    /// according to handedness, and MobileFly moves 10 units per second toward whichever is set.
    /// Only SetLeftAndRight clears them.
    /// </summary>
    public bool left = false;
    public bool right = false;

    /// <summary>
    /// mSetLianjinum adds 2 per step while the second character's skill is up and 1 otherwise; a
    /// combo reset sets it back to 0.
    /// </summary>
    public int lianji_hanjiao = 0;    //发出特效的连击数
    /// <summary>
    /// Number of steps in the current combo. Each non-zero mSetLianjinum call adds exactly 1,
    /// whatever the step size, and a reset clears it.
    /// </summary>
    public int lianji_Score = 0;  //用于连击角色
    /// <summary>
    /// A combo reset does not clear this. Each combo step adds lianji_Score * LianjiScoreM, so with
    /// a multiplier of 1 a three-step combo adds 1 + 2 + 3 = 6 in total.
    /// </summary>
    public int lianji_Score_Max = 0;  //用于记录最大连击角色
    /// <summary>
    /// InitPlayerTuoWei copies one entry into bairendun according to the first character's active
    /// skin. Skins 0–3 use indices 0–3, and index 4 serves both skinRole 12 and 15.
    /// </summary>
    public ParticleSystem[] bairenduns;

    public GameObject gb_null;

    public GameObject mycamera;  //控制返回时摄像机

    public GameObject[] piaodai;

    /// <summary>
    /// JudgePlayerMove sets this on the first attack or jump, and nothing in this class clears it.
    /// Until it is set, the enemy strike timer, miss checks and the second and third characters'
    /// skill drain do not run.
    /// </summary>
    public bool onecattack = false;

    public GameObject blood;  //控制血条

    /// <summary>
    /// Its ParticleSystem also marks a busy state. Cheakenmy plays it only when no steps are
    /// queued, and Playercross and PlayerIsCross start a new run only while it is stopped.
    /// </summary>
    public GameObject texiao_juanzhou;
    public GameObject texiao_xueping;
    public GameObject texiao_wudi;
    public GameObject texiao_xueji;
    public GameObject texiao_jiaxuelizi;
    public GameObject texiao_speedline;


    public Text scoretext;  //计分板
    public Text textshowscore;

    /// <summary>
    /// Static, so it keeps its value across scene loads until Start sets it back to 0. UpdateUI
    /// writes it to scoretext every frame.
    /// </summary>
    public static ObscuredInt score = 0;
    //----
    public bool isattack;   //控制按钮1
    /// <summary>
    /// isattack and isjump are pending-input flags. The button handlers set one only when the other
    /// is clear and no move is running, and JudgePlayerMove clears them after judging. PlayerMove
    /// runs while isattack is still true, which AtkValue relies on.
    /// </summary>
    public bool isjump;   //控制按钮2
    /// <summary>
    /// While true, JudgePlayerMove skips the strike timer and the miss checks and lets any input
    /// advance. setwuditime clears it after a delay unless iswudi is set.
    /// </summary>
    public bool isinvincible;  //控制无敌
    /// <summary>
    /// Cheakenmy sets it when a scroll is picked up. PlayerIsCross clears it once the steps are
    /// either started in a new Playercross or added to the run already going.
    /// </summary>
    public bool iscross;   //控制穿越
    /// <summary>
    /// Playercross sets this before each automatic PlayerMove so that AtkValue counts the step as a
    /// hit and shows its damage; AtkValue clears it.
    /// </summary>
    public bool iscrossatk;  //穿越后攻击

    /// <summary>
    /// CheakBoss sets this on the first contact with the boss. While it is true, Update drains
    /// bossTime, AtkValue counts every call as a hit, and the normal enemy strike timer and hit
    /// reactions are off.
    /// </summary>
    public bool isboss;  //控制Boss击杀时间
    public bool isdie;  //控制Boss击杀时间
#pragma warning disable CS0414 // The field 'playercontrol.time_invincible' is assigned but its value is never used
    /// <summary>
    /// Copied from GameManger in Start. Each invincibility pickup adds it to wuditime.
    /// </summary>
    private float time_invincible;  //无敌时间
#pragma warning restore CS0414 // The field 'playercontrol.time_invincible' is assigned but its value is never used
#pragma warning disable CS0414 // The field 'playercontrol.num_cross' is assigned but its value is never used
    /// <summary>
    /// Copied from GameManger in Start. It is the number of steps one scroll pickup queues, and
    /// num_cross * 0.1 s is the cross bar's shrink time when no run is active.
    /// </summary>
    private int num_cross;  //个数
#pragma warning restore CS0414 // The field 'playercontrol.num_cross' is assigned but its value is never used

    //--血条

    private int num_blood;  //吃血瓶
    /// <summary>
    /// Seconds the front enemy has waited since the last move. JudgePlayerMove lets the enemy
    /// strike once this reaches 0.7 and resets it afterwards. PlayerMove also resets it on every
    /// normal step.
    /// </summary>
    public float time; //吃掉球的时间计时
    public GameObject[] daoju;   //道具进入tu


    /// <summary>
    /// Current combo count. PlayerMove picks the score tier from it, UpdateUI displays it, and
    /// mSetLianjinum(0) zeroes it.
    /// </summary>
    public int num_lianji;   //决定是否掉血1
    public Text text_lianji;
    /// <summary>
    /// UpdateUI raises it whenever num_lianji exceeds it, so it keeps the highest combo of the run.
    /// </summary>
    public int num_maxlianji;  //最大连击数
    public Text text_maxlianji;
    public GameObject gb_lianji;

    /// <summary>
    /// While this object is active, ComperterControl ignores Z and X. Scroll runs, first-time
    /// panels, pending scrolls and flights switch it on. Landing, the end of a run and cancelling
    /// the landing tween switch it off.
    /// </summary>
    public GameObject fangchuban;  //防撞板

    /// <summary>
    /// PlayerAttackMusic picks from indices 0–1, 2–3 or 4–5 depending on the character, so this
    /// array needs at least six clips.
    /// </summary>
    public AudioClip[] music_attack;   //播放音效
    public AudioClip[] music_jump;
    /// <summary>
    /// Blocks new attack or jump flags while a move is being processed. PlayerMove sets it; test()
    /// clears it at the end, or PlayerMove clears it when floorcreat.movelist is empty.
    /// </summary>
    public bool ismove;


    //signaui
    private float anjiantime;  //控制按扭点击

    public GameObject player_guge;

    //MissPlayer
    public GameObject miss;

    //Barricade

    public int crossnumber;  //Barricade穿越道具数量
    /// <summary>
    /// Adds up time_invincible for each pickup, and invincible() counts it down by deltaTime. Each
    /// new pickup tweens the bar to zero over the whole accumulated value.
    /// </summary>
    public float wuditime;   // 无敌道具时间
    public int move_num;  //测试

    /// <summary>
    /// Playercross and PlayerIsCross set it to crossnumber * 0.1 whenever steps are added.
    /// Cheakenmy uses it as the cross bar's shrink time and then clears it.
    /// </summary>
    public float cross_time;   //Barricade穿越道具时间
    public GameObject crossshow;  //显示UI
    public Animator crosstu;

    public GameObject wudishow;  //按时间减少
    public Animator wuditu;
    /// <summary>
    /// invincible() copies wuditime into this each frame before counting down. It only decides
    /// whether the bar objects are switched on.
    /// </summary>
    public float wuditshijian;   //计算无敌减少时间
    public bool iswudi;   //判断性控制无敌时间变换性能
    /// <summary>
    /// Step tween created by test(). PlayerIsFly kills it when a flight lands.
    /// </summary>
    Tweener tweener = null;
    /// <summary>
    /// Landing tween created by PlayerIsFly. While it plays, the next AttackButton kills it and
    /// switches fangchuban off.
    /// </summary>
    Tweener flytweener = null;

    /// <summary>
    /// test() sets this when the next target is tagged yufloor. PlayerIsFly clears it once the
    /// front floor is less than 8 units ahead. While it is set, the buttons and Z/X steer sideways
    /// instead of attacking or jumping.
    /// </summary>
    public bool isfly = false;
    /// <summary>
    /// Three character roots. Whichever is active selects the character throughout this class;
    /// InitPlayerTuoWei turns that choice into GameManger.player_num.
    /// </summary>
    public GameObject[] myplayer;
    /// <summary>
    /// Captured when a flight starts. PlayerIsFly averages its z with the target floor's z to
    /// centre the flight arc.
    /// </summary>
    public Vector3 playercurrentposition;  //当前角色位置
    /// <summary>
    /// The attack and jump branches of PlayerAnimation both read and write this, so a jump also
    /// affects which attack animation comes next.
    /// </summary>
    int lastattack;

    int lastjump;

    /// <summary>
    /// Eases Time.timeScale toward 0.1 late in a long scroll run. Any attack or jump input, flight,
    /// a new scroll or death kills it and sets time back to 1.
    /// </summary>
    public Tweener crosstweener = null;

    /// <summary>
    /// Playercross sets it when the slowdown starts, and the next scroll pickup handled by
    /// PlayerIsCross clears it.
    /// </summary>
    public bool iszidantimer = false;
    public float crossKouXueTime = 0.5f;   //穿越瞬间扣血间隔时间

    /// <summary>
    /// Set on landing from GameSetting.chooeslevel_num; level -1 is stored as 12.
    /// </summary>
    public int cruentlevel = 0;

    /// <summary>
    /// Makes PlayerIsFly's landing block run once per flight. test() clears it when a flight
    /// starts, and the block sets it at its end.
    /// </summary>
    public bool stopfly = false;

    //player技能
    public GameObject playerskillgb;
    /// <summary>
    /// Every decision reads the left slider's value; the right slider is written alongside it for
    /// display.
    /// </summary>
    public Slider slider_skilltime_left;
    public Slider slider_skilltime_right;
    public Image playerskillimage;
    public Sprite[] playerskillimages;
    public Color[] slider_color;
    float f_bairenskill;
    /// <summary>
    /// True while the active character's skill is exhausted and recharging. While it is set,
    /// Player2Skill and Player3Skill are not called, the second character's doubled combo and 1.2
    /// life gain stop, and the third character's steps no longer count toward num_xuejiskill.
    /// </summary>
    bool isqiehuan = false;
    /// <summary>
    /// Counts accepted moves by the third character while its skill is up. At 8, PlayerMove starts
    /// an 8-step Playercross and clears it; a combo reset clears it too.
    /// </summary>
    private int num_xuejiskill;

    /// <summary>
    /// Played when Player1Skill absorbs a miss. InitPlayerTuoWei picks it from bairenduns to match
    /// the skin.
    /// </summary>
    public ParticleSystem bairendun;  //获取粒子系统

    /// <summary>
    /// Player2Skill switches these eight objects on every frame while the second character's skill
    /// runs, and switches them all off when its bar empties.
    /// </summary>
    public GameObject daokuangskill_left;
    public GameObject daokuangskill_left2;
    public GameObject daokuangskill_left3;
    public GameObject daokuangskill_left4;

    public GameObject daokuangskill_right;
    public GameObject daokuangskill_right2;
    public GameObject daokuangskill_right3;
    public GameObject daokuangskill_right4;

    //tuowei
    public GameObject[] tuoweisgb;
    /// <summary>
    /// InitPlayerTuoWei copies a run of currenttuowei.Length textures starting at offset 0, 4, 8,
    /// 12, 16, 20 or 24. The array therefore needs currenttuowei.Length + 24 entries for skinRole
    /// 7.
    /// </summary>
    public Texture[] tuoweis;//0-3白发 4-7黑发 8-11 白发笼中 12-15 面具人
    /// <summary>
    /// Trail materials whose _MainTex InitPlayerTuoWei overwrites from tuoweis, one texture per
    /// entry.
    /// </summary>
    public Material[] currenttuowei;

    //jizhou
    public GameObject hunhuoshouji;  //获得魂魄的图片
    public GameObject hunhuoshoujimemu; //魂魄的List

    //资料统计
    public int lianxuhuodeJZ;  //计轴
    public int lianxuhuodeWD;  //无敌
    public int lianxuhuodeXP;  //药水
    /// <summary>
    /// Best total of combo increments within any 10 s window. Update writes it when a window
    /// expires.
    /// </summary>
    public int lianjifor10s;   //10连击
    /// <summary>
    /// Combo increments added by mSetLianjinum since the current 10 s window began, so multiplied
    /// steps count at their full size.
    /// </summary>
    public int numlianjifor10s;  //连击数
    /// <summary>
    /// Number of flights started this run. test() ends the game as a success once it reaches
    /// targetLevelNum, except in time mode.
    /// </summary>
    public int oncelevel;  //一局中吃的连击数
    /// <summary>
    /// 测试
    /// </summary>
    int testmovernum = 0;


    /// <summary>
    /// Bar shrink tween started by the latest invincibility pickup, running over the accumulated
    /// wuditime.
    /// </summary>
    public Tweener wudiTw;

    /// <summary>
    /// AtkValue sets these flags for a crit, hundredth or thousandth hit, and InstanceAtkUi reads
    /// and clears them. AtkValue must therefore run before InstanceAtkUi for the same hit, as
    /// PlayerMove and OnBossButtonDown do.
    /// </summary>
    private bool isbaoji;
    private bool isbaiji;
    private bool isqianji;

    /// <summary>
    /// Caps the frame rate at 60 and publishes the singleton during Awake, before any Start method
    /// in the loaded scene runs.
    /// </summary>
    void Awake()
    {
        Application.targetFrameRate = 60;
        _instance = this;
    }

    /// <summary>
    /// Resets per-run state, including the static score and Time.timeScale, which can carry over
    /// from an earlier scene. It also caches GameManger's invincibility time and scroll step count.
    /// </summary>
    void Start()
    {
        lianji_Score = 0;

        Time.timeScale = 1;
        // With jiaXueNum 1 and num_lifeRecoverSpeed 80, the starting gain per move is 1 + 80 / 40
        // = 3. PlayerMove then wears this down toward 0.7.
        if (GameManger.num_lifeRecoverSpeed > 0)
        {
            kouxuetime = GameSetting.jiaXueNum + GameManger.num_lifeRecoverSpeed / 40;
        }
        else
        {
            kouxuetime = GameSetting.jiaXueNum;
        }

        GameManger.Gameiskanguai = true;
        isboss = false;
        score = 0;
        time_invincible = GameManger.time_invincible;
        num_cross = GameManger.num_cross;
    }

    // Update is called once per frame
    void Update()
    {
        // The boss countdown runs only after CheakBoss has set isboss, and only while both the
        // boss and the player still have life.
        if (GameManger._instance.isBossScence && isboss && BossManager._instance.bossLifeValue > 0 && GameManger.num_lifetime > 0)
        {
            BossManager._instance.bossTime -= Time.deltaTime;
            if (!BossManager._instance.isZhiNianBoss && !BossManager._instance.isHenNianBoss)
            {
                // The boss's first child turns to face the player, except for the ZhiNian and
                // HenNian bosses.
                BossManager._instance.transform.GetChild(0).transform.LookAt(transform.position);
            }
            // A new DOScaleY starts every frame toward 0 over the remaining bossTime, so the bar
            // follows the countdown. CheakBoss sets the bar to scale 2 on contact, so the warning
            // animation starts once the bar has shrunk below half.
            BossManager._instance.bossTimeSlider.transform.DOScaleY(0, BossManager._instance.bossTime);
            if (BossManager._instance.bossTimeSlider.transform.localScale.y < 1f)
            {
                BossManager._instance.bossTimeSliderTu.SetActive(true);
                BossManager._instance.bossTimeSliderTu.GetComponent<Animator>().enabled = true;
                BossManager._instance.bossTimeSliderTu.GetComponent<Animator>().SetBool("play", true);
            }
            else
            {

                if (BossManager._instance.bossTimeSliderTu.activeSelf)
                {
                    BossManager._instance.bossTimeSliderTu.GetComponent<Animator>().SetBool("play", false);
                }
                BossManager._instance.bossTimeSliderTu.GetComponent<Animator>().enabled = false;
            }
        }

        // CheakBoss runs before input handling, so a fresh contact sets isboss and isinvincible
        // before JudgePlayerMove judges this frame.
        CheakBoss();
        TatleTime();

        // The 10 s window counts down only while a combo above 1 is running.
        if (num_lianji > 1)
        {
            timeforlianji -= Time.deltaTime;
            if (timeforlianji <= 0)
            {
                if (numlianjifor10s > lianjifor10s)
                {
                    lianjifor10s = numlianjifor10s;
                }
                timeforlianji = 10f;
                numlianjifor10s = 0;
            }
        }

        // The second and third characters' skills drain only after the first input and outside
        // time mode. Once isqiehuan is set, PlayerSkillRecover below refills them.
        if (!isqiehuan && onecattack && myplayer[1].activeSelf && !GameManger._instance.isTimeMode)
        {
            Player2Skill();
        }

        if (!isqiehuan && onecattack && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
        {
            Player3Skill();
        }

        // The front enemy turns to face the player unless the camera is in isguzhen mode. Its
        // judao trigger is set again every frame, except in boss scenes with the TanNian or
        // ChenNian boss.
        if (floorcreat.enmylist.Count > 0)
        {

            if (floorcreat.enmylist[0].CompareTag("enmy"))
            {
                if (!cameracontrol._instance.isguzhen)
                {
                    floorcreat.enmylist[0].transform.GetChild(0).transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    floorcreat.enmylist[0].transform.LookAt(transform.position);
                }
                if (GameManger._instance.isBossScence && !BossManager._instance.isTanNianBoss && !GameManger._instance.isChenNianBoss)
                {
                    floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("judao");
                }
                else if (!GameManger._instance.isBossScence)
                {
                    floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("judao");
                }


            }

        }

        // Outside flight the player faces the next floor. During flight, PlayerIsFly sets the
        // position directly.
        if (floorcreat.floorlist.Count != 0 && !isfly && !cameracontrol._instance.isguzhen)
        {
            transform.LookAt(floorcreat.floorlist[0].transform);
        }



        if (!GameManger._instance.isTimeMode)
        {
            PlayerSkillRecover();
        }

        // Keyboard input is read first, so a Z or X press sets isattack or isjump before
        // JudgePlayerMove reads them in the same frame.
        ComperterControl();
        //手机
        if (!right || !left)
        {
            MobileControl();
        }

        // JudgePlayerMove runs after input. PlayerIsCross then starts any scroll run flagged by a
        // Cheakenmy call made during that move.
        JudgePlayerMove();
        PlayerIsCross();
        PlayerIsWuDi();
        PlayerIsFly();
        UpdateUI();
        MobileFly();

    }

    /// <summary>
    /// Only colliders tagged reward are handled. Each one is destroyed and adds 3 to both
    /// currenthunhuoshoujinum and shoujihunhuonum, or 1 in the tutorial, with a flying icon and a
    /// sound.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // 只检测碰撞到的道具
        if (col.CompareTag("reward"))
        {
            Destroy(col.gameObject);
            // The gb field is reused for the icon. It starts at a fixed local position and tweens
            // for 0.5 s, the same delay as the Destroy below.
            gb = Instantiate(hunhuoshouji);
            gb.transform.SetParent(hunhuoshoujimemu.transform);
            gb.GetComponent<RectTransform>().localPosition = new Vector3(-24f, -38f, 0f);
            gb.GetComponent<RectTransform>().DOLocalMove(new Vector3(-204.4f, 383.1f, 0f), 0.5f);
            if (!GameSetting.isJiaoCheng)
            {
                GameSetting.currenthunhuoshoujinum += 3;
                GameManger._instance.shoujihunhuonum += 3;
            }
            else
            {
                GameSetting.currenthunhuoshoujinum += 1;
                GameManger._instance.shoujihunhuonum += 1;
            }

            GameManger._instance.shoujihunhuotext.text = "" + GameManger._instance.shoujihunhuonum;
            GameManger._instance.hunhuoshouji.Play("hunhuoshouji", 0, 0);
            // Stopping the sound first makes it restart from the beginning when pickups arrive
            // close together.
            if (GameManger._instance.au_shoujihunhuo.isPlaying)
            {
                GameManger._instance.au_shoujihunhuo.Stop();
                GameManger._instance.au_shoujihunhuo.Play();
            }
            else
            {
                GameManger._instance.au_shoujihunhuo.Play();
            }
            Destroy(gb, 0.5f);
        }
    }

    /// <summary>
    /// Consumes the front enemy-queue entry after a step. It applies the effect matching the
    /// entry's tag, removes the entry from floorcreat or creatfloor2, and destroys the object.
    /// Callers pass floorcreat.enmylist[0], so in the Gameiskanguai mode the removal below drops
    /// that same object.
    /// </summary>
    public void Cheakenmy(GameObject gb)
    {
        if (gb.CompareTag("juanzhou"))
        {
            fangchuban.SetActive(true);
            // On a first-ever scroll pickup (frist_juanzhou 0), time stops and the tutorial panel
            // opens. PlayerIsCross then leaves the time scale at 0 until that flag changes.
            if (GameSetting.frist_juanzhou == 0)
            {
                Time.timeScale = 0;
                GameManger._instance.frist_juanzhouMemu.SetActive(true);
                fangchuban.SetActive(true);
            }

            // Picking up a scroll extends the scroll streak and ends the blood and wudi streaks.
            lianxuhuodeJZ += 1;
            lianxuhuodeXP = 0;
            lianxuhuodeWD = 0;
            GameSetting.currentdaojunum += 1;
            lianjiUI.huibuhuiduan = false;
            crosstu.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1f);
            // The bar is snapped to scale 2 here and tweened to 0 below.
            crossshow.transform.DOScaleY(2, 0.01f);
            crosstu.SetBool("play", false);
            // The pickup particles start only when no steps are queued. Their stopped state is
            // what later lets PlayerIsCross launch Playercross.
            if (crossnumber == 0)
            {
                texiao_juanzhou.GetComponent<ParticleSystem>().Play();
            }

            iscross = true;

            crossshow.SetActive(true);
            crosstu.transform.gameObject.SetActive(true);

            // With no steps queued, the bar lasts num_cross * 0.1 s, so 5 steps give 0.5 s. With
            // steps queued, it uses the cross_time that Playercross or PlayerIsCross left,
            // crossnumber * 0.1. The value is cleared after the tween starts.
            if (crossnumber < 1)
            {
                cross_time = num_cross * 0.1f;
            }
            crossshow.transform.DOScaleY(0, cross_time);
            cross_time = 0;
        }
        else if (gb.CompareTag("blood"))
        {
            if (GameSetting.frist_xueping == 0)
            {
                Time.timeScale = 0;
                GameManger._instance.frist_xuepingMemu.SetActive(true);
                fangchuban.SetActive(true);
            }

            // A blood pickup resets the other two streaks and extends its own.
            lianxuhuodeJZ = 0;
            lianxuhuodeXP += 1;
            lianxuhuodeWD = 0;
            GameSetting.currentdaojunum += 1;
            texiao_xueping.GetComponent<ParticleSystem>().Play();
            // Adds a flat 100 to num_lifetime for each pickup.
            GameManger.num_lifetime += 100;
            GameManger._instance.au_chixueping.Play();
        }
        else if (gb.CompareTag("wudi"))
        {
            if (GameSetting.frist_wudi == 0)
            {
                Time.timeScale = 0;
                GameManger._instance.frist_wudiMemu.SetActive(true);
                fangchuban.SetActive(true);
            }

            lianxuhuodeJZ = 0;
            lianxuhuodeXP = 0;
            lianxuhuodeWD += 1;
            GameSetting.currentdaojunum += 1;
            wuditu.GetComponent<Image>().color = new Color(1, 1, 1, 1f);
            texiao_wudi.SetActive(true);

            // Pickups stack their time. Two pickups with time_invincible 5 give wuditime 10, and
            // the bar tweens from scale 2 to 0 over those 10 s.
            wuditime += time_invincible;

            wudishow.transform.DOScaleY(2, 0.001f);
            iswudi = true;

            wudiTw = wudishow.transform.DOScaleY(0, wuditime);
        }
        else if (gb.CompareTag("enmy"))
        {
            PlayerAttackMusic();
            // Only the enemy's first child is hidden here; the object itself is destroyed after
            // 1.5 s instead of the 0.15 s used for items.
            floorcreat.enmylist[0].transform.GetChild(0).gameObject.SetActive(false);

        }

        // The queue entry is removed whatever the tag, so each call moves the queue forward by
        // exactly one entry.
        if (GameManger.Gameiskanguai)
        {
                floorcreat.enmylist.RemoveAt(0);

        }
        else if (GameManger.Gameispanpa)
        {

            
                creatfloor2.enmylist.RemoveAt(0);
            
            
        }

        if (!gb.CompareTag("enmy"))
        {
            Destroy(gb.gameObject, 0.15f);
        }
        else
        {
            Destroy(gb.gameObject, 1.5f);
        }



    }




    /// <summary>
    /// 获取道具时的事处理
    /// </summary>
    /// <param name="cross_num"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    public IEnumerator Playercross(int cross_num, float time)
    {
        // New steps are added to any still queued, and cross_time follows the total at 0.1 s per
        // step. For example, 3 steps left plus 5 new gives 0.8 s.
        crossnumber = crossnumber + cross_num;
        cross_time = crossnumber * 0.1f;
        // The loop starts only while the scroll particles are stopped. Otherwise this call only
        // adds its steps to crossnumber.
        if (texiao_juanzhou.GetComponent<ParticleSystem>().isStopped)
        {
            // The speed lines show only while the skill is recharging and the third character is
            // not active.
            if (isqiehuan && !myplayer[2].activeSelf)
            {
                texiao_speedline.SetActive(true);
            }
            fangchuban.SetActive(true);
            // WaitForSeconds runs on scaled time. After the slowdown begins at four steps left, a
            // 0.1 s wait stretches toward 1 s of real time as timeScale nears 0.1.
            WaitForSeconds wait = new WaitForSeconds(time);
            while (crossnumber > 0)
            {

                // True only on the first step of a run that received no extra steps.
                if (crossnumber == cross_num)
                {
                    GameManger._instance.cameraraodong.SetActive(true);
                }
                if (GameManger._instance.isBossScence)
                {
                    // Ends the run near the boss, when the squared distance is under 20 (about 4.5
                    // units) and the height difference under 5. All run visuals are switched off
                    // and time is set back to 1.
                    if ((BossManager._instance.targetPos.transform.position - transform.position).sqrMagnitude < 20 && Mathf.Abs(BossManager._instance.targetPos.transform.position.y - transform.position.y) < 5)
                    {

                        crosstweener.Kill();
                        Time.timeScale = 1;
                        myplayer[GameManger.player_num].SetActive(true);
                        texiao_speedline.SetActive(false);
                        crossshow.SetActive(false);
                        crosstu.transform.gameObject.SetActive(false);
                        GameManger._instance.cameraraodong.SetActive(false);
                        fangchuban.SetActive(false);
                        break;
                    }

                }
                // During flight, nothing moves on this step, but the step is still counted down
                // below, so a flight uses up queued steps.
                if (isfly)
                {
                    Time.timeScale = 1;
                    myplayer[GameManger.player_num].SetActive(true);
                    StartCoroutine(PlayerAnimation(gameObject, "fly", true));

                    texiao_speedline.SetActive(false);
                    crossshow.SetActive(false);
                    crosstu.transform.gameObject.SetActive(false);
                    GameManger._instance.cameraraodong.SetActive(false);
                    fangchuban.SetActive(false);
                }
                else
                {
                    // The jump sound starts only when the player's AudioSource is idle, so it does
                    // not cut off a sound already playing.
                    if (!transform.GetComponent<AudioSource>().isPlaying)
                    {
                        PlayerJumpMusic();
                    }

                    // DOTween eases timeScale from its current value to 0.1 over 1 s.
                    // AttackButton, JumpButton, ComperterControl, PlayerIsCross, PlayerIsFly and
                    // Playerdie kill this tween and set time back to 1.
                    if (crossnumber == 4)   //穿越3个效果发生变化开始变慢
                    {
                        GameManger._instance.au_zidantimer.Play();
                        iszidantimer = true;
                        GameManger._instance.cameraraodong.SetActive(false);
                        mTimeScaleTW = crosstweener = DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0.1f, 1);
                    }
                    // On the last step the player model is shown again and the barrier drops.
                    // setwuditime gives 0.5 s of invincibility for the return to manual play.
                    if (crossnumber < 2)
                    {
                        myplayer[GameManger.player_num].SetActive(true);
                        fangchuban.SetActive(false);

                        texiao_speedline.SetActive(false);
                        isinvincible = true;
                        StartCoroutine(setwuditime(0.5f));
                    }
                    // Each step removes a floor, so the run ends when one floor or none is left.
                    if (floorcreat.floorlist.Count <= 1)
                    {

                        crosstweener.Kill();
                        Time.timeScale = 1;
                        myplayer[GameManger.player_num].SetActive(true);
                        texiao_speedline.SetActive(false);
                        crossshow.SetActive(false);
                        crosstu.transform.gameObject.SetActive(false);
                        GameManger._instance.cameraraodong.SetActive(false);
                        fangchuban.SetActive(false);
                        break;
                    }

                    // Each automatic step plays a random attack animation, and the combo animator
                    // is forced back to normal speed.
                    StartCoroutine(PlayerAnimation(gameObject, "playerattack", true));

                    gb_lianji.GetComponent<Animator>().speed = 1;
                    // The move happens after the wait, so the boss check is repeated in case the
                    // player came into range during it.
                    yield return wait;
                    if (GameManger._instance.isBossScence)
                    {
                        if ((BossManager._instance.targetPos.transform.position - transform.position).sqrMagnitude < 20 && Mathf.Abs(BossManager._instance.targetPos.transform.position.y - transform.position.y) < 5)
                        {

                            crosstweener.Kill();
                            Time.timeScale = 1;
                            myplayer[GameManger.player_num].SetActive(true);
                            texiao_speedline.SetActive(false);
                            crossshow.SetActive(false);
                            crosstu.transform.gameObject.SetActive(false);
                            GameManger._instance.cameraraodong.SetActive(false);
                            fangchuban.SetActive(false);
                            break;
                        }

                        // iscrossatk lets AtkValue count this automatic step as a hit inside
                        // PlayerMove.
                        iscrossatk = true;

                        PlayerMove();


                    }
                    else
                    {
                        iscrossatk = true;

                        PlayerMove();
                    }



                }


                // One step is used per loop pass, including skipped passes during flight.
                crossnumber--;
            }
            // A run that stops early, at the boss or the end of the floors, drops its remaining
            // steps, so the next scroll starts a new run.
            crossnumber = 0;
        }

    }

    /// <summary>
    /// 无敌动态显示
    /// </summary>
    public void invincible()
    {
        // Called every frame while iswudi is set. It copies the remaining time before counting it
        // down, so the bar objects are switched on whenever time was left at the start of the
        // frame.
        wuditshijian = wuditime;
        texiao_wudi.SetActive(true);
        isinvincible = true;

        wuditime -= Time.deltaTime;
        if (wuditshijian > 0)
        {
            wudishow.SetActive(true);
            wuditu.transform.gameObject.SetActive(true);
            wuditu.enabled = true;
        }
        // Below a quarter of full scale, texiao_wudi is switched off and the ending animation
        // plays. Above it, the animator is disabled.
        if (wudishow.transform.localScale.y < 0.25f)
        {
            texiao_wudi.SetActive(false);
            wuditu.SetBool("play", true);
        }
        else
        {
            wuditu.enabled = false;
            wuditu.SetBool("play", false);
        }
    }

    /// <summary>
    /// 玩家移动和判定怪物
    /// </summary>
    public void PlayerMove()
    {

        // The combo counts first. The second character adds 2 * scoreMultiple per step while its
        // skill is up outside time mode; any other case adds scoreMultiple.
        if (myplayer[1].activeSelf && !isqiehuan && !GameManger._instance.isTimeMode)
        {
            mSetLianjinum(2 * (int)GameSetting.scoreMultiple);
        }
        else
        {
            mSetLianjinum(1 * (int)GameSetting.scoreMultiple);
        }

        int _atk = 0;  //基础伤害
        int add = 1;  //连击加成

        // AtkValue returns 0 unless isboss, isattack or iscrossatk is set, and InstanceAtkUi shows
        // nothing for 0. A jump step in normal play therefore shows no damage number.
        _atk = AtkValue();

        //伤害值拿到有显示
        InstanceAtkUi(_atk);

        // With scoreMultiple 1 and closeEffect, add is 1, or 2 for the second character with its
        // skill up, or (int)1.5 = 1 when the first or third is active. Without closeEffect it is 1
        // + (int)0.1 = 1, or 2 + (int)0.2 = 2. With scoreMultiple 10 the latter become 15 + 1 = 16
        // and 20 + 2 = 22.
        if (GameSetting.closeEffect)
        {
            add = 1 * (int)GameSetting.scoreMultiple;
            if (myplayer[1].activeSelf && !isqiehuan && !GameManger._instance.isTimeMode)
            {
                add = 2 * (int)GameSetting.scoreMultiple;
            }
            if ((myplayer[0].activeSelf || myplayer[2].activeSelf) && !GameManger._instance.isTimeMode)
            {
                add = (int)(1.5f * (int)GameSetting.scoreMultiple);
            }

        }
        else
        {
            add = (int)(1.5f * (int)GameSetting.scoreMultiple) + (int)((int)GameSetting.scoreMultiple * 0.1f);
            if (myplayer[1].activeSelf && !isqiehuan && !GameManger._instance.isTimeMode)
            {
                add = 2 * (int)GameSetting.scoreMultiple + (int)((2 * (int)GameSetting.scoreMultiple) * 0.1f);
            }

        }


        //----

        kouxuetime -= 0.0033333334f * GameSetting.jiaXueNum;
        // Counts every PlayerMove call, automatic scroll steps included.
        move_num++;
        // Holds the per-move life gain at 70% of jiaXueNum or more.
        if (kouxuetime <= 0.7 * GameSetting.jiaXueNum)
        {
            kouxuetime = 0.7f * GameSetting.jiaXueNum;
        }

        // Score per step by combo tier: below 15 gives add, 15–29 twice that, 30–59 four times,
        // 60–99 eight times, and 100 or more fourteen times. With add 2 at a combo of 40, the step
        // scores 8.
        if (num_lianji >= 15 && num_lianji < 30)
        {
            score += 2 * add;
        }
        else if (num_lianji >= 30 && num_lianji < 60)
        {
            score += 4 * add;
        }
        else if (num_lianji >= 60 && num_lianji < 100)
        {
            score += 8 * add;
        }
        else if (num_lianji >= 100)
        {
            score += 14 * add;
        }
        else
        {
            score += 1 * add;  //score代表分数
        }

        // At or above num_blood the gain is kouxuetime - 0.5. Below it, the second character with
        // its skill up gets 1.2 times the gain, so 1.0 becomes 1.2; anyone else gets kouxuetime as
        // is.
        if (GameManger.num_lifetime >= GameManger.num_blood)
        {
            GameManger.num_lifetime += kouxuetime - 0.5f;
        }
        else if (myplayer[1].activeSelf && !isqiehuan && !GameManger._instance.isTimeMode)
        {
            GameManger.num_lifetime += kouxuetime * 1.2f;
        }
        else
        {
            GameManger.num_lifetime += kouxuetime;
        }

        // In the Gameiskanguai mode the next target goes to test(). Otherwise, and against the
        // ChenNian boss, the branch below pulls the next floor to the player and deals damage
        // directly.
        if (GameManger.Gameiskanguai && !GameManger._instance.isChenNianBoss)
        {
            GameManger._instance.ChangeWeatherPos();
            if (!ismove)
            {
                ismove = true;
            }
            // The third character's eighth counted step launches an automatic run of 8 steps at
            // 0.1 s each.
            if (num_xuejiskill == 8)
            {
                StartCoroutine(Playercross(8, 0.1f));
                num_xuejiskill = 0;
            }

            // These coroutines wait 0.3 s and then clear the attack and jump flags, ending
            // whatever animation this step started.
            StartCoroutine(PlayerAnimation(gameObject, "playerattack", false));
            StartCoroutine(PlayerAnimation(gameObject, "playerjump", false));
            // Setting time to 0 gives the new front enemy a full 0.7 s before it can strike.
            time = 0;
            // The next move target is moved from floorcreat.movelist into moveTargets before test()
            // reads moveTargets[0]. With nothing queued, ismove is cleared so input is accepted again.
            if (floorcreat.movelist.Count > 0)
            {

                moveTargets.Add(floorcreat.movelist[0]);
                floorcreat.movelist.RemoveAt(0);
                test();
            }
            else
            {
                ismove = false;
            }
        }
        else
        {
            if (num_xuejiskill == 8)
            {
                StartCoroutine(Playercross(8, 0.1f));
                num_xuejiskill = 0;
            }
            // The front floor, move target and enemy are removed together. Every remaining floor
            // then speeds up by chenNianBossAddSpeed, which grows by 0.1 per hit. A combo reset
            // sets all floors back to speed 30.
            floorcreat.floorlist[0].GetComponent<BossChenNianFloorMove>().MoveTo(transform.position);
            floorcreat.movelist.RemoveAt(0);
            floorcreat.floorlist.RemoveAt(0);
            floorcreat.enmylist.RemoveAt(0);
            BossManager._instance.bossLifeValue -= playerDamage;
            GameManger._instance.chenNianBossAddSpeed += 0.1f;
            for (int i = 0; i < floorcreat.floorlist.Count; i++)
            {
                floorcreat.floorlist[i].GetComponent<BossChenNianFloorMove>().speed += GameManger._instance.chenNianBossAddSpeed;
            }

            //bosslife改变
            if (BossManager._instance.bossLifeValue >= BossManager._instance.lastBossLifeValue * 2 / 3)
            {
                BossManager._instance.bossLifeSliderYellow.value -= playerDamage;
            }
            if (BossManager._instance.bossLifeValue < BossManager._instance.lastBossLifeValue * 2f / 3f && BossManager._instance.bossLifeValue >= BossManager._instance.lastBossLifeValue * 1f / 3f)
            {

                BossManager._instance.bossLifeSliderYellow.value = 0;
                BossManager._instance.bossLifeSliderViolet.value -= playerDamage;
            }
            if (BossManager._instance.bossLifeValue < BossManager._instance.lastBossLifeValue * 1f / 3f)
            {
                BossManager._instance.bossLifeSliderViolet.value = 0;
                BossManager._instance.bossLifeSliderRed.value -= playerDamage;
            }
            //--


            if (BossManager._instance.bossLifeValue <= 0)
            {
                GameManger._instance.gamememu.SetActive(false);
                GameManger.num_lifetime = 100;
                BossManager._instance.transform.GetChild(0).GetComponent<Animator>().SetBool("die", true);
                BossManager._instance.transform.GetChild(1).GetComponent<Animator>().SetBool("die", true);

                if (GameManger._instance.isBossScence && GameManger._instance.isChenNianBoss)
                {
                    GameManger._instance.chenNianBossAddSpeed = 0;
                    for (int i = 0; i < floorcreat.floorlist.Count; i++)
                    {
                        floorcreat.floorlist[i].GetComponent<BossChenNianFloorMove>().speed = 0;
                        floorcreat.floorlist[i].GetComponent<BossChenNianFloorMove>().BossDie();

                    }
                }
            }
        }



    }
    /// <summary>
    /// 判定Player动作
    /// </summary>
    /// <param name="gb"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    /// <param name="istrue">If set to <c>true</c> istrue.</param>
    public IEnumerator PlayerAnimation(GameObject gb, string name, bool istrue)
    {
        // Works on the child at index player_num of the object passed in, not on that object
        // itself; every caller passes the player root.
        gb = gb.transform.GetChild(GameManger.player_num).gameObject;
        if (name == "playerattack")
        {
            if (istrue)
            {
                // Random.Range with int bounds excludes the maximum, so this picks 0–2, and the
                // lines below replace it based on the last pick. After 0 it picks 1 or 2, after 2
                // it picks 0 or 1, and after 1 it is always 0, giving sequences such as 0, 2, 1,
                // 0.
                int _num = UnityEngine.Random.Range(0, 3);
                //防止第一个和第三个动画一样  
                if (lastattack == 0)
                {
                    _num = UnityEngine.Random.Range(1, 3);
                }
                else if (lastattack == 2)
                {
                    _num = UnityEngine.Random.Range(0, 2);
                }
                else if (lastattack == 1)
                {
                    _num = 0;
                }
                //0 1 2随机
                if (_num == 0)
                {
                    // Each choice sets one of three attack bools and clears the other two. It
                    // plays the matching effect for the current character and restarts the hit
                    // state on the front enemy's child 1, unless a boss is being fought.
                    GameManger._instance.jisui[0].Play();
                    if (gb.activeSelf)
                    {
                        gb.transform.GetComponent<Animator>().SetBool("attack1", true);
                        gb.transform.GetComponent<Animator>().SetBool("attack2", false);
                        gb.transform.GetComponent<Animator>().SetBool("attack3", false);
                    }

                    //被刀狂攻击
                    if (GameManger.player_num == 0)
                    {
                        GameManger._instance.bairenattacktexiao[0].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                        }


                    }
                    else if (GameManger.player_num == 1)
                    {
                        GameManger._instance.daokuangattacktexiao[0].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                        }

                    }
                    else if (GameManger.player_num == 2)
                    {
                        GameManger._instance.xuejiattacktexiao[0].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                        }

                    }
                }
                else if (_num == 1)
                {
                    GameManger._instance.jisui[1].Play();
                    if (gb.activeSelf)
                    {
                        gb.transform.GetComponent<Animator>().SetBool("attack2", true);
                        gb.transform.GetComponent<Animator>().SetBool("attack1", false);
                        gb.transform.GetComponent<Animator>().SetBool("attack3", false);
                    }
                    //敌人被攻击
                    //被刀狂攻击
                    if (GameManger.player_num == 0)
                    {
                        //敌人被攻击
                        GameManger._instance.bairenattacktexiao[1].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击2", 0, 0);
                        }
                    }
                    else if (GameManger.player_num == 1)
                    {
                        //敌人被攻击
                        GameManger._instance.daokuangattacktexiao[1].Play();
                        GameManger._instance.daokuangattacktexiao[2].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击2", 0, 0);
                        }

                    }
                    else if (GameManger.player_num == 2)
                    {
                        //敌人被攻击
                        GameManger._instance.xuejiattacktexiao[1].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                        }
                    }

                }
                else if (_num == 2)
                {
                    if (gb.activeSelf)
                    {
                        gb.transform.GetComponent<Animator>().SetBool("attack3", true);
                        gb.transform.GetComponent<Animator>().SetBool("attack1", false);
                        gb.transform.GetComponent<Animator>().SetBool("attack2", false);
                    }


                    GameManger._instance.jisui[2].Play();
                    //被刀狂攻击

                    if (GameManger.player_num == 0)
                    {
                        GameManger._instance.bairenattacktexiao[2].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击3", 0, 0);
                        }
                    }

                    if (GameManger.player_num == 1)
                    {
                        GameManger._instance.daokuangattacktexiao[3].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击3", 0, 0);
                        }

                    }
                    else if (GameManger.player_num == 2)
                    {
                        GameManger._instance.xuejiattacktexiao[2].Play();
                        if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                        {
                            floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                            floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                        }

                    }
                }
                lastattack = _num;
            }
            else
            {
                //停止播放动画
                yield return new WaitForSeconds(0.3f);
                if (gb.activeSelf)
                {
                    gb.transform.GetComponent<Animator>().SetBool("attack1", false);
                    gb.transform.GetComponent<Animator>().SetBool("attack2", false);
                    gb.transform.GetComponent<Animator>().SetBool("attack3", false);
                }

            }
        }
        else if (name == "playerjump")
        {
            if (istrue)
            {
                // Jumps draw from the same no-repeat rule and share lastattack with attacks.
                int _num = UnityEngine.Random.Range(0, 3);
                //防止第一个和第三个动画一样  
                if (lastattack == 0)
                {
                    _num = UnityEngine.Random.Range(1, 3);
                }
                else if (lastattack == 2)
                {
                    _num = UnityEngine.Random.Range(0, 2);
                }
                else if (lastattack == 1)
                {
                    _num = 0;
                }

                //0 1 2随机
                if (_num == 0)
                {
                    gb.transform.GetComponent<Animator>().SetBool("jump", true);
                    GameManger._instance.jumptexiao.Play();
                }
                else if (_num == 1)
                {

                    gb.transform.GetComponent<Animator>().SetBool("jump1", true);
                    GameManger._instance.jumptexiao.Play();



                }
                else if (_num == 2)
                {
                    gb.transform.GetComponent<Animator>().SetBool("jump2", true);
                    GameManger._instance.jumptexiao.Play();



                }
                lastattack = _num;
            }
            else
            {

                //停止播放动画
                yield return new WaitForSeconds(0.3f);
                if (gb.activeSelf)
                {
                    gb.transform.GetComponent<Animator>().SetBool("jump", false);
                    gb.transform.GetComponent<Animator>().SetBool("jump1", false);
                    gb.transform.GetComponent<Animator>().SetBool("jump2", false);
                }


            }
        }
        else if (name == "playerbeaten")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("beaten", true);
            }
            else
            {
                // Callers pair this with the true variant, so the beaten bool lasts about 0.1 s.
                yield return new WaitForSeconds(0.1f);
                gb.transform.GetComponent<Animator>().SetBool("beaten", false);
            }
        }
        else if (name == "playerjumpright")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("jump_right", true);
            }
            else
            {
                yield return new WaitForSeconds(0.2f);
                gb.transform.GetComponent<Animator>().SetBool("jump_right", false);
            }
        }
        else if (name == "playerjumpleft")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("jump_left", true);
            }
            else
            {
                yield return new WaitForSeconds(0.2f);
                gb.transform.GetComponent<Animator>().SetBool("jump_left", false);
            }
        }
        else if (name == "playerpanpabeaten")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("panpa_beaten", true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                gb.transform.GetComponent<Animator>().SetBool("panpa_beaten", false);
            }
        }
        else if (name == "playerrightbeaten")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("right_beaten", true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                gb.transform.GetComponent<Animator>().SetBool("right_beaten", false);
            }
        }
        else if (name == "die")
        {

            if (istrue)
            {
                // Setting die also clears every attack, jump, beaten and fly bool, so no other
                // state competes with it.
                gb.transform.GetComponent<Animator>().SetBool("die", true);
                gb.transform.GetComponent<Animator>().SetBool("attack1", false);
                gb.transform.GetComponent<Animator>().SetBool("attack2", false);
                gb.transform.GetComponent<Animator>().SetBool("attack3", false);
                gb.transform.GetComponent<Animator>().SetBool("jump", false);
                gb.transform.GetComponent<Animator>().SetBool("jump1", false);
                gb.transform.GetComponent<Animator>().SetBool("jump2", false);
                gb.transform.GetComponent<Animator>().SetBool("beaten", false);
                gb.transform.GetComponent<Animator>().SetBool("fly", false);
            }
            else
            {
                gb.transform.GetComponent<Animator>().SetBool("die", false);


            }
        }
        else if (name == "fly")
        {

            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("fly", true);
            }
            else
            {
                gb.transform.GetComponent<Animator>().SetBool("fly", false);
            }
        }
        else if (name == "bossbeaten")
        {
            // The true variant sets one of three bools at random. The false variant ignores the
            // roll and clears all three after 0.1 s.
            int _num = UnityEngine.Random.Range(0, 3);
            string n_name = "beaten01";
            if (_num == 0)
            {
                n_name = "beaten01";
            }
            else if (_num == 1)
            {
                n_name = "beaten02";
            }
            else if (_num == 2)
            {
                n_name = "beaten03";
            }
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool(n_name, true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                //每遍历处理会卡死
                if (gb != null)
                {
                    gb.transform.GetComponent<Animator>().SetBool("beaten01", false);
                    gb.transform.GetComponent<Animator>().SetBool("beaten02", false);
                    gb.transform.GetComponent<Animator>().SetBool("beaten03", false);
                }
            }
        }
    }
    /// <summary>
    /// 抖动
    /// </summary>
    /// <param name="shakegb">Shakegb.</param>
    public void Shake(GameObject shakegb)
    {
        // Shakes the position for 0.2 s with strength 40, vibrato 10 and randomness 90, using
        // DOTween's DOShakePosition parameters.
        shakegb.transform.DOShakePosition(0.2f, 40, 10, 90);
    }
    /// <summary>
    /// 攻击音效
    /// </summary>
    public void PlayerAttackMusic()
    {
        // If no character is active, clip 0 is used. If several are active, the last check wins.
        int m_num = 0;
        if (myplayer[0].activeSelf)
        {
            m_num = UnityEngine.Random.Range(0, 2);
        }
        if (myplayer[1].activeSelf)
        {
            m_num = UnityEngine.Random.Range(2, 4);
        }
        if (myplayer[2].activeSelf)
        {
            m_num = UnityEngine.Random.Range(4, 6);
        }
        // The clip is assigned even when sound effects are off; only Play is skipped.
        transform.GetComponent<AudioSource>().clip = music_attack[m_num];
        if (Uimanager.soundeffect)
        {
            transform.GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// 跳跃音效
    /// </summary>
    public void PlayerJumpMusic()
    {
        // Random.Range with int bounds excludes the length, so any clip in music_jump can be
        // picked.
        int _num = UnityEngine.Random.Range(0, music_jump.Length);
        transform.GetComponent<AudioSource>().clip = music_jump[_num];
        if (Uimanager.soundeffect)
        {
            transform.GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// 当玩家死亡时触发的方法
    /// </summary>
    public void Playerdie()
    {
        // Shows the final score and sets GameOver and tongjifenshu. It then kills the slowdown
        // tween and sets time back to 1.
        textshowscore.text = "" + score;
        GameManger.GameOver = true;
        GameManger.tongjifenshu = true;

        crosstweener.Kill();
        Time.timeScale = 1;
        time = 0;
    }


    /// <summary>
    /// 攻击检测返回按扭的点击
    /// </summary>
    public void OnAttackButtonDown()
    {
        // In a boss scene, a tap is a boss hit unless the boss is moving, in which case it is
        // handled as a normal attack.
        if (GameManger._instance.isBossScence)
        {
            if (BossManager._instance.isBossMove)
            {
                AttackButton();
                return;
            }
            OnBossButtonDown();
        }
        else
        {
            AttackButton();
        }

    }
    public void AttackButton()
    {
        mAtNum++;
        if (!isfly)
        {
            // Any press ends the scroll slowdown. The end sound plays only if time had actually
            // been slowed.
            crosstweener.Kill();
            if (Time.timeScale < 1)
            {
                Time.timeScale = 1;
                GameManger._instance.au_chuansuoend.Play();
            }
            GameManger._instance.cameraraodong.SetActive(false);
            // The attack is queued only if no jump is queued and no move is running, so a press
            // made mid-step is dropped.
            if (!isjump && !ismove)
            {
                isattack = true;
            }
            if (!isinvincible)
            {
                lianjiUI.huibuhuiduan = true;
            }
            // A press while the landing tween plays cancels that tween and drops the barrier. The
            // attack flag set above stays set.
            if (flytweener != null && flytweener.IsPlaying())
            {
                flytweener.Kill();
                fangchuban.SetActive(false);
                return;
            }

        }
        else
        {
            // In flight, the attack button steers right when myhandedness is 0 and left otherwise;
            // JumpButton maps the other way.
            if (Uimanager.myhandedness == 0)
            {
                SetRight(true);
            }
            else
            {
                SetLeft(true);
            }
        }
    }

    public void OnJumpButtonDown()
    {
        mJuNum++;
        if (GameManger._instance.isBossScence)
        {
            if (BossManager._instance.isBossMove)
            {
                JumpButton();
                return;
            }
            OnBossButtonDown();
        }
        else
        {
            JumpButton();
        }
    }

    public void JumpButton()
    {
        if (!isfly)
        {
            crosstweener.Kill();
            if (Time.timeScale < 1)
            {
                Time.timeScale = 1;
                GameManger._instance.au_chuansuoend.Play();
            }
            GameManger._instance.cameraraodong.SetActive(false);
            // Like AttackButton, the jump is queued only when no attack is queued and no move is
            // running.
            if (!isattack && !ismove)
            {
                isjump = true;
            }
            if (!isinvincible)
            {
                lianjiUI.huibuhuiduan = true;
            }
        }
        else
        {
            if (Uimanager.myhandedness == 0)
            {
                SetLeft(true);
            }
            else
            {
                SetRight(true);
            }
        }

    }
    /// <summary>
    /// 飞行
    /// </summary>

    public void MobileControl()
    {
        // Tilt steering moves x at 20 * Input.acceleration.x per second and clamps it to the range
        // -3 to 3.
        if (isfly)
        {
            transform.Translate(new Vector3(20 * Input.acceleration.x, 0, 0) * Time.deltaTime);
            if (transform.position.x > 3f)
            {
                transform.Translate(new Vector3(5 * Input.acceleration.x, 0, 0) * Time.deltaTime);
                transform.position = new Vector3(3f, transform.position.y, transform.position.z);
            }
            else if (transform.position.x < -3f)
            {
                transform.Translate(new Vector3(5 * Input.acceleration.x, 0, 0) * Time.deltaTime);
                transform.position = new Vector3(-3f, transform.position.y, transform.position.z);
            }

        }

    }
    /// <summary>
    /// 判定Comperter操作
    /// </summary>
    public void ComperterControl()
    {
        // Outside flight, Z and X act as the attack and jump buttons and are ignored while
        // fangchuban is active. In flight, they steer left and right at 10 units per second within
        // the range -3 to 3.
        if (!isfly)
        {
            if (Input.GetKeyDown(KeyCode.Z) && !fangchuban.gameObject.activeSelf)
            {
                OnAttackButtonDown();
                crosstweener.Kill();
                Time.timeScale = 1;
                GameManger._instance.cameraraodong.SetActive(false);
            }
            else if (Input.GetKeyDown(KeyCode.X) && !fangchuban.gameObject.activeSelf)
            {
                OnJumpButtonDown();
                crosstweener.Kill();
                Time.timeScale = 1;
                GameManger._instance.cameraraodong.SetActive(false);
            }
        }
        else
        {
            if (Input.GetKey(KeyCode.Z))
            {
                transform.Translate(new Vector3(-10, 0, 0) * Time.deltaTime);

            }
            else if (Input.GetKey(KeyCode.X))
            {
                transform.Translate(new Vector3(10, 0, 0) * Time.deltaTime);
            }
            if (transform.position.x > 3f)
            {
                transform.position = new Vector3(3f, transform.position.y, transform.position.z);
            }
            else if (transform.position.x < -3f)
            {
                transform.position = new Vector3(-3f, transform.position.y, transform.position.z);
            }
        }
    }
    /// <summary>
    /// 移动到下一个位置
    /// </summary>
    public void test()
    {
        // Acts only in the Gameiskanguai mode and reads moveTargets[0], which PlayerMove has just
        // added.
        if (GameManger.Gameiskanguai)
        {
            testmovernum++;
            // A yufloor target starts a flight instead of a step. The target stays in moveTargets
            // for PlayerIsFly to land on.
            if (moveTargets[0].CompareTag("yufloor"))
            {
                if (GameManger._instance.isTimeMode)
                {
                    // A flight earns 10 s in time mode, or 5 s if a miss has set timeModeShiWu
                    // since the last flight; the flag is then cleared.
                    if (!GameManger._instance.timeModeShiWu)
                    {
                        GameManger._instance.timeModeTimer += 10;
                        GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "+10";
                        GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
                    }
                    else
                    {
                        GameManger._instance.timeModeTimer += 5;
                        GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "+5";
                        GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
                    }
                    GameManger._instance.timeModeTimer_Ui.text = GameManger._instance.timeModeTimer.ToString("f1") + "s";

                    GameManger._instance.timeModeShiWu = false;
                }

                GameManger._instance.level_num += 1;
                // The best level is saved to PlayerPrefs as soon as it is beaten, not at game end.
                if (PlayerPrefs.GetInt("bestlevel", 0) < GameManger._instance.level_num)
                {
                    PlayerPrefs.SetInt("bestlevel", GameManger._instance.level_num);
                }



                Time.timeScale = 1;
                cameracontrol._instance.PlayerFlyCamera();
                cameracontrol._instance.saveMyCameraParameter();

                if (GameSetting.frist_fly == 0)
                {

                    GameManger._instance.frist_flyMemu.SetActive(true);
                }

                stopfly = false;
                isfly = true;
                GameSetting.currentlevelnum += 1;
                oncelevel += 1;
                // Reaching the target number of flights ends the run as a success after 1 s,
                // except in time mode.
                if (oncelevel >= GameManger._instance.targetLevelNum && !GameManger._instance.isTimeMode)
                {
                    GameManger._instance.isSuccess = true;
                    StartCoroutine(GameManger._instance.OnGameOver(1f));
                }
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);

                playercurrentposition = transform.position;
                // Both colour tweens last the flight's travel time, the remaining z distance
                // divided by flyspeed; a floor 60 units ahead at speed 15 gives 4 s.
                GameManger._instance.GetComponent<Camera>().DOColor(GameManger._instance.targetSkycolor, (floorcreat.floorlist[0].transform.position.z - transform.position.z) / flyspeed);
                GameManger._instance.mycloud.DOColor(GameManger._instance.targetSkycolor, (floorcreat.floorlist[0].transform.position.z - transform.position.z) / flyspeed);
                RenderSettings.fogColor = GameManger._instance.targetSkycolor;
                StartCoroutine(PlayerAnimation(transform.gameObject, "fly", true));
                lianjiUI.huibuhuiduan = false;
                GameManger._instance.lifetime = false;
                movetime = 10;
                //level1
                if (GameSetting.chooeslevel_num == 1)
                {
                    // The ambient light index follows chooeslevel_num, with -1 using index 12. The
                    // blackrenzhe texture offset is 0 for levels 0, 2, 3 and 5 and 0.5 for all
                    // others, matching the landing code in PlayerIsFly.
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[1];
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                }
                if (GameSetting.chooeslevel_num == 0)
                {
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[0];
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                }
                if (GameSetting.chooeslevel_num == 2)
                {
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[2];
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                }
                if (GameSetting.chooeslevel_num == 3)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[3];
                }
                if (GameSetting.chooeslevel_num == 4)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[4];
                }
                if (GameSetting.chooeslevel_num == 5)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[5];
                }
                if (GameSetting.chooeslevel_num == 6)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[6];
                }
                if (GameSetting.chooeslevel_num == 7)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[7];
                }
                if (GameSetting.chooeslevel_num == 8)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[8];
                }
                if (GameSetting.chooeslevel_num == 9)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[9];
                }
                if (GameSetting.chooeslevel_num == 10)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[10];
                }
                if (GameSetting.chooeslevel_num == 11)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[11];
                }
                if (GameSetting.chooeslevel_num == -1)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[12];
                }
            }
            else if (!isfly)
            {
                // Against the HenNian boss, the boss's own player tween is killed so this step's
                // tween takes over.
                if (GameManger._instance.isBossScence && BossManager._instance.isHenNianBoss)
                {
                    BossManager._instance.playerTW.Kill();
                }
                movetime = 0.15f;
                // Normal steps always take 0.15 s, resetting the 10 set at flight start.
                tweener = transform.DOMove(moveTargets[0].transform.position, movetime);
                Vector3 angles = transform.eulerAngles;

                if (!GameManger._instance.isBossScence)
                {
                    // For a target whose parent is tagged guzhen and turned 180°, the player takes
                    // the target's own local angles with z negated. Otherwise it takes the front
                    // floor's local angles.
                    if (moveTargets[0].transform.parent.transform.eulerAngles.y == 180 && moveTargets[0].transform.parent.CompareTag("guzhen"))
                    {
                        angles = new Vector3(moveTargets[0].transform.localEulerAngles.x, moveTargets[0].transform.localEulerAngles.y, -moveTargets[0].transform.localEulerAngles.z);
                    }
                    else
                    {
                        angles = floorcreat.floorlist[0].transform.localEulerAngles;
                    }
                }
                else
                {
                    angles = floorcreat.floorlist[0].transform.localEulerAngles;
                }


                transform.eulerAngles = angles;
                // Against the HenNian boss, the player is parented to the target and snapped onto
                // it, so it follows that target's movement.
                if (GameManger._instance.isBossScence && BossManager._instance.isHenNianBoss)
                {
                    transform.SetParent(moveTargets[0].transform);
                    transform.localPosition = Vector3.zero;


                }

                // The target is removed before Cheakenmy runs, which keeps moveTargets and the floor
                // lists advancing one per move.
                moveTargets.RemoveAt(0);
                if (floorcreat.enmylist.Count > 0)
                {
                    Cheakenmy(floorcreat.enmylist[0]);
                }


                // floorlist advances after Cheakenmy, and Update's LookAt then faces the new front
                // floor.
                floorcreat.floorlist.RemoveAt(0);


            }
            // Clearing ismove here re-enables input however test() ended, including the flight
            // branch.
            ismove = false;
        }
    }
    /// <summary>
    /// 判定穿越
    /// </summary>
    public void PlayerIsCross()
    {
        //防穿越判定
        if (iscross)
        {
            // A pending scroll first cancels any slowdown. Time returns to 1 unless the first-time
            // panel has it held at 0.
            crosstweener.Kill();
            if (GameSetting.frist_juanzhou == 1)
            {
                Time.timeScale = 1;
            }

            iszidantimer = false;
            GameManger._instance.au_chuansuostar.Play();
            fangchuban.SetActive(true);
            // With no run active and the pickup particles finished, a new run starts with
            // num_cross steps. With a run active, the steps are added to it. If the particles are
            // still playing and no run is active, iscross stays set and the check repeats next
            // frame.
            if (texiao_juanzhou.GetComponent<ParticleSystem>().isStopped && crossnumber == 0)
            {
                StartCoroutine(Playercross(num_cross, 0.1f));
                iscross = false;
            }
            else if (crossnumber != 0)
            {
                crossnumber = crossnumber + num_cross;
                iscross = false;
                cross_time = crossnumber * 0.1f;
            }


        }

        // Below a tenth of full scale, the cross bar's animator plays its ending animation; above
        // that, the animator is disabled.
        if (crossshow.transform.localScale.y < 0.1f)
        {

            crosstu.enabled = true;
            crosstu.SetBool("play", true);
        }
        else
        {
            if (crosstu.transform.gameObject.activeSelf)
            {
                crosstu.SetBool("play", false);
            }
            crosstu.enabled = false;
        }
    }
    /// <summary>
    /// 判定无敌
    /// </summary>
    public void PlayerIsWuDi()
    {
        // Invincibility is handled by per-frame polling; invincible() runs every frame while
        // iswudi is set.
        if (iswudi)
        {
            invincible();
        }
    }
    /// <summary>
    /// 判定飞行
    /// </summary>
    public void PlayerIsFly()
    {
        // Moves forward along z and sets y from a curve centred between the flight start and the
        // target floor: y = floorcreat.a * (z - mid)^2 + 16.9, where mid is the average of the two
        // z values. With a start at 0 and the floor at 60, mid is 30 and the height there is 16.9.
        float _z = transform.position.z;
        if (isfly)
        {
            // Flight always runs at normal time, so any scroll slowdown still running is stopped.
            if (crosstweener != null && crosstweener.IsPlaying())
            {
                crosstweener.Kill();
                Time.timeScale = 1;
            }
            _z += Time.deltaTime * flyspeed;
            // Adds 0.2 life per frame, about 12 per second at 60 fps, while life is at or below
            // num_blood.
            if (GameManger.num_lifetime <= GameManger.num_blood)
            {
                GameManger.num_lifetime += 0.2f;
            }
            // The position is only set while the floor is 8 or more units ahead and time is
            // running, so a paused tutorial panel holds the player in place.
            if (floorcreat.floorlist[0].transform.position.z - transform.position.z >= 8 && Time.timeScale > 0)
            {
                transform.position = new Vector3(transform.position.x, floorcreat.a * ((_z - (playercurrentposition.z + floorcreat.floorlist[0].transform.position.z) / 2) * (_z - (playercurrentposition.z + floorcreat.floorlist[0].transform.position.z) / 2)) + 18.3f - 1.4f, _z);
            }
            // Within 8 units the flight ends. The step tween is killed, 1.5 s of invincibility
            // starts, floorcreat.a is reset, input and lifetime come back, and the flight camera
            // tween is dropped.
            if (floorcreat.floorlist[0].transform.position.z - transform.position.z < 8)
            {
                tweener.Kill();
                isfly = false;
                isinvincible = true;
                StartCoroutine(setwuditime(1.5f));
                floorcreat.a = 0;
                lianjiUI.huibuhuiduan = true;
                fangchuban.SetActive(false);
                GameManger._instance.lifetime = true;
                cameracontrol._instance.cameramovedoKill2();
                cameracontrol._instance.mycameratweenerview2 = null;

            }

            // Runs on the same frame as the block above, but only once per flight because it sets
            // stopfly at its end.
            if (floorcreat.floorlist[0].transform.position.z - transform.position.z < 8 && !stopfly)
            {
                Debug.Log(cameracontrol._instance.y);
                // The first flight's tutorial panel closes here, and its seen flag is saved to
                // PlayerPrefs.
                if (GameSetting.frist_fly == 0)
                {
                    GameManger._instance.frist_flyMemu.SetActive(false);
                    GameSetting.frist_fly = 1;
                    PlayerPrefs.SetInt("frist_fly", GameSetting.frist_fly);
                }
                if (moveTargets.Count > 0)
                {
                    tweener.Kill();
                    StartCoroutine(PlayerAnimation(transform.gameObject, "fly", false));
                    // Drops onto the target at y 0 over 0.2 s. The target, front floor and front
                    // enemy are then consumed as a normal step would consume them.
                    Vector3 _pos = new Vector3(moveTargets[0].transform.position.x, 0, moveTargets[0].transform.position.z);
                    flytweener = transform.DOMove(_pos, 0.2f);
                    moveTargets.RemoveAt(0);
                    floorcreat.floorlist.RemoveAt(0);

                    if (floorcreat.enmylist.Count > 0)
                    {
                        Cheakenmy(floorcreat.enmylist[0]);
                    }


                    // Each level branch sets cruentlevel, ambient light, the texture offset, which
                    // weather objects are on and the camera's isguzhen mode. It also moves the
                    // weather, snow and fog objects to 10 units ahead of the player.
                    if (GameSetting.chooeslevel_num == 1)
                    {
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[1];
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        cruentlevel = 1;
                        GameManger._instance.myweather.SetActive(true);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        GameManger._instance.au_yuye.Play();
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        if (GameSetting.jiesuo_num < 1 && GameSetting.jiesuo_num != -1)
                        {
                            GameSetting.jiesuo_num = 1;
                            GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);

                        }

                    }
                    if (GameSetting.chooeslevel_num == 0)
                    {
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[0];
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                        GameManger._instance.level1fog.SetActive(true);
                        cruentlevel = 0;
                        cameracontrol._instance.isguzhen = false;
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);
                    }
                    if (GameSetting.chooeslevel_num == 2)
                    {
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[2];
                        cruentlevel = 2;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                        cameracontrol._instance.isguzhen = false;
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(true);
                        GameManger._instance.mysnow.SetActive(true);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        GameManger._instance.au_xuefeng.Play();
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        if (GameSetting.jiesuo_num < 2 && GameSetting.jiesuo_num != -1)
                        {
                            GameSetting.jiesuo_num = 2;
                            GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);

                        }
                    }
                    if (GameSetting.chooeslevel_num == 3)
                    {
                        cruentlevel = 3;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[3];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 4)
                    {
                        cruentlevel = 4;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[4];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 5)
                    {
                        cruentlevel = 5;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[5];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(true);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = false;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 6)
                    {
                        cruentlevel = 6;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[6];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 7)
                    {
                        cruentlevel = 7;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[7];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 8)
                    {
                        cruentlevel = 8;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[8];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 9)
                    {
                        cruentlevel = 9;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[9];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 10)
                    {
                        cruentlevel = 10;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[10];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 11)
                    {
                        cruentlevel = 11;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[11];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);

                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == -1)
                    {
                        cruentlevel = 12;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[12];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);

                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = false;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10);
                        //解锁值
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    // Setting stopfly keeps the landing block from running again before the next
                    // flight. The camera then drops its tween and reloads the parameters saved in
                    // test().
                    stopfly = true;
                    Debug.Log(GameSetting.jiesuo_num + "GameSetting.jiesuo_num");
                    Debug.Log(cameracontrol._instance.y);
                    cameracontrol._instance.cameramovedoKill();
                    cameracontrol._instance.loadMyCameraParameter();


                }
            }


        }
    }
    /// <summary>
    /// 计算前点连击
    /// </summary>
    public void CheakLianjinum()
    {
        // The camera move is skipped while mycameratweenerview2 is still playing, and always in
        // boss scenes. The combo effect check runs in every case.
        if (cameracontrol._instance.mycameratweenerview2 != null)
        {
            if (!cameracontrol._instance.mycameratweenerview2.IsPlaying())
            {
                if (!GameManger._instance.isBossScence)
                    cameracontrol._instance.MyCameraMove();
            }

            GameManger._instance.JudgeLianjiOfTexiao();
        }
        else
        {
            if (!GameManger._instance.isBossScence)
                cameracontrol._instance.MyCameraMove();
            GameManger._instance.JudgeLianjiOfTexiao();

        }

    }
    /// <summary>
    /// setlianjinum有时会更改连击
    /// </summary>
    /// <param name="i"></param>
    public void mSetLianjinum(int i)
    {
        // Passing 0 resets the whole combo: count, third-character step count, the 10 s window and
        // both score counters. Against the ChenNian boss, every floor also goes back to speed 30
        // and the added speed is cleared.
        if (i == 0)
        {
            num_lianji = 0;
            num_xuejiskill = 0;
            timeforlianji = 10;
            CheakLianjinum();
            lianji_hanjiao = 0;
            lianji_Score = 0;
            if (GameManger._instance.isBossScence && GameManger._instance.isChenNianBoss)
            {
                GameManger._instance.chenNianBossAddSpeed = 0;
                for (int i2 = 0; i2 < floorcreat.floorlist.Count; i2++)
                {
                    floorcreat.floorlist[i2].GetComponent<BossChenNianFloorMove>().speed = 30f;

                }
            }
        }
        else
        {
            // num_lianji and numlianjifor10s grow by i, the multiplier-scaled step. lianji_Score
            // grows by 1 regardless of i.
            num_lianji += i;   //连击数

            numlianjifor10s += i;
            lianji_Score += 1;
            // The combo animator is triggered only while it is active in the hierarchy; UpdateUI
            // shows it once the combo reaches 1.
            if (gb_lianji.GetComponent<Animator>().gameObject.activeInHierarchy)
            {
                gb_lianji.GetComponent<Animator>().SetTrigger("lianji");
            }
            CheakLianjinum();
            if (myplayer[1].activeSelf && !isqiehuan)
            {
                lianji_hanjiao += 2;
            }
            else
            {
                lianji_hanjiao += 1;  //用于计算特效
            }
            // Adds lianji_Score scaled by LianjiScoreM and truncated; with multiplier 1.5 at the
            // fourth step this adds (int)6.0 = 6.
            lianji_Score_Max += (int)(lianji_Score * GameSetting.LianjiScoreM);
        }

    }


    /// <summary>
    /// 无敌时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public IEnumerator setwuditime(float time)
    {
        // Waits in scaled time, then clears isinvincible only if no invincibility pickup is
        // active.
        yield return new WaitForSeconds(time);
        if (!iswudi)
            isinvincible = false;


    }
    /// <summary>
    /// 判定控制玩家移动
    /// </summary>
    public void JudgePlayerMove()
    {
        // The first attack or jump marks the game as started and switches lifetime on, which
        // enables the judging below.
        if (isattack || isjump)
        {
            onecattack = true;
            GameManger._instance.lifetime = true;
        }
        // Judging runs only outside invincibility and while lifetime is on. The else branch
        // further down lets any input advance without judging.
        if (!isinvincible && GameManger._instance.lifetime)  //无敌时不可碰撞
        {
            if (!GameManger.GameOver && onecattack)
            {
                // A normal enemy in front adds up time. After 0.7 s it strikes, unless
                // Player1Skill absorbs the strike.
                if (floorcreat.enmylist.Count != 0 && floorcreat.enmylist[0].CompareTag("enmy") && !isboss && !GameManger._instance.isChenNianBoss)
                {
                    time += Time.deltaTime;
                    if (time >= 0.7f)
                    {
                        // A strike resets the combo and costs 1 life in the tutorial, 3 in the
                        // isXiaRen mode and 10 otherwise, or 5 s in time mode. time restarts, so
                        // the next strike comes 0.7 s later.
                        if (!Player1Skill())
                        {
                            time = 0;
                            mSetLianjinum(0);
                            if (!GameManger._instance.isTimeMode)
                            {
                                if (GameSetting.isJiaoCheng)
                                {
                                    GameManger.num_lifetime -= 1;
                                }
                                else if (GameSetting.isXiaRen)
                                {
                                    GameManger.num_lifetime -= 3;
                                }
                                else

                                {
                                    GameManger.num_lifetime -= 10;
                                }
                            }
                            else
                            {
                                GameManger._instance.timeModeTimer -= 5;
                                GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "-5";
                                GameManger._instance.timeModeShiWu = true;
                                GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");

                            }
                            if (!GameManger._instance.isBossScence)
                            {
                                floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("attack");
                                floorcreat.enmylist[0].transform.GetChild(2).GetComponent<ParticleSystem>().Play();
                            }
                            StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", true));
                            StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", false));
                            if (myplayer[0].activeSelf)
                            {
                                GameManger._instance.au_Shiwu[0].Play();
                            }
                            if (myplayer[1].activeSelf)
                            {
                                GameManger._instance.au_Shiwu[1].Play();
                            }
                            if (myplayer[2].activeSelf)
                            {
                                GameManger._instance.au_Shiwu[2].Play();
                            }
                        }
                        else
                        {
                            time = 0;
                            if (!GameManger._instance.isBossScence)
                            {
                                floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("attack");
                                floorcreat.enmylist[0].transform.GetChild(2).GetComponent<ParticleSystem>().Play();
                            }
                        }
                    }

                }
                // An attack is correct against a front entry tagged enmy or on layer 8, or when
                // the front floor is tagged yufloor. The third character's active skill counts the
                // step toward num_xuejiskill.
                if (isattack && !isjump)
                {
                    if (floorcreat.enmylist.Count > 0)
                    {
                        if (floorcreat.enmylist[0].CompareTag("enmy") || floorcreat.enmylist[0].layer == 8 || floorcreat.floorlist[0].CompareTag("yufloor"))
                        {
                            if (!isqiehuan && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
                            {
                                num_xuejiskill += 1;
                            }
                            StartCoroutine(PlayerAnimation(gameObject, "playerattack", true));
                            // PlayerMove runs while isattack is still true, so AtkValue counts the
                            // hit before the flag is cleared.
                            PlayerMove();
                            isattack = false;
                        }
                        else
                        {
                            // A wrong attack is a miss unless Player1Skill absorbs it. A miss
                            // costs 1, 3 or 4 * jiaXueNum life, or 5 s in time mode, and the front
                            // enemy strikes back.
                            if (!Player1Skill())
                            {

                                miss.SetActive(true);
                                miss.GetComponent<Animator>().SetTrigger("shiwu");
                                
                                if (floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].CompareTag("enmy"))
                                {
                                    floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("attack");
                                }
                                mSetLianjinum(0);
                                if (!GameManger._instance.isTimeMode)
                                {
                                    if (GameSetting.isJiaoCheng)
                                    {
                                        GameManger.num_lifetime -= 1;
                                    }
                                    else if (GameSetting.isXiaRen)
                                    {
                                        GameManger.num_lifetime -= 3;
                                    }
                                    else
                                    {
                                        GameManger.num_lifetime -= 4 * GameSetting.jiaXueNum;
                                    }
                                }
                                else
                                {
                                    GameManger._instance.timeModeTimer -= 5;
                                    GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "-5";
                                    GameManger._instance.timeModeShiWu = true;
                                    GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");

                                }
                                StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", true));
                                StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", false));
                                isattack = false;
                            }
                            else
                            {
                                isattack = false;
                            }

                        }
                    }
                    else
                    {
                        // An empty enemy queue also counts as a miss for an attack, with the same
                        // costs and the same chance for Player1Skill to absorb it.
                        if (!Player1Skill())
                        {
                            miss.SetActive(true);

                            miss.GetComponent<Animator>().SetTrigger("shiwu");
                            mSetLianjinum(0);
                            if (!GameManger._instance.isTimeMode)
                            {
                                if (GameSetting.isJiaoCheng)
                                {
                                    GameManger.num_lifetime -= 1;
                                }
                                else if (GameSetting.isXiaRen)
                                {
                                    GameManger.num_lifetime -= 3;
                                }
                                else
                                {
                                    GameManger.num_lifetime -= 4 * GameSetting.jiaXueNum;
                                }
                            }
                            else
                            {
                                GameManger._instance.timeModeTimer -= 5;
                                GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "-5";
                                GameManger._instance.timeModeShiWu = true;
                                GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");

                            }
                            StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", true));
                            StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", false));
                            isattack = false;
                        }
                        else
                        {
                            isattack = false;
                        }
                    }
                }
                // A jump is correct against a front entry tagged kongdi or on layer 8, so layer 8
                // accepts either button.
                if (isjump && !isattack)
                {
                    // The jump sound plays before judging, for correct and wrong jumps alike.
                    PlayerJumpMusic();
                    if (floorcreat.enmylist.Count > 0)
                    {
                        if (floorcreat.enmylist[0].CompareTag("kongdi") || floorcreat.enmylist[0].layer == 8)
                        {
                            if (!isqiehuan && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
                            {
                                num_xuejiskill += 1;
                            }
                            PlayerMove();
                            // Against the ChenNian boss, a correct jump plays an attack animation
                            // instead of a jump.
                            if (!GameManger._instance.isChenNianBoss)
                            {
                                StartCoroutine(PlayerAnimation(gameObject, "playerjump", true));
                                StartCoroutine(PlayerAnimation(gameObject, "playerjump", false));
                            }
                            else
                            {
                                StartCoroutine(PlayerAnimation(gameObject, "playerattack", true));
                            }

                            isjump = false;
                        }
                        else
                        {
                            if (!Player1Skill())
                            {

                                miss.SetActive(true);

                                miss.GetComponent<Animator>().SetTrigger("shiwu");
                                mSetLianjinum(0);
                                if (!GameManger._instance.isTimeMode)
                                {
                                    if (GameSetting.isJiaoCheng)
                                    {
                                        GameManger.num_lifetime -= 1;
                                    }
                                    else if (GameSetting.isXiaRen)
                                    {
                                        GameManger.num_lifetime -= 3;
                                    }
                                    else
                                    {
                                        GameManger.num_lifetime -= 4 * GameSetting.jiaXueNum;
                                    }
                                }
                                else
                                {
                                    GameManger._instance.timeModeTimer -= 5;
                                    GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "-5";
                                    GameManger._instance.timeModeShiWu = true;
                                    GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");

                                }
                                if (floorcreat.enmylist.Count > 0)
                                {
                                    if (floorcreat.enmylist[0].CompareTag("enmy") && !GameManger._instance.isBossScence)
                                    {
                                        floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("attack");
                                    }
                                }
                                StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", true));
                                StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", false));
                                isjump = false;
                            }
                            else
                            {
                                isjump = false;
                            }
                        }
                    }
                    else
                    {
                        if (!Player1Skill())
                        {

                            miss.SetActive(true);
                            miss.GetComponent<Animator>().SetTrigger("shiwu");
                            mSetLianjinum(0);
                            if (!GameManger._instance.isTimeMode)
                            {
                                if (GameSetting.isJiaoCheng)
                                {
                                    GameManger.num_lifetime -= 1;
                                }
                                else if (GameSetting.isXiaRen)
                                {
                                    GameManger.num_lifetime -= 3;
                                }
                                else
                                {
                                    GameManger.num_lifetime -= 4 * GameSetting.jiaXueNum;
                                }
                            }
                            else
                            {
                                GameManger._instance.timeModeTimer -= 5;
                                GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "-5";
                                GameManger._instance.timeModeShiWu = true;
                                GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");

                            }
                            StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", true));
                            StartCoroutine(PlayerAnimation(gameObject, "playerbeaten", false));
                            isjump = false;
                        }
                        else
                        {
                            isjump = false;
                        }
                    }
                }
            }
        }

        else
        {
            // Without judging, either input moves, and both flags are cleared afterwards.
            if (isattack || isjump)
            {
                if (isattack && !isjump)
                {
                    if (!isqiehuan && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
                    {
                        num_xuejiskill += 1;
                    }
                    StartCoroutine(PlayerAnimation(gameObject, "playerattack", true));
                    StartCoroutine(PlayerAnimation(gameObject, "playerattack", false));
                    PlayerMove();

                }
                else if (isjump && !isattack)
                {
                    if (!isqiehuan && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
                    {
                        num_xuejiskill += 1;
                    }
                    PlayerMove();
                    PlayerJumpMusic();
                    StartCoroutine(PlayerAnimation(gameObject, "playerjump", true));
                    StartCoroutine(PlayerAnimation(gameObject, "playerjump", false));
                }
                isattack = false;
                isjump = false;
            }
        }
    }

    /// <summary>
    /// Sets up the skill bar before the trails. InitPlayerTuoWei also sets GameManger.player_num,
    /// which PlayerAnimation uses to find the character's child.
    /// </summary>
    public void InitPlayer()
    {
        InitPlayerSkill();
        InitPlayerTuoWei();
    }
    public void InitPlayerTuoWei()
    {
        // Only the first active character in myplayer order is handled. Within it, each skin check
        // is independent, so if several skinRole objects were active, the last matching block
        // would decide the textures.
        if (myplayer[0].activeSelf)
        {
            GameManger.player_num = 0;
            if (GameManger._instance.skinRole[0].activeSelf)
            {
                // For the first character, skin 0 copies tuoweis from index 0, skin 1 from 12, and
                // skins 2, 3, 12 and 15 from 16.
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i]);
                }

                // For skins 0 to 3, only indices above 3 are switched off; other entries from 0 to
                // 3 keep their state. Skins 12 and 15 instead switch every trail off and then one
                // on.
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 0)
                    {
                        tuoweisgb[0].SetActive(true);
                    }
                    else if (i > 3)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }

                bairendun = bairenduns[0];
            }
            if (GameManger._instance.skinRole[1].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 12]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 1)
                    {
                        tuoweisgb[1].SetActive(true);
                    }
                    else if (i > 3)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
                bairendun = bairenduns[1];
            }
            if (GameManger._instance.skinRole[2].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 16]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 2)
                    {
                        tuoweisgb[2].SetActive(true);
                    }
                    else if (i > 3)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
                bairendun = bairenduns[2];
            }
            if (GameManger._instance.skinRole[3].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 16]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 3)
                    {
                        tuoweisgb[3].SetActive(true);
                    }
                    else if (i > 3)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
                bairendun = bairenduns[3];
            }
            if (GameManger._instance.skinRole[12].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 16]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 12)
                    {
                        tuoweisgb[12].SetActive(true);

                    }

                }
                bairendun = bairenduns[4];
            }
            if (GameManger._instance.skinRole[15].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 16]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 15)
                    {
                        tuoweisgb[15].SetActive(true);

                    }
                }
                bairendun = bairenduns[4];
            }

        }
        else if (myplayer[1].activeSelf)
        {
            // For the second character, skins 4, 5, 6, 7, 13 and 16 copy from offsets 4, 20, 16,
            // 24, 16 and 16. Skins 4 to 7 switch off only trails above index 7.
            GameManger.player_num = 1;
            if (GameManger._instance.skinRole[4].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 4]);
                }

                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 4)
                    {
                        tuoweisgb[4].SetActive(true);
                    }
                    else if (i > 7)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[5].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 20]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 5)
                    {
                        tuoweisgb[5].SetActive(true);
                    }
                    else if (i > 7)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[6].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 16]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 6)
                    {
                        tuoweisgb[6].SetActive(true);
                    }
                    else if (i > 7)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[7].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 24]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 7)
                    {
                        tuoweisgb[7].SetActive(true);
                    }
                    else if (i > 7)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[13].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 16]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 13)
                    {
                        tuoweisgb[13].SetActive(true);

                    }

                }
            }
            if (GameManger._instance.skinRole[16].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 16]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 16)
                    {
                        tuoweisgb[16].SetActive(true);

                    }

                }
            }

        }
        else if (myplayer[2].activeSelf)
        {
            // For the third character, skins 8, 9, 10, 11, 14 and 17 copy from offsets 8, 8, 12,
            // 0, 0 and 0. Skins 8 to 11 switch off only trails above index 11.
            GameManger.player_num = 2;
            if (GameManger._instance.skinRole[8].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 8]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 8)
                    {
                        tuoweisgb[8].SetActive(true);
                    }
                    else if (i > 11)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[9].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 8]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 9)
                    {
                        tuoweisgb[9].SetActive(true);
                    }
                    else if (i > 11)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[10].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i + 12]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 10)
                    {
                        tuoweisgb[10].SetActive(true);
                    }
                    else if (i > 11)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }

            }
            if (GameManger._instance.skinRole[11].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    if (i == 11)
                    {
                        tuoweisgb[11].SetActive(true);
                    }
                    else if (i > 11)
                    {
                        tuoweisgb[i].SetActive(false);
                    }
                }

            }
            if (GameManger._instance.skinRole[14].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 14)
                    {
                        tuoweisgb[14].SetActive(true);

                    }

                }

            }
            if (GameManger._instance.skinRole[17].activeSelf)
            {
                for (int i = 0; i < currenttuowei.Length; i++)
                {
                    currenttuowei[i].SetTexture("_MainTex", tuoweis[i]);
                }
                for (int i = 0; i < tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 17)
                    {
                        tuoweisgb[17].SetActive(true);

                    }

                }

            }

        }
    }
    /// <summary>
    /// Fills both sliders to the active character's full skill length and sets its colour and icon.
    /// The first character spends the bar in chunks of 100 per absorbed miss; the others drain it
    /// over time.
    /// </summary>
    public void InitPlayerSkill()
    {
        if (myplayer[0].activeSelf)
        {
            slider_skilltime_left.maxValue = GameSetting.numPlayer1_bairenskill;
            slider_skilltime_right.maxValue = GameSetting.numPlayer1_bairenskill;

            slider_skilltime_left.value = GameSetting.numPlayer1_bairenskill;
            slider_skilltime_right.value = GameSetting.numPlayer1_bairenskill;

            slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[1];
            slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[1];
            playerskillimage.sprite = playerskillimages[0];
            GameManger._instance.au_playerchuchang[0].Play();

        }
        if (myplayer[1].activeSelf)
        {
            slider_skilltime_left.maxValue = GameSetting.numPlayer2_daokuangskill;
            slider_skilltime_right.maxValue = GameSetting.numPlayer2_daokuangskill;

            slider_skilltime_left.value = GameSetting.numPlayer2_daokuangskill;
            slider_skilltime_right.value = GameSetting.numPlayer2_daokuangskill;

            slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[2];
            slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[2];
            playerskillimage.sprite = playerskillimages[2];
            GameManger._instance.au_playerchuchang[1].Play();

        }
        if (myplayer[2].activeSelf)
        {
            slider_skilltime_left.maxValue = GameSetting.numPlayer3_xuejiskill;
            slider_skilltime_right.maxValue = GameSetting.numPlayer3_xuejiskill;

            slider_skilltime_left.value = GameSetting.numPlayer3_xuejiskill;
            slider_skilltime_right.value = GameSetting.numPlayer3_xuejiskill;

            slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[3];
            slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[3];
            playerskillimage.sprite = playerskillimages[4];
            GameManger._instance.au_playerchuchang[2].Play();


        }

    }
    /// <summary>
    /// Returns true when the first character's bar pays for a miss by taking 100 from it. A bar of
    /// 250 absorbs two misses and leaves 50, which returns false without change. At 0 it also
    /// signals huibuhuiduan and returns false. In time mode, or for the other characters, it always
    /// returns false.
    /// </summary>
    public bool Player1Skill()
    {
        if (GameManger._instance.isTimeMode)
        {
            return false;
        }
        if (myplayer[0].activeSelf)
        {
            if (slider_skilltime_left.value <= 0)
            {
                slider_skilltime_left.value = 0;
                slider_skilltime_right.value = 0;
                lianjiUI.huibuhuiduan = true;
                return false;
            }
            if ((slider_skilltime_left.value - 100) >= 0)
            {

                slider_skilltime_left.value = slider_skilltime_left.value - 100;
                slider_skilltime_right.value = slider_skilltime_right.value - 100;
                f_bairenskill -= 100;
                lianjiUI.huibuhuiduan = false;
                GameSetting.currentBRskillnum += 1;
                GameManger._instance.au_bairenskill.Play();
                bairendun.Play();
            }
            else
            {
                return false;
            }


        }
        else
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Drains both sliders by frame time while the skill is up, so a length of 10 lasts about 10 s
    /// of scaled time. At zero it hides the eight skill objects and switches to recharge.
    /// </summary>
    public void Player2Skill()
    {
        if (myplayer[1].activeSelf)
        {
            daokuangskill_left.SetActive(true);
            daokuangskill_left2.SetActive(true);
            daokuangskill_left3.SetActive(true);
            daokuangskill_left4.SetActive(true);
            daokuangskill_right.SetActive(true);
            daokuangskill_right2.SetActive(true);
            daokuangskill_right3.SetActive(true);
            daokuangskill_right4.SetActive(true);
            slider_skilltime_left.value -= Time.deltaTime;
            slider_skilltime_right.value -= Time.deltaTime;
            if (slider_skilltime_left.value <= 0)
            {
                playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                playerskillimage.sprite = playerskillimages[3];
                slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[0];
                slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[0];
                daokuangskill_left.SetActive(false);
                daokuangskill_left2.SetActive(false);
                daokuangskill_left3.SetActive(false);
                daokuangskill_left4.SetActive(false);
                daokuangskill_right.SetActive(false);
                daokuangskill_right2.SetActive(false);
                daokuangskill_right3.SetActive(false);
                daokuangskill_right4.SetActive(false);
                isqiehuan = true;
                // The value stays at 0 under the new maxValue, and PlayerSkillRecover counts it up
                // to num_skillrecover.
                slider_skilltime_left.maxValue = num_skillrecover;
                slider_skilltime_right.maxValue = num_skillrecover;

            }
        }
    }
    /// <summary>
    /// Same drain and switch to recharge as Player2Skill, without skill objects; the bonus here is
    /// the num_xuejiskill step counting while the bar lasts.
    /// </summary>
    public void Player3Skill()
    {
        if (myplayer[2].activeSelf)
        {
            slider_skilltime_left.value -= Time.deltaTime;
            slider_skilltime_right.value -= Time.deltaTime;
            if (slider_skilltime_left.value <= 0)
            {
                playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                playerskillimage.sprite = playerskillimages[5];
                slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[0];
                slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[0];
                isqiehuan = true;
                slider_skilltime_left.maxValue = num_skillrecover;
                slider_skilltime_right.maxValue = num_skillrecover;

            }
        }
    }

    /// <summary>
    /// The first character refills at numPlayer1_skillRecoverSpeed * 12 per second, so speed 1
    /// refills 100 in about 8.3 s. Crossing the 100 mark flips isqiehuan and the icon, showing
    /// whether one absorbed miss is available.
    /// </summary>
    public void PlayerSkillRecover()
    {
        if (myplayer[0].activeSelf)
        {
            slider_skilltime_left.value += GameSetting.numPlayer1_skillRecoverSpeed * 12 * Time.deltaTime;
            slider_skilltime_right.value += GameSetting.numPlayer1_skillRecoverSpeed * 12 * Time.deltaTime;
            if (slider_skilltime_left.value >= GameSetting.numPlayer1_bairenskill)
            {
                slider_skilltime_left.value = GameSetting.numPlayer1_bairenskill;
            }
            if (slider_skilltime_left.value < 100 && !isqiehuan)
            {
                playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                playerskillimage.sprite = playerskillimages[1];
                isqiehuan = true;
                slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[0];
                slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[0];

            }
            if (slider_skilltime_left.value >= 100 && isqiehuan)
            {
                playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                playerskillimage.sprite = playerskillimages[0];
                isqiehuan = false;
                slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[1];
                slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[1];

            }

        }

        if (myplayer[1].activeSelf)
        {
            // The second character refills at 3 * its speed per second; with num_skillrecover 13
            // and speed 1, recharge takes about 4.3 s. The full skill length then returns and the
            // skill use counter goes up.
            if (isqiehuan)
            {
                slider_skilltime_left.value += GameSetting.numPlayer2_skillRecoverSpeed * 3 * Time.deltaTime;
                slider_skilltime_right.value += GameSetting.numPlayer2_skillRecoverSpeed * 3 * Time.deltaTime;
                if (slider_skilltime_left.value >= num_skillrecover)
                {
                    GameSetting.currentDKskillnum += 1;
                    GameManger._instance.au_daokuangskill.Play();

                    slider_skilltime_left.maxValue = GameSetting.numPlayer2_daokuangskill;
                    slider_skilltime_right.maxValue = GameSetting.numPlayer2_daokuangskill;

                    slider_skilltime_left.value = GameSetting.numPlayer2_daokuangskill;
                    slider_skilltime_right.value = GameSetting.numPlayer2_daokuangskill;
                    playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                    playerskillimage.sprite = playerskillimages[2];
                    slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[2];
                    slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[2];
                    isqiehuan = false;
                }
            }
        }

        // The third character uses the same recharge rule with its own speed, sound, icon and
        // colour.
        if (myplayer[2].activeSelf)
        {
            if (isqiehuan)
            {

                slider_skilltime_left.value += GameSetting.numPlayer3_skillRecoverSpeed * 3 * Time.deltaTime;
                slider_skilltime_right.value += GameSetting.numPlayer3_skillRecoverSpeed * 3 * Time.deltaTime;
                if (slider_skilltime_left.value >= num_skillrecover)
                {
                    GameSetting.currentXJskillnum += 1;
                    GameManger._instance.au_xuejiskill.Play();

                    slider_skilltime_left.maxValue = GameSetting.numPlayer3_xuejiskill;
                    slider_skilltime_right.maxValue = GameSetting.numPlayer3_xuejiskill;

                    slider_skilltime_left.value = GameSetting.numPlayer3_xuejiskill;
                    slider_skilltime_right.value = GameSetting.numPlayer3_xuejiskill;
                    playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                    playerskillimage.sprite = playerskillimages[4];
                    slider_skilltime_left.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[3];
                    slider_skilltime_right.transform.GetChild(0).transform.GetComponent<Image>().color = slider_color[3];
                    isqiehuan = false;
                }
            }
        }
    }
    /// <summary>
    /// Runs every frame. It updates the score and combo text, raises num_maxlianji, and shows the
    /// combo display only while the combo is 1 or more.
    /// </summary>
    public void UpdateUI()
    {
        scoretext.text = "" + score;
        text_lianji.text = "" + num_lianji;
        if (num_lianji > num_maxlianji)
        {
            num_maxlianji = num_lianji;
        }
        if (num_lianji >= 1)
        {
            gb_lianji.SetActive(true);
        }
        else
        {
            gb_lianji.SetActive(false);
        }
    }

    /// <summary>
    /// Adds Time.fixedDeltaTime to the active character's play time once per Update call.
    /// </summary>
    public void TatleTime()
    {
        if (myplayer[0].activeSelf)
        {
            GameSetting.currentBairenTime += Time.fixedDeltaTime;
        }
        if (myplayer[1].activeSelf)
        {
            GameSetting.currentDaokuangTime += Time.fixedDeltaTime;
        }
        if (myplayer[2].activeSelf)
        {
            GameSetting.currentXuejiTime += Time.fixedDeltaTime;
        }
    }
    public void OnBossButtonDown()  // Boss模式点击屏幕
    {
        // attackNum goes up here and again inside AtkValue, which returns damage only while
        // isboss, isattack or iscrossatk is set.
        attackNum++;
        InstanceAtkUi(AtkValue()); // + 攻击图片

        crosstweener.Kill();
        Time.timeScale = 1;
        // Bosses other than WangNian and HenNian pick one of four beaten triggers at random.
        if (!BossManager._instance.isWangNianBoss && !BossManager._instance.isHenNianBoss)
        {
            int m_num = UnityEngine.Random.Range(0, 4);
            if (m_num == 0)
            {

                BossManager._instance.GetComponent<Animator>().SetTrigger("beaten");
            }
            if (m_num == 1)
            {

                BossManager._instance.GetComponent<Animator>().SetTrigger("beaten1");
            }
            if (m_num == 2)
            {

                BossManager._instance.GetComponent<Animator>().SetTrigger("beaten2");
            }
            if (m_num == 3)
            {

                BossManager._instance.GetComponent<Animator>().SetTrigger("beaten3");
            }
        }
        if (BossManager._instance.isWangNianBoss)
        {
            int m_num = UnityEngine.Random.Range(0, 2);
            // Outside its skill phase, the WangNian boss gets two triggers from one roll, a
            // beaten2 variant and a beaten1 variant. During the skill phase it gets only the
            // beaten1 variant.
            if (!BossManager._instance.isBossWangNianSkill)
            {
                if (m_num == 0)
                {
                    BossManager._instance.GetComponent<Animator>().SetTrigger("wangnian_beaten2");

                }
                else
                {
                    BossManager._instance.GetComponent<Animator>().SetTrigger("wangnian_beaten22");

                }
                if (m_num == 0)
                {
                    BossManager._instance.GetComponent<Animator>().SetTrigger("wangnian_beaten1");

                }
                else
                {
                    BossManager._instance.GetComponent<Animator>().SetTrigger("wangnian_beaten12");

                }
            }
            else
            {
                if (m_num == 0)
                {
                    BossManager._instance.GetComponent<Animator>().SetTrigger("wangnian_beaten1");

                }
                else
                {
                    BossManager._instance.GetComponent<Animator>().SetTrigger("wangnian_beaten12");

                }
            }
        }


        //适应双刀
        if (myplayer[1].activeSelf && !isqiehuan)
        {
            // The combo and life gain follow PlayerMove's rules, but without the time mode
            // condition, and no score is added for boss taps.
            mSetLianjinum(2 * (int)GameSetting.scoreMultiple);
        }
        else
        {
            mSetLianjinum(1 * (int)GameSetting.scoreMultiple);
        }
        //--
        if (GameManger.num_lifetime >= GameManger.num_blood)
        {
            GameManger.num_lifetime += kouxuetime - 0.5f;
        }
        else if (myplayer[1].activeSelf && !isqiehuan)
        {
            GameManger.num_lifetime += kouxuetime * 1.2f;
        }
        else
        {
            GameManger.num_lifetime += kouxuetime;
        }
        StartCoroutine(PlayerAnimation(gameObject, "playerattack", true));  //采集
        StartCoroutine(PlayerAnimation(gameObject, "playerattack", false));  //采集

        // Uses the same one-third split of lastBossLifeValue as PlayerMove's ChenNian branch to
        // decide which coloured bar loses playerDamage.
        BossManager._instance.bossLifeValue -= playerDamage;
        if (BossManager._instance.bossLifeValue >= BossManager._instance.lastBossLifeValue * 2 / 3)
        {
            BossManager._instance.bossLifeSliderYellow.value -= playerDamage;
        }
        if (BossManager._instance.bossLifeValue < BossManager._instance.lastBossLifeValue * 2f / 3f && BossManager._instance.bossLifeValue >= BossManager._instance.lastBossLifeValue * 1f / 3f)
        {

            BossManager._instance.bossLifeSliderYellow.value = 0;
            BossManager._instance.bossLifeSliderViolet.value -= playerDamage;
        }
        if (BossManager._instance.bossLifeValue < BossManager._instance.lastBossLifeValue * 1f / 3f)
        {
            BossManager._instance.bossLifeSliderViolet.value = 0;
            BossManager._instance.bossLifeSliderRed.value -= playerDamage;

        }
        // On death, ZhiNian widens the camera's field of view to 110 over 1.5 s. WangNian sets its
        // own die bool, HenNian disables cameracontrol and fires a trigger, and the rest set die.
        if (BossManager._instance.bossLifeValue <= 0)
        {
            GameManger._instance.gamememu.SetActive(false);
            GameManger.num_lifetime = 100;
            if (BossManager._instance.isZhiNianBoss)
            {
                CamFollow._instance.GetComponent<Camera>().DOFieldOfView(110, 1.5f);
            }
            if (BossManager._instance.isWangNianBoss)
            {
                BossManager._instance.GetComponent<Animator>().SetBool("wangnian_die", true);
            }
            else if (!BossManager._instance.isHenNianBoss)
            {
                BossManager._instance.GetComponent<Animator>().SetBool("die", true);
            }
            else
            {
                cameracontrol._instance.enabled = false;
                BossManager._instance.GetComponent<Animator>().SetTrigger("die");
            }
        }

        //玩家的刀发光
        if (!cameracontrol._instance.GetComponent<CameraFilterPack_Edge_Neon>().enabled)
        {
            // The edge filter flips on every tap, so consecutive hits flash it on and off.
            cameracontrol._instance.GetComponent<CameraFilterPack_Edge_Neon>().enabled = true;
        }
        else
        {
            cameracontrol._instance.GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
        }

    }
    /// <summary>
    /// 判定碰撞Boss
    /// </summary>
    public void CheakBoss()
    {
        // Contact means a squared distance under 60 (about 7.7 units) and a height difference
        // under 6.
        if (GameManger._instance.isBossScence)
        {
            if ((BossManager._instance.targetPos.transform.position - transform.position).sqrMagnitude < 60 && Mathf.Abs(BossManager._instance.targetPos.transform.position.y - transform.position.y) < 6)
            {
                // On first contact the boss pauses, the follow camera eases out to distance 40
                // over 2 s, the player becomes invincible and the countdown bar is reset to full.
                if (!isboss)
                {
                    BossManager._instance.BossMovePause();
                    DOTween.To(() => CamFollow._instance.distance, x => CamFollow._instance.distance = x, 40, 2);
                    isinvincible = true;
                    Debug.LogError("发生了碰撞");
                    Debug.LogError("距离是：" + (BossManager._instance.targetPos.transform.position - transform.position).sqrMagnitude);
                    Debug.LogError("被碰撞的物体是：");
                    Debug.Log("nikan");
                    isboss = true;
                    BossManager._instance.bossTimeSliderTu.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1f);
                    BossManager._instance.bossTimeSlider.transform.DOScaleY(2, 0.01f);
                    BossManager._instance.bossTimeSlider.SetActive(true);
                    BossManager._instance.bossTimeSliderTu.SetActive(true);
                }
                // Under 0.5 s left, the bar is reset to scale 1 and hidden.
                if (BossManager._instance.bossTime < 0.5f)
                {
                    BossManager._instance.bossTimeSlider.transform.localScale = new Vector3(1, 1, 1);
                    BossManager._instance.bossTimeSlider.SetActive(false);
                    BossManager._instance.bossTimeSliderTu.SetActive(false);
                }
                // When the timer runs out, each boss type resumes in its own way. In every case, a
                // 1 s invincibility window follows; a running boss is not stopped by a new contact.
                // The isTanNianBoss branch leaves isboss to BossManager, when the run ends.
                if (BossManager._instance.isZhiNianBoss && BossManager._instance.bossTime < 0)
                {
                    BossManager._instance.BossMovePlay();
                    isboss = false;
                    isinvincible = false;
                    BossManager._instance.speed = 200;
                    DOTween.To(() => CamFollow._instance.distance, x => CamFollow._instance.distance = x, 17, 2);
                    BossManager._instance.GetComponent<Animator>().SetTrigger("idle");
                    isinvincible = true;
                    StartCoroutine(setwuditime(1.0f));  //再次碰撞无效时间
                }
                if (BossManager._instance.isWangNianBoss && BossManager._instance.bossTime < 0)
                {
                    BossManager._instance.BossMovePlay();
                    isboss = false;
                    isinvincible = false;
                    BossManager._instance.speed = 80;
                    BossManager._instance.BossWangNianSkill();
                    isinvincible = true;
                    StartCoroutine(setwuditime(1.0f));  //再次碰撞无效时间
                }
                if (BossManager._instance.isTanNianBoss && BossManager._instance.bossTime < 0)
                {
                    BossManager._instance.BossMovePlay();
                    isinvincible = false;
                    BossManager._instance.speed = 80;
                    isinvincible = true;
                    StartCoroutine(setwuditime(1.0f));  //再次碰撞无效时间
                }
                // When HenNian resumes, the player is reparented to its start point, the camera
                // script is disabled, the boss floors are created and lifetime is switched off
                // until input resumes.
                if (BossManager._instance.isHenNianBoss && BossManager._instance.bossTime < 0)
                {
                    isboss = false;
                    BossManager._instance.BossMovePlay();
                    isinvincible = false;
                    transform.SetParent(BossManager._instance.HenNianStartPos.transform);
                    transform.localPosition = Vector3.zero;
                    cameracontrol._instance.enabled = false;
                    BossManager._instance.GetComponent<Animator>().SetTrigger("isStart");
                    BossManager._instance.HenNianFloorCreat.BossModecreatfloor();
                    GameManger._instance.lifetime = false;
                    BossManager._instance.HenNianBossStartBool = true;
                    isinvincible = true;
                    fangchuban.SetActive(true);
                    StartCoroutine(setwuditime(1.0f));  //再次碰撞无效时间
                    cameracontrol._instance.GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                }
            }
        }
    }

    public void MobileFly()
    {
        // Button steering runs alongside tilt steering, and the same -3 to 3 clamp applies after
        // both.
        if (isfly)
        {
            if (right)
            {
                transform.Translate(new Vector3(10, 0, 0) * Time.deltaTime);
            }
            if (left)
            {
                transform.Translate(new Vector3(-10, 0, 0) * Time.deltaTime);
            }
            if (transform.position.x > 3f)
            {
                transform.position = new Vector3(3f, transform.position.y, transform.position.z);
            }
            else if (transform.position.x < -3f)
            {
                transform.position = new Vector3(-3f, transform.position.y, transform.position.z);
            }
        }
    }

    public void SetLeft(bool mybool)
    {
        left = mybool;
    }

    public void SetRight(bool mybool)
    {
        right = mybool;
    }

    /// <summary>
    /// Clears both steering flags; nothing else in this class clears them.
    /// </summary>
    public void SetLeftAndRight()
    {
        left = false;
        right = false;
    }
    /// <summary>
    /// Shows one damage number per positive hit. Every entry on the current side is hidden, then
    /// one of three random entries shows the value in the colour AtkValue chose. The font size is
    /// 50, or 62 with the special icon for a crit, hundredth or thousandth hit.
    /// </summary>
    public void InstanceAtkUi(int atk)
    {

        if (atk > 0)
        {
            int _num = UnityEngine.Random.Range(0, 3);
            if (currentAtkui)
            {
                for (int i = 0; i < ATKUIRight.Length; i++)
                {
                    ATKUIRight[i].SetActive(false);
                }
                ATKUIRight[_num].SetActive(true);
                ATKUIRight[_num].transform.GetChild(1).GetComponent<Text>().text = atk.ToString();
                ATKUIRight[_num].GetComponent<Animator>().SetTrigger("atk");
                ATKUIRight[_num].transform.GetChild(1).GetComponent<Text>().color = AtkUiColor;
                currentAtkui = false;
                ATKUIRight[_num].transform.GetChild(1).GetComponent<Text>().fontSize = 50;
                ATKUIRight[_num].transform.GetChild(0).GetComponent<Image>().sprite = image_normalatk;
                // Each flag is cleared as it is read, so it affects one number only. Hundredth and
                // thousandth hits also play their own sounds.
                if (isbaoji)
                {
                    isbaoji = false;
                    ATKUIRight[_num].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUIRight[_num].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                }

                if (isbaiji)
                {
                    ATKUIRight[_num].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUIRight[_num].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                    isbaiji = false;
                    GameManger._instance.au_baiji.Play();
                }
                if (isqianji)
                {
                    ATKUIRight[_num].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUIRight[_num].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                    isqianji = false;
                    GameManger._instance.au_qianji.Play();
                }
            }
            else
            {
                for (int i = 0; i < ATKUILeft.Length; i++)
                {
                    ATKUILeft[i].SetActive(false);
                }
                ATKUILeft[_num].SetActive(true);
                ATKUILeft[_num].transform.GetChild(1).GetComponent<Text>().text = atk.ToString();
                ATKUILeft[_num].GetComponent<Animator>().SetTrigger("atk1");
                ATKUILeft[_num].transform.GetChild(1).GetComponent<Text>().color = AtkUiColor;
                currentAtkui = true;
                ATKUILeft[_num].transform.GetChild(0).GetComponent<Image>().sprite = image_normalatk;
                ATKUILeft[_num].transform.GetChild(1).GetComponent<Text>().fontSize = 50;
                if (isbaoji)
                {
                    isbaoji = false;
                    ATKUILeft[_num].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUILeft[_num].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                }
                if (isbaiji)
                {
                    ATKUILeft[_num].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUILeft[_num].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                    isbaiji = false;
                    GameManger._instance.au_baiji.Play();
                }
                if (isqianji)
                {
                    ATKUILeft[_num].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUILeft[_num].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                    isqianji = false;
                    GameManger._instance.au_qianji.Play();
                }
            }
        }
    }

    /// <summary>
    /// 伤害值计算
    /// </summary>
    /// <returns></returns>
    public int AtkValue()
    {
        // Only counted hits advance attackNum and compute damage; any other call returns 0 and
        // changes nothing.
        if (isboss || isattack || iscrossatk)
        {
            attackNum++;
            float _atkRate = 1;
            int _atk = 0;
            SetAtkUiColor(Color.white);  //先前默认是white
            // Random.Range with float bounds includes both ends, so weaponCrit 0.25 crits about a
            // quarter of the time and 1 crits every time.
            if (Random.Range(0f, 1f) <= GameSetting.weaponCrit)  //暴击获取
            {
                _atkRate = GameSetting.weaponCritAtk;
                SetAtkUiColor(baojiColor);
                isbaoji = true;  //进入暴击状态
            }
            else
            {
                _atkRate = 1;
                SetAtkUiColor(Color.white);

            }
            // A weaponComboAtk of 0 means it is left out rather than multiplying by 0. With
            // weaponAtk 10, weaponComboAtk 2 and a crit rate of 1.5, this gives 30.
            if (GameSetting.weaponComboAtk == 0)
            {
                _atk = (int)(GameSetting.weaponAtk * _atkRate);
            }
            else
            {
                _atk = (int)(GameSetting.weaponAtk * GameSetting.weaponComboAtk * _atkRate);
            }


            // On every hundredth hit, a non-zero weapon100Atk is added to the combo factor. With
            // weapon100Atk 0, the hit uses weaponAtk * rate without the combo factor.
            if (attackNum % 100 == 0)  //2公式
            {
                if (GameSetting.weapon100Atk == 0)
                {
                    _atk = (int)(GameSetting.weaponAtk * _atkRate);
                }
                else
                {
                    _atk = (int)(GameSetting.weaponAtk * (GameSetting.weaponComboAtk + GameSetting.weapon100Atk) * _atkRate);
                    SetAtkUiColor(baijiColor);
                    isbaiji = true;
                    Debug.Log("百击！！！");
                }
            }

            // Every thousandth hit is also a hundredth, so this block replaces the one above. With
            // weaponAtk 10, combo 2, weapon100Atk 3, weapon1000Atk 5 and no crit, it gives 10 * 10
            // = 100.
            if (attackNum % 1000 == 0)  //2公式
            {
                if (GameSetting.weapon1000Atk == 0 || GameSetting.weapon100Atk == 0)
                {
                    _atk = (int)(GameSetting.weaponAtk * _atkRate);
                }
                else
                {
                    _atk = (int)(GameSetting.weaponAtk * (GameSetting.weaponComboAtk + GameSetting.weapon100Atk + GameSetting.weapon1000Atk) * _atkRate);
                    SetAtkUiColor(Color.yellow);
                    isqianji = true;
                    Debug.Log("千击！！！");
                }
            }
            // A random 0–19 is added after all multipliers. The result becomes playerDamage and is
            // added to totalAtkNum.
            _atk += Random.Range(0, 20);
            playerDamage = _atk;
            totalAtkNum += _atk;
            iscrossatk = false;
            return _atk;
        }
        else
        {
            return 0;

        }

    }

    public void SetAtkUiColor(Color mColor)
    {
        AtkUiColor = mColor;
    }

    public int GetTotalAtk()
    {
        return totalAtkNum;
    }
    /// <summary>
    /// 点击装备武器
    /// </summary>
    /// <param name="myWeapon"></param>
    public void OnClickEquipWeapon(MyWeapon myWeapon)  // 武器装备都在这里
    {
        // Instantiates new weapon objects on each call and parents them to the mounts for roleNum.
        // A roleNum outside the three groups equips nothing.
        Debug.Log("MyWeapon= " + myWeapon.WeaponAtk);
        if ((roleNum >= 0 && roleNum <= 3) || roleNum == 12 || roleNum == 15)
        {
            GameObject _wepon = Instantiate(bairenWeaponPos.bairenWeapon);
            if (roleNum == 0)
            {
                _wepon.transform.SetParent(bairenWeaponPos.bairen_bairenSkin.transform);
            }
            else if (roleNum == 1)
            {
                _wepon.transform.SetParent(bairenWeaponPos.bairen_wumianSkin.transform);
            }
            else if (roleNum == 2)

            {
                _wepon.transform.SetParent(bairenWeaponPos.bairen_baijiSkin.transform);
            }
            else if (roleNum == 3)

            {
                _wepon.transform.SetParent(bairenWeaponPos.bairen_zilongSkin.transform);
            }
            else if (roleNum == 12)

            {
                _wepon.transform.SetParent(bairenWeaponPos.bairen_guirenSkin.transform);
            }
            else if (roleNum == 15)
            {
                _wepon.transform.SetParent(bairenWeaponPos.bairen_shenChaSkin.transform);
            }

            // The weapon is placed before the effect is reparented under its first child, so the
            // effect lands at the variant container's origin.
            InitWeaponMode(_wepon, myWeapon);
            weaponTrailMaterial.SetColor("_TintColor", SetImageColor(myWeapon.WeaponScore));
            weaponEffects[0].transform.SetParent(_wepon.transform.GetChild(0));
            weaponEffects[0].transform.localPosition = Vector3.zero;
            weaponEffects[0].transform.localEulerAngles = Vector3.zero;
            weaponEffects[0].transform.localScale = Vector3.one;
            weaponEffects[0].SetActive(true);
        }
        if ((roleNum >= 4 && roleNum <= 7) || roleNum == 13 || roleNum == 16)
        {
            // The second group instantiates a left and a right weapon and sets up both the same
            // way, with effects 1 and 2.
            GameObject _wepon = Instantiate(daokuangWeaponPos.daokuangWeaponLeft);  //左刀
            GameObject _wepon1 = Instantiate(daokuangWeaponPos.daokuangWeaponRight);  //右刀

            if (roleNum == 4)
            {
                _wepon.transform.SetParent(daokuangWeaponPos.daokuang_daokuangSkin_Left.transform);
                _wepon1.transform.SetParent(daokuangWeaponPos.daokuang_daokuangSkin_Right.transform);
            }
            else if (roleNum == 5)
            {
                _wepon.transform.SetParent(daokuangWeaponPos.daokuang_tufuSkin_Left.transform);
                _wepon1.transform.SetParent(daokuangWeaponPos.daokuang_tufuSkin_Right.transform);

            }

            else if (roleNum == 6)

            {
                _wepon.transform.SetParent(daokuangWeaponPos.daokuang_sishengSkin_Left.transform);
                _wepon1.transform.SetParent(daokuangWeaponPos.daokuang_sishengSkin_Right.transform);
            }
            else if (roleNum == 7)

            {
                _wepon.transform.SetParent(daokuangWeaponPos.daokuang_xuzhuSkin_Left.transform);
                _wepon1.transform.SetParent(daokuangWeaponPos.daokuang_xuzhuSkin_Right.transform);

            }

            else if (roleNum == 13)

            {
                _wepon.transform.SetParent(daokuangWeaponPos.daokuang_guiwuSkin_Left.transform);
                _wepon1.transform.SetParent(daokuangWeaponPos.daokuang_guiwuSkin_Right.transform);
            }
            else if (roleNum == 16)
            {
                _wepon.transform.SetParent(daokuangWeaponPos.daokuang_yuleiSkin_Left.transform);
                _wepon1.transform.SetParent(daokuangWeaponPos.daokuang_yuleiSkin_Right.transform);
            }

            InitWeaponMode(_wepon, myWeapon);
            InitWeaponMode(_wepon1, myWeapon);
            weaponEffects[1].transform.SetParent(_wepon.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(_wepon1.transform.GetChild(0));
            weaponTrailMaterial.SetColor("_TintColor", SetImageColor(myWeapon.WeaponScore));
            weaponEffects[1].transform.localPosition = Vector3.zero;
            weaponEffects[2].transform.localPosition = Vector3.zero;
            weaponEffects[1].transform.localEulerAngles = Vector3.zero;
            weaponEffects[1].transform.localScale = Vector3.one;
            weaponEffects[2].transform.localEulerAngles = Vector3.zero;
            weaponEffects[2].transform.localScale = Vector3.one;
            weaponEffects[1].SetActive(true);
            weaponEffects[2].SetActive(true);
        }
        if ((roleNum >= 8 && roleNum <= 11) || roleNum == 14 || roleNum == 17)
        {
            // The third group mirrors the second, using its own mounts and effects 3 and 4.
            GameObject _wepon = Instantiate(xuejiWeaponPos.xuejiWeaponLeft);  //左刀
            GameObject _wepon1 = Instantiate(xuejiWeaponPos.xuejiWeaponRight);  //右刀

            if (roleNum == 8)
            {
                _wepon.transform.SetParent(xuejiWeaponPos.xueji_xuejiSkin_Left.transform);
                _wepon1.transform.SetParent(xuejiWeaponPos.xueji_xuejiSkin_Right.transform);
            }
            else if (roleNum == 9)
            {
                _wepon.transform.SetParent(xuejiWeaponPos.xueji_bailinSkin_Left.transform);
                _wepon1.transform.SetParent(xuejiWeaponPos.xueji_bailinSkin_Right.transform);

            }

            else if (roleNum == 10)

            {
                _wepon.transform.SetParent(xuejiWeaponPos.xueji_heiguafuSkin_Left.transform);
                _wepon1.transform.SetParent(xuejiWeaponPos.xueji_heiguafuSkin_Right.transform);
            }
            else if (roleNum == 11)

            {
                _wepon.transform.SetParent(xuejiWeaponPos.xueji_sunshangxiangSkin_Left.transform);
                _wepon1.transform.SetParent(xuejiWeaponPos.xueji_sunshangxiangSkin_Right.transform);

            }
            else if (roleNum == 14)
            {
                _wepon.transform.SetParent(xuejiWeaponPos.xueji_guijiSkin_Left.transform);
                _wepon1.transform.SetParent(xuejiWeaponPos.xueji_guijiSkin_Right.transform);


            }
            else if (roleNum == 17)
            {
                _wepon.transform.SetParent(xuejiWeaponPos.xueji_chuxiSkin_Left.transform);
                _wepon1.transform.SetParent(xuejiWeaponPos.xueji_chuxiSkin_Right.transform);


            }
            InitWeaponMode(_wepon, myWeapon);
            InitWeaponMode(_wepon1, myWeapon);
            weaponEffects[3].transform.SetParent(_wepon.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(_wepon1.transform.GetChild(0));
            weaponTrailMaterial.SetColor("_TintColor", SetImageColor(myWeapon.WeaponScore));
            weaponEffects[3].transform.localPosition = Vector3.zero;
            weaponEffects[4].transform.localPosition = Vector3.zero;
            weaponEffects[3].transform.localEulerAngles = Vector3.zero;
            weaponEffects[3].transform.localScale = Vector3.one;
            weaponEffects[4].transform.localEulerAngles = Vector3.zero;
            weaponEffects[4].transform.localScale = Vector3.one;
            weaponEffects[3].SetActive(true);
            weaponEffects[4].SetActive(true);
        }

    }

    /// <summary>
    /// 对武器形态的判定
    /// </summary>
    /// <param name="weapon"></param>
    /// <param name="myWeapon"></param>
    public void InitWeaponMode(GameObject weapon, MyWeapon myWeapon)
    {
        // Resets the weapon's local transform under its mount, then shows one variant under child
        // 0 and one style within that variant.
        weapon.transform.localPosition = new Vector3(0, 0, 0);
        weapon.transform.localEulerAngles = new Vector3(0, 0, 0);
        weapon.transform.localScale = new Vector3(1, 1, 1);
        weapon.SetActive(true);
        int _num = 0;
        // Icons 1, 3 and 6 pick variant 0; 0, 4 and 7 pick variant 1; 2, 5 and 8 pick variant 2.
        // Any other icon falls back to variant 0.
        if (myWeapon.icon == 1 || myWeapon.icon == 3 || myWeapon.icon == 6)  //判定武器位置种类

        {
            _num = 0;
        }
        if (myWeapon.icon == 0 || myWeapon.icon == 4 || myWeapon.icon == 7)
        {
            _num = 1;
        }
        if (myWeapon.icon == 2 || myWeapon.icon == 5 || myWeapon.icon == 8)
        {
            _num = 2;
        }
        for (int i = 0; i < weapon.transform.GetChild(0).childCount; i++)
        {
            if (i == _num)
            {
                weapon.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                for (int j = 0; j < weapon.transform.GetChild(0).GetChild(i).childCount; j++)
                {
                    weapon.transform.GetChild(0).GetChild(i).GetChild(j).gameObject.SetActive(false);
                }
                // weaponShowType indexes the chosen variant's children, so it must be below that
                // variant's childCount. All other styles in that variant are switched off first.
                weapon.transform.GetChild(0).GetChild(i).GetChild(myWeapon.weaponShowType).gameObject.SetActive(true);
            }
            else
            {
                weapon.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }


    }
    /// <summary>
    /// 设置武器上相应火焰颜色
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    public static Color SetImageColor(int score)
    {
        // Scores 1–30 give green, 31–60 blue, 61–80 magenta, 81–95 yellow and 96–100 red. Zero,
        // negatives and values above 100 fall through to green.
        if (score >= 1 && score <= 30)
        {
            return Color.green;
        }
        if (score >= 31 && score <= 60)
        {
            return Color.blue;
        }
        if (score >= 61 && score <= 80)
        {
            return Color.magenta;
        }
        if (score >= 81 && score <= 95)
        {
            return Color.yellow;
        }
        if (score >= 96 && score <= 100)
        {
            return Color.red;
        }
        return Color.green;
    }

    public int GetmAtNum()
    {
        return mAtNum;
    }

    public int GetmJuNum()
    {
        return mJuNum;
    }

}
