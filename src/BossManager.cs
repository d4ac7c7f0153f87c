using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss管理: which boss the scene holds, its life and its three life bars, the contact timer, the
/// boss's runs between contacts, and the end of the fight.
/// It also sits in the run scene, where no boss flag is set and only mNerYearFont is read.
/// </summary>
public class BossManager : MonoBehaviour
{
    public static BossManager _instance;

    // ZhiNian climbs: after a contact it rises until it is this far above the player (two tower
    // floors of 13.74, floorcreat.cs:186).
    private const float ZhiNianLead = 2 * 13.74f;
    // TanNian and WangNian run along -z, laying floors as they pass (floorcreat.cs:208, 308). A run
    // ends once this many floors have been laid.
    private const int RunFloorNum = 6;
    // How long WangNian's skill lasts after BossWangNianSkill.
    private const float WangNianSkillTime = 5f;
    // How long HenNian takes to carry the player from its start point to the first floor.
    private const float HenNianCarryTime = 1f;
    // The death animation plays this long before the win is shown.
    private const float BossDieTime = 3f;

    // Which boss the scene holds (inspector values of each boss scene; none in the run scene).
    public bool isZhiNianBoss;
    public bool isWangNianBoss;
    public bool isTanNianBoss;
    public bool isHenNianBoss;
    public bool isChenNianBoss;

    // Boss life (inspector value). lastBossLifeValue keeps the full life for the three bars.
    public float bossLifeValue = 3000f;
    public float lastBossLifeValue;
    // Each bar holds a third of the life: yellow the top third, violet the middle, red the last.
    public Slider bossLifeSliderYellow;
    public Slider bossLifeSliderViolet;
    public Slider bossLifeSliderRed;

    // Seconds of each contact (inspector value); playercontrol counts it down while in contact.
    public float bossTime = 5f;
    public GameObject bossTimeSlider;
    public GameObject bossTimeSliderTu;

    // True while the boss is not held in a contact: taps then move the player (playercontrol.cs:1433).
    public bool isBossMove = true;
    // Run speed in units a second (playercontrol sets 200 or 80 before BossMovePlay).
    public float speed = 80f;
    // HenNian: the tween that carries the player onto the boss; a move of the player kills it.
    public Tween playerTW;

    public bool isBossWangNianSkill;

    // Floors laid by floorcreat during the current run, and where the newest one is.
    public int TanNianCreatNum;
    public int WangNianCreatNum;
    public Vector3 TanNianLastPos;

    public GameObject HenNianStartPos;
    // Set by playercontrol when HenNian's ride starts; read once here.
    public bool HenNianBossStartBool;
    public floorcreat HenNianFloorCreat;

    // The boss's hit point: contact and floor laying measure from it. It moves with the boss.
    public GameObject targetPos;
    // The New Year word shown on a reward card (jiuZiButtonEvent.cs:47).
    public GameObject mNerYearFont;

    private float mContactTime;
    private bool mIsRunning;
    private bool mIsDead;
    private float mSkillTime;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        mContactTime = bossTime;
        lastBossLifeValue = bossLifeValue;
        if (!IsBossScene())
        {
            return;
        }
        InitLifeSlider(bossLifeSliderYellow);
        InitLifeSlider(bossLifeSliderViolet);
        InitLifeSlider(bossLifeSliderRed);
        // The timer bar shows only during a contact (playercontrol.cs:3516).
        bossTimeSlider.SetActive(false);
        bossTimeSliderTu.SetActive(false);
        // TanNian and WangNian open the fight on a run: the floors it lays are the way to it, and
        // the enemy on the floor ahead carries its attacks (floorcreat.cs:208, 308; bosscontrol.cs:24).
        if (isTanNianBoss || isWangNianBoss)
        {
            BossMovePlay();
        }
    }

    void Update()
    {
        if (!IsBossScene())
        {
            return;
        }
        if (bossLifeValue <= 0)
        {
            if (!mIsDead)
            {
                OnBossDead();
            }
            return;
        }
        if (isBossWangNianSkill)
        {
            mSkillTime -= Time.deltaTime;
            if (mSkillTime <= 0)
            {
                isBossWangNianSkill = false;
            }
        }
        if (HenNianBossStartBool)
        {
            HenNianBossStartBool = false;
            CarryPlayerOnBoss();
        }
        if (mIsRunning)
        {
            Run();
        }
    }

    /// <summary>
    /// A contact begins: the boss stops and the contact timer starts again from full. A boss on
    /// its run is not stopped: its first steps are still within contact reach (playercontrol.cs:3502).
    /// </summary>
    public void BossMovePause()
    {
        if (mIsRunning)
        {
            return;
        }
        isBossMove = false;
        bossTime = mContactTime;
    }

    /// <summary>
    /// The contact is over, or a TanNian or WangNian fight opens: ZhiNian, TanNian and WangNian run
    /// off at speed. HenNian and ChenNian do not run (HenNian's ride is started by HenNianBossStartBool).
    /// </summary>
    public void BossMovePlay()
    {
        isBossMove = true;
        TanNianCreatNum = 0;
        WangNianCreatNum = 0;
        mIsRunning = isZhiNianBoss || isTanNianBoss || isWangNianBoss;
    }

    /// <summary>
    /// WangNian's skill: for a while its hit reactions are the skill ones (playercontrol.cs:3376).
    /// </summary>
    public void BossWangNianSkill()
    {
        isBossWangNianSkill = true;
        mSkillTime = WangNianSkillTime;
    }

    private bool IsBossScene()
    {
        return isZhiNianBoss || isWangNianBoss || isTanNianBoss || isHenNianBoss || isChenNianBoss;
    }

    private void InitLifeSlider(Slider slider)
    {
        slider.minValue = 0;
        slider.maxValue = lastBossLifeValue / 3f;
        slider.value = lastBossLifeValue / 3f;
    }

    private void Run()
    {
        float step = speed * Time.deltaTime;
        if (isZhiNianBoss)
        {
            transform.position += Vector3.up * step;
            if (transform.position.y - playercontrol._instance.transform.position.y >= ZhiNianLead)
            {
                mIsRunning = false;
            }
            return;
        }
        transform.position += Vector3.back * step;
        int laid = isTanNianBoss ? TanNianCreatNum : WangNianCreatNum;
        if (laid >= RunFloorNum)
        {
            // The run ends standing over the floor before the newest, where the player catches up
            // with the newest floor's enemy or gap still listed: the boss's attacks go through the
            // first one listed (bosscontrol.cs:24). TanNian's contact left isboss set
            // (playercontrol.cs:3550): cleared here, the next contact can begin.
            mIsRunning = false;
            playercontrol._instance.isboss = false;
            Vector3 stand = floorcreat.floorlist[floorcreat.floorlist.Count - 2].transform.position;
            transform.position = new Vector3(stand.x, transform.position.y, stand.z);
        }
    }

    private void CarryPlayerOnBoss()
    {
        if (floorcreat.floorlist.Count == 0)
        {
            return;
        }
        playerTW.Kill();
        playerTW = playercontrol._instance.transform.DOMove(floorcreat.floorlist[0].transform.position, HenNianCarryTime);
    }

    /// <summary>
    /// The boss is beaten: the hunt is recorded as done and the run ends as a win once the death
    /// animation has played.
    /// </summary>
    private void OnBossDead()
    {
        mIsDead = true;
        mIsRunning = false;
        playerTW.Kill();
        GameSetting.BossShouLieComplte();
        GameManger._instance.isSuccess = true;
        StartCoroutine(GameManger._instance.OnGameOver(BossDieTime));
    }
}
