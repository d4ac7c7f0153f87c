/*
 * Runs the weapon side of the game: a stored weapon inventory, one equipped weapon per role slot,
 * and a hold-to-summon loop that spends a currency balance to catch weapon models. Awake loads the
 * inventory from obscured prefs, or builds eighteen starter weapons, and rebuilds the role slots
 * from it. While the summon menu is open, Update turns a press and hold into per-frame spending,
 * catches weapon models and, on release, offers up to three of them or refunds the spend.
 * AddWeapon turns the amount spent into a quality score through JudgeWeaponScore and CreatWeapon.
 * The equip methods move the shared weapon mounts and effect objects onto the current role's skin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;
using DG.Tweening;
using SuperScrollView;
using CodeStage.AntiCheat.ObscuredTypes;
using Random = UnityEngine.Random;

/// <summary>
/// Singleton component; other code reaches it through _instance, and most methods read roleNum, the
/// role slots and the UI manager together.
/// </summary>
public class MyWeaponGM : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is usable by other scripts' Start methods but not by their Awake
    /// methods.
    /// </summary>
    public static MyWeaponGM _instance;

    /// <summary>
    /// Flying weapon models, each carrying a weaponMove. Only indices from 1 upward are drawn
    /// during a summon; index 0 is never picked.
    /// </summary>
    public List<GameObject> weaponsModel;
    /// <summary>
    /// 我的武器列表
    /// </summary>
    public List<MyWeapon> myWeapons;
    /// <summary>
    /// 选中的武器
    /// </summary>
    public GameObject selectWeapon;

    /// <summary>
    /// 界面管理脚本
    /// </summary>
    public weaponUiManager weaponuiManager;
    /// <summary>
    /// Eighteen slots indexed by role number, each holding the weapon whose PutOnID equals that
    /// index; rebuilt from myWeapons on load.
    /// </summary>
    public MyWeapon[] roleWeapon;
    /// <summary>
    /// Role currently shown, 0 to 17; selects the skin mount in OnClickEquipWeapon and the target
    /// slot in SetEquipWeapon.
    /// </summary>
    public int roleNum;
    /// <summary>
    /// 界面列表Item
    /// </summary>
    public List<weaponItem> weaponItems;
    /// <summary>
    /// Gates Update entirely and the extra preview UI in OnClickEquipWeapon.
    /// </summary>
    public bool isZhaoYuMenu;
    /// <summary>
    /// Running spend across holds, persisted under its own PlayerPrefs key; once it reaches 100000,
    /// AddWeapon forces a top score and resets it to 0.
    /// </summary>
    private int lastReduceHunHuo;
    /// <summary>
    /// Weapon chosen by the last OnClickEquipWeapon click; SetEquipWeapon equips it and does
    /// nothing while it is null.
    /// </summary>
    private MyWeapon myWeapon;


    /// <summary>
    /// Mount points for roles 0 to 3, 12 and 15, which carry a single weapon.
    /// </summary>
    public bairen bairenWeaponPos;

    /// <summary>
    /// Mount points for roles 4 to 7, 13 and 16, which carry a left and a right weapon.
    /// </summary>
    public daokuang daokuangWeaponPos;

    /// <summary>
    /// Mount points for roles 8 to 11, 14 and 17, which carry a left and a right weapon.
    /// </summary>
    public xueji xuejiWeaponPos;


    /// <summary>
    /// True between OnMouseButonDown and OnMouseButonUp; picks the hold or release branch in
    /// Update.
    /// </summary>
    private bool isClickTimer;
    /// <summary>
    /// Seconds held in the current press; reset to 0 on every release frame and fed to the hand
    /// animator.
    /// </summary>
    private float clickTimer;
    public Animator handAnimator;

    /// <summary>
    /// Shown while the balance is being drained and hidden on release.
    /// </summary>
    public GameObject xiQuTeXiao;
    public GameObject xiQuEndTeXiao;

    public GameObject Hand;
    public GameObject Weapon;

    /// <summary>
    /// Seconds since the last catch; a new catch needs more than 0.7, which spaces catches within
    /// one hold.
    /// </summary>
    private float weaponflyTime;


    /// <summary>
    /// Set on a catch and cleared once the release frame has opened the selection page.
    /// </summary>
    private bool isXiQuSucceed;
    /// <summary>
    /// Amount spent in the current hold. It is capped near 99999, refunded on a release with no
    /// catch, and read by AddWeapon to set the quality odds.
    /// </summary>
    private int reduceHunHuoNum;

    /// <summary>
    /// False from the press until a successful release; while false, a release with no catch
    /// refunds the spend.
    /// </summary>
    private bool reduceHunHuoBool;
    /// <summary>
    /// 选中闪光
    /// </summary>
    public List<GameObject> selectWeapons;
    /// <summary>
    /// Tinted in OnClickEquipWeapon with the colour that the UI manager returns for the weapon's
    /// score.
    /// </summary>
    public Material weaponTrailMaterial;
    /// <summary>
    /// Effect objects moved onto the mounts: index 0 for the single-weapon roles, 1 and 2 for the
    /// left and right daokuang mounts, and 3 and 4 for the left and right xueji mounts, so at least
    /// five entries are needed.
    /// </summary>
    public GameObject[] weaponEffects;

    private void Awake()
    {
        // Set before InitWeapon, since the rest of the component and other scripts go through the
        // static instance.
        _instance = this;
        myWeapons = new List<MyWeapon>();
        // Loads or creates the inventory in Awake, so myWeapons and roleWeapon are filled before
        // any Start runs.
        InitWeapon();
    }

    private void Start()
    {
        // Each call logs how 1000 simulated draws at a given spend fall into the five quality
        // bands; this runs on every start and changes no state.
        OnTest1(500, 1000);
        OnTest1(1200, 1000);
        OnTest1(5000, 1000);
        OnTest1(10000, 1000);
        OnTest1(30001, 1000);
        OnTest1(40000, 1000);
        OnTest1(50001, 1000);
        OnTest1(59000, 1000);
        OnTest1(100000, 1000);

        // Read in Start rather than Awake, so the counter is 0 until then; GetInt returns 0 when
        // the key has never been written.
        lastReduceHunHuo = PlayerPrefs.GetInt("lastReduceHunHuo");
    }

    private void Update()
    {
        // Outside the summon menu no hold, catch or release logic runs, and held state stays as it
        // was.
        if (!_instance.isZhaoYuMenu)
        {
            return;
        }

        if (isClickTimer)
        {
            // With an empty balance the timers stop advancing, but the hold stays active until
            // release.
            if (GameSetting.hunhuonum > 0)
            {
                clickTimer += Time.deltaTime;
                weaponflyTime += Time.deltaTime;

                handAnimator.SetFloat("timer", clickTimer);
                Debug.Log(clickTimer);

                weaponuiManager.hunhuoAnima.SetActive(true);
                // The shake trigger is set on every held frame.
                weaponuiManager.hunhuoAnima.GetComponent<Animator>().SetTrigger("hunhuoShake");
                if (clickTimer > 0.8f)
                {
                    // The cap is checked before this frame's spend is added, so the count can pass
                    // 99999 by one frame's amount; the else branch then returns the excess.
                    if (reduceHunHuoNum < 99999)
                    {
                        xiQuTeXiao.SetActive(true);
                        // The timer is cast to int before multiplying, so nothing is taken while
                        // the hold is under one second. At 2.5 s each frame takes 2 × 4 = 8 from
                        // the balance and adds 8 to both counters.
                        GameSetting.hunhuonum -= (int)clickTimer * 4;
                        reduceHunHuoNum += (int)clickTimer * 4;
                        lastReduceHunHuo += (int)clickTimer * 4;
                        if (GameSetting.hunhuonum <= 0)
                        {
                            // Only what the balance held is counted as spent.
                            reduceHunHuoNum += GameSetting.hunhuonum;
                            // Example: a balance of 5 minus 8 gives -3, so the counters gain 8 - 3
                            // = 5 and the balance is clamped to 0.
                            lastReduceHunHuo += GameSetting.hunhuonum;
                            GameSetting.hunhuonum = 0;
                        }
                    }
                    else
                    {
                        if (reduceHunHuoNum - 99999 > 0)
                        {
                            // Example: a count of 100004 gives back 5, so exactly 99999 stays
                            // spent.
                            GameSetting.hunhuonum += (reduceHunHuoNum - 99999);
                        }
                        // A count of 100000 makes AddWeapon force a top score for the weapon taken
                        // from this hold.
                        reduceHunHuoNum = 100000;
                        // Ends the hold from inside Update, as if the button had been released.
                        OnMouseButonUp();
                    }

                }

                // A catch needs a hold over 0.8 s, more than 0.7 s since the previous catch, and
                // more than 200 spent in this hold. The same 200 is the minimum balance that
                // OnMouseButonDown needs.
                if (clickTimer > 0.8f && weaponflyTime > 0.7f && reduceHunHuoNum > 200) //获取武器
                {
                    // The int overload excludes the upper bound, so the draw is 1 to Count - 1.
                    int index = Random.Range(1, weaponsModel.Count);

                    // If the drawn model is already in hand, one re-draw is made above it, or from
                    // 1 to Count - 2 when it was the last. The re-drawn model is not checked
                    // again.
                    if (weaponsModel[index].GetComponent<weaponMove>().ishand)
                    {
                        if (index == weaponsModel.Count - 1)
                        {
                            index = Random.Range(1, weaponsModel.Count - 1);
                        }
                        else
                        {
                            index = Random.Range(index + 1, weaponsModel.Count);
                        }
                    }
                    weaponsModel[index].SetActive(true);
                    weaponsModel[index].GetComponent<weaponMove>().enabled = true;
                    // The in-hand flag is how the release branch finds the caught models.
                    weaponsModel[index].GetComponent<weaponMove>().ishand = true;
                    handAnimator.SetTrigger("isxiquok");
                    // The end particle and a catch sound start 0.2 s after the catch.
                    StartCoroutine(DelayedPlayParticle(xiQuEndTeXiao.GetComponent<ParticleSystem>(), 0.2f));

                    // Restarts the spacing, so the next catch in this hold is at least 0.7 s
                    // later.
                    weaponflyTime = 0;

                    // Returning keeps isClickTimer set, so the same hold goes on draining and can
                    // catch more weapons.
                    isXiQuSucceed = true;
                    return;
                }
            }

        }
        else
        {
            // Runs on every frame without a hold, not just on the first one after release.
            clickTimer = 0f;
            handAnimator.SetFloat("timer", clickTimer);

            xiQuTeXiao.SetActive(false);
            weaponuiManager.hunhuoAnima.SetActive(false);
            if (isXiQuSucceed)
            {
                // Collects every model flagged in hand; this branch does not clear the flags.
                List<GameObject> weaponTemp = new List<GameObject>();
                for (int i = 0; i < weaponsModel.Count; i++)
                {
                    if (!weaponsModel[i].GetComponent<weaponMove>().ishand)
                        continue;
                    weaponTemp.Add(weaponsModel[i]);
                }
                if (weaponTemp.Count > 3)
                {
                    // Picks three from the caught models. Each draw starts at the previous pick t
                    // and is moved off t, so a pick never equals the one before it, and the first
                    // pick skips index 0. Example with five models: a first draw of 0 is redrawn
                    // from 1 to 4.
                    int t = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        int a = Random.Range(t, weaponTemp.Count);
                        if (a == t)
                        {
                            if (t == weaponTemp.Count - 1)
                            {
                                // When the previous pick was the last model, the next one is drawn
                                // from all lower indices instead.
                                a = Random.Range(0, weaponTemp.Count - 1);
                            }
                            else
                            {
                                a = Random.Range(t + 1, weaponTemp.Count);
                            }
                        }
                        t = a;
                        // Each call adds one offer to the selection page by weapon id and type.
                        weaponuiManager.UpdateSelectWeaponPage(weaponTemp[a].GetComponent<weaponMove>().weaponId, weaponTemp[a].GetComponent<weaponMove>().weaponType);
                    }

                }
                else
                {
                    // With three or fewer caught models, every one is offered.
                    for (int i = 0; i < weaponTemp.Count; i++)
                    {
                        weaponuiManager.UpdateSelectWeaponPage(weaponTemp[i].GetComponent<weaponMove>().weaponId, weaponTemp[i].GetComponent<weaponMove>().weaponType);
                    }
                }
                weaponuiManager.OpenSelectWeaponPage();

                isXiQuSucceed = false;
                // Stops the refund branch from running on later release frames, since this hold's
                // spend bought the catch.
                reduceHunHuoBool = true;
                loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
                // Copies the reduced balance into the user record before saving it, so the spend
                // survives a restart.
                loadscence.mSaveUser(true);
            }
            else
            {
                // A release with no catch returns the whole amount spent in this hold, takes it off
                // the summon counter and zeroes it. The refund runs once, because the count is zero
                // on later frames.
                if (!reduceHunHuoBool)
                {
                    // The summon counter is also reduced by the refunded amount, so an uncaught
                    // hold does not count toward the forced top score.
                    GameSetting.hunhuonum += reduceHunHuoNum;
                    lastReduceHunHuo -= reduceHunHuoNum;
                    reduceHunHuoNum = 0;
                }
            }
        }
    }
    /// <summary>
    /// 协程等待主动播放技能
    /// </summary>
    /// <param name="particle"></param>
    /// <returns></returns>
    public IEnumerator DelayedPlayParticle(ParticleSystem particle, float second)
    {
        // The coroutine waits the given seconds, plays the particle, then plays one of the first
        // three clips in the catch-sound array, since the int Range excludes 3.
        yield return new WaitForSeconds(second);
        particle.Play();
        Uimanager._instance.au_XiDaoBinQi[Random.Range(0, 3)].Play();
    }


    /// <summary>
    /// 初始化武器
    /// </summary>
    public void InitWeapon()
    {
        // An empty or missing "myWeapos6" entry means no saved inventory, so eighteen starter
        // weapons are built, one per role slot, and saved.
        if (ObscuredPrefs.GetString("myWeapos6", "") == "")
        {
            roleWeapon = new MyWeapon[18];
            for (int i = 0; i < 18; i++)
            {
                // Score 5 always yields three stats with the combo, hundred and thousand values at
                // 0. Attack, crit and crit damage are then fixed so that all starters match.
                MyWeapon myWeapon1 = CreatWeapon(5);
                myWeapon1.WeaponAtk = 50;
                myWeapon1.WeaponCrit = 0.05f;
                myWeapon1.WeaponCritAtk = 1.1f;
                // The role groups follow OnClickEquipWeapon: roles 0 to 3 get type 0, 4 to 7 type
                // 1, and 8 to 11 type 2, with icons kept inside that type's band (0–2, 3–5, 6–8).
                if (i >= 0 && i <= 3)
                {
                    myWeapon1.WeaponType = 0;
                    switch (i)
                    {
                        case 0:
                            myWeapon1.icon = 1;
                            break;
                        case 1:
                            myWeapon1.icon = 1;
                            myWeapon1.weaponShowType = 1;
                            break;
                        case 2:
                            myWeapon1.icon = 0;
                            break;
                        case 3:
                            myWeapon1.icon = 2;
                            break;
                        default:
                            myWeapon1.icon = 0;
                            break;
                    }
                }
                if (i >= 4 && i <= 7)
                {
                    myWeapon1.WeaponType = 1;
                    switch (i)
                    {
                        case 4:
                            myWeapon1.icon = 3;
                            break;
                        case 5:
                            myWeapon1.icon = 3;
                            myWeapon1.weaponShowType = 1;
                            break;
                        case 6:
                            myWeapon1.icon = 4;
                            break;
                        case 7:
                            myWeapon1.icon = 5;
                            break;
                        default:
                            myWeapon1.icon = 3;
                            break;
                    }
                }
                if (i >= 8 && i <= 11)
                {
                    myWeapon1.WeaponType = 2;
                    switch (i)
                    {
                        case 8:
                            myWeapon1.icon = 8;
                            break;
                        case 9:
                            myWeapon1.icon = 6;
                            break;
                        case 10:
                            myWeapon1.icon = 7;
                            break;
                        case 11:
                            myWeapon1.icon = 8;
                            myWeapon1.weaponShowType = 1;
                            break;
                        default:
                            myWeapon1.icon = 6;
                            break;
                    }
                }
                // Roles 12 to 17 get the same settings as UpdateVersionAddRoleWeapon gives them.
                if (i == 12)
                {
                    myWeapon1.WeaponType = 0;
                    myWeapon1.icon = 1;
                    myWeapon1.weaponShowType = 2;
                }
                if (i == 13)
                {
                    myWeapon1.WeaponType = 1;
                    myWeapon1.icon = 4;
                    myWeapon1.weaponShowType = 2;
                }
                if (i == 14)
                {
                    myWeapon1.WeaponType = 2;
                    myWeapon1.icon = 7;
                    myWeapon1.weaponShowType = 3;
                }
                if (i == 15)
                {
                    myWeapon1.WeaponType = 0;
                    myWeapon1.icon = 0;
                    myWeapon1.weaponShowType = 2;
                }
                if (i == 16)
                {
                    myWeapon1.WeaponType = 1;
                    myWeapon1.icon = 4;
                    myWeapon1.weaponShowType = 3;
                }
                if (i == 17)
                {
                    myWeapon1.WeaponType = 2;
                    myWeapon1.icon = 6;
                    myWeapon1.weaponShowType = 2;
                }
                myWeapon1.isPutOn = true;
                myWeapon1.PutOnID = i;
                // Every starter is equipped on the slot of its own index and flagged locked.
                myWeapon1.islock = true;
                roleWeapon[i] = myWeapon1;
                Debug.Log(myWeapon1.WeaponType + "   myWeapon.WeaponType");
                myWeapons.Add(myWeapon1);
            }
            // Written once after all eighteen starters are added.
            mSaveWeapons();
        }
        else
        {
            // LitJson rebuilds the list from the saved text; each weapon flagged put on goes back
            // into the slot named by its PutOnID.
            myWeapons = JsonMapper.ToObject<List<MyWeapon>>(ObscuredPrefs.GetString("myWeapos6"));

            roleWeapon = new MyWeapon[18];
            for (int j = 0; j < myWeapons.Count; j++)
            {
                if (myWeapons[j].isPutOn)
                {
                    roleWeapon[myWeapons[j].PutOnID] = myWeapons[j];
                }
            }

            // Runs only on the load path; fresh inventories already hold all eighteen slots.
            UpdateVersionAddRole();
        }

    }
    /// <summary>
    /// 更新版本后添加角色
    /// </summary>
    public void UpdateVersionAddRole()
    {
        // Only slot 17 is checked. When it is empty, weapons for roles 12 to 17 are all created
        // and appended, each saved as it is added.
        if (roleWeapon[17] == null)
        {
            UpdateVersionAddRoleWeapon(12);
            UpdateVersionAddRoleWeapon(13);
            UpdateVersionAddRoleWeapon(14);
            UpdateVersionAddRoleWeapon(15);
            UpdateVersionAddRoleWeapon(16);
            UpdateVersionAddRoleWeapon(17);
        }

    }

    /// <summary>
    /// 更新版本后添加角色
    /// </summary>
    public void UpdateVersionAddRoleWeapon(int role)
    {
        // Builds a score-5 starter for one role slot, equips it there, appends it to the inventory
        // and saves. A role outside 12 to 17 keeps the type and icon that CreatWeapon drew at
        // random.
        MyWeapon myWeapon1 = CreatWeapon(5);
        myWeapon1.WeaponAtk = 50;
        myWeapon1.WeaponCrit = 0.05f;
        myWeapon1.WeaponCritAtk = 1.1f;

        if (role == 12)
        {
            myWeapon1.WeaponType = 0;
            myWeapon1.icon = 1;
            myWeapon1.weaponShowType = 2;
        }
        if (role == 13)
        {
            myWeapon1.WeaponType = 1;
            myWeapon1.icon = 4;
            myWeapon1.weaponShowType = 2;
        }
        if (role == 14)
        {
            myWeapon1.WeaponType = 2;
            myWeapon1.icon = 7;
            myWeapon1.weaponShowType = 3;
        }
        if (role == 15)
        {
            myWeapon1.WeaponType = 0;
            myWeapon1.icon = 0;
            myWeapon1.weaponShowType = 2;
        }
        if (role == 16)
        {
            myWeapon1.WeaponType = 1;
            myWeapon1.icon = 4;
            myWeapon1.weaponShowType = 3;
        }
        if (role == 17)
        {
            myWeapon1.WeaponType = 2;
            myWeapon1.icon = 6;
            myWeapon1.weaponShowType = 2;
        }
        myWeapon1.isPutOn = true;
        myWeapon1.PutOnID = role;
        myWeapon1.islock = true;
        roleWeapon[role] = myWeapon1;
        myWeapons.Add(myWeapon1);
        mSaveWeapons();
    }

    /// <summary>
    /// 添加武器
    /// </summary>
    public void AddWeapon(int weaponType, int id)
    {
        // The incoming weaponType is an icon index. Icons 0–2 give category 0, 3–5 give 1 and 6–8
        // give 2, and any other value stays 0. The score starts at 1, so a negative spend count,
        // which matches no band below, keeps 1.
        int score = 1;
        int type = 0;
        if (weaponType >= 0 && weaponType <= 2)
        {
            type = 0;
        }
        if (weaponType >= 3 && weaponType <= 5)
        {
            type = 1;
        }
        if (weaponType >= 6 && weaponType <= 8)
        {
            type = 2;
        }
        float randomT = 0;
        int green = 80;
        int blue = 50;
        int magenta = 20;
        int yellow = 10;

        // Each spend band sets the five thresholds passed to JudgeWeaponScore: the first is always
        // 100 and the rest come from 80, 50, 20 and 10, scaled or shifted by randomT.
        if (reduceHunHuoNum >= 0 && reduceHunHuoNum <= 10000)
        {
            if (reduceHunHuoNum < 2000)
            {
                // Spends under 2000 are raised to 2000 in the field itself, so the worst odds come
                // from 2000.
                reduceHunHuoNum = 2000;
            }
            // Example: 2000 gives randomT 0.3 and thresholds 100, 24, 15, 6 and 3, so a roll under
            // 3 gives red and a roll from 24 up gives green. At 10000, randomT 1.1 gives 100, 88,
            // 55, 22 and 11.
            randomT = reduceHunHuoNum / 10000f + 0.1f;

            score = JudgeWeaponScore(100, green * randomT, blue * randomT, magenta * randomT, yellow * randomT);
        }
        else if (reduceHunHuoNum > 10000 && reduceHunHuoNum <= 30000)
        {
            // Here the value is added, not multiplied. At 30000, randomT is 7, giving 100, 87, 57,
            // 27 and 17.
            randomT = (reduceHunHuoNum) / 30000f * 7;
            score = JudgeWeaponScore(100, green + randomT, blue + randomT, magenta + randomT, yellow + randomT);
        }
        else if (reduceHunHuoNum > 30000 && reduceHunHuoNum <= 50000)
        {
            // At 50000, randomT is 14, giving thresholds 100, 94, 64, 34 and 24.
            randomT = (reduceHunHuoNum) / 50000f * 7 * 2;
            score = JudgeWeaponScore(100, green + randomT, blue + randomT, magenta + randomT, yellow + randomT);
        }
        else if (reduceHunHuoNum > 50000)
        {
            // At 100000, randomT is 21, giving 100, 101, 71, 41 and 31, so a blue-or-better result
            // is certain.
            randomT = (reduceHunHuoNum) / 100000f * 7 * 3;
            score = JudgeWeaponScore(100, green + randomT, blue + randomT, magenta + randomT, yellow + randomT);
        }
        // Reaching the hold cap forces a top score. Otherwise the cross-hold counter does so once
        // it reaches 100000 and then starts again from 0.
        if (reduceHunHuoNum >= 100000)
        {
            score = 100;
        }
        else if (lastReduceHunHuo >= 100000)
        {
            score = 100;
            lastReduceHunHuo = 0;
        }
        // Saved after every added weapon, whether the counter was reset or not.
        PlayerPrefs.SetInt("lastReduceHunHuo", lastReduceHunHuo);
        // Any score of 99 or more is re-rolled uniformly from 96 to 100, because the integer Range
        // excludes 101, so a forced 100 stays in the red band.
        if (score >= 99)
        {
            // Only a score of 99 or 100 reaches this line.
            score = UnityEngine.Random.Range(96, 101);
        }
        // CreatWeapon's random type and icon are overwritten here with the category and icon
        // passed in.
        MyWeapon myWeapon = CreatWeapon(score);
        myWeapon.WeaponType = type;
        myWeapon.icon = weaponType;
        myWeapon.WeaponId = id;
        myWeapon.isNew = true;
        // The display variant comes from the selected option's second child. The character eight
        // places from the end of its name is parsed as a digit and lowered by one, so a '2' gives
        // variant 1. When several options are selected, the last one wins, and int.Parse throws if
        // that character is not a digit.
        for (int i = 0; i < _instance.selectWeapons.Count; i++)
        {
            if (_instance.selectWeapons[i].GetComponent<weaponSelectUi>().isSelect)
            {
                string name = _instance.selectWeapons[i].transform.GetChild(1).name;
                Debug.Log(name.Substring(name.Length - 8, 1));
                myWeapon.weaponShowType = int.Parse(name.Substring(name.Length - 8, 1)) - 1;
            }
        }



        // The new weapon is shown in the list and written to storage straight away.
        myWeapons.Add(myWeapon);
        weaponuiManager.LeftToRightDemoScript.UpdateData();
        mSaveWeapons();
    }

    /// <summary>
    /// 判断武器品质
    /// </summary>
    /// <param name="green"></param>
    /// <param name="blue"></param>
    /// <param name="magenta"></param>
    /// <param name="yellow"></param>
    /// <param name="red"></param>
    /// <returns></returns>
    public int JudgeWeaponScore(float green, float blue, float magenta, float yellow, float red)
    {
        // A single roll from 0 to 100 is compared with every threshold in turn, and each later
        // match overwrites the score. The result is the highest band whose threshold is above the
        // roll, so thresholds must fall from green to red for the bands to nest. Scores fall in
        // 5–30, 31–60, 61–80, 81–95 and 96–100, and a roll of 100 that matches nothing keeps 5.
        float randomT = UnityEngine.Random.Range(0f, 100);
        int score = 5;
        if (randomT < green)
        {
            score = UnityEngine.Random.Range(5, 31);
        }
        if (randomT < blue)
        {
            score = UnityEngine.Random.Range(31, 61);
        }
        if (randomT < magenta)
        {
            score = UnityEngine.Random.Range(61, 81);
        }
        if (randomT < yellow)
        {
            score = UnityEngine.Random.Range(81, 96);
        }
        if (randomT < red)
        {
            score = UnityEngine.Random.Range(96, 101);
        }
        return score;
    }
    /// <summary>
    /// 显示武器属性
    /// </summary>
    public void DebugWeapon()
    {
        // Logs the weapon stats currently applied to the game settings; it reads no weapon of this
        // component.
        Debug.Log("************************************");
        Debug.Log("伤害:" + GameSetting.weaponAtk);
        Debug.Log("暴击率:" + GameSetting.weaponCrit);
        Debug.Log("暴击伤害:" + GameSetting.weaponCritAtk);
        Debug.Log("连击伤害:" + GameSetting.weaponComboAtk);
        Debug.Log("百击伤害:" + GameSetting.weapon100Atk);
        Debug.Log("千击伤害:" + GameSetting.weapon1000Atk);
        Debug.Log("************************************");
    }
    /// <summary>
    /// 新建武器
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    public MyWeapon CreatWeapon(int score)
    {
        // Each of the six stats runs from a minimum (n) to a maximum (Nn). Only the attack range
        // depends on the quality band, while the others are fixed.
        int n1 = 50;//伤害小值
        int n2 = 0;//暴击小值
        float n3 = 1.1f;//暴击伤害小值
        float n4 = 1.1f;//连击小值
        float n5 = 10;//百击小值
        float n6 = 100;//千击小值

        int Nn1 = 300;//伤害大值
        float Nn2 = 0.3f;//暴击大值
        float Nn3 = 2f;//暴击伤害大值
        float Nn4 = 1.5f;//连击大值
        float Nn5 = 20;//百击大值
        float Nn6 = 200;//千击大值
        int atk = 0;//伤害最终值
        float crit = 0;//暴击最终值
        float critAtk = 0;//暴击伤害最终值
        float comboAtk = 0;//连击最终值
        float hundredAtk = 0;//百击最终值
        float thousandAtk = 0;//千击最终值

        int currentPropertyNum = 3;//当前属性数量
        // The number of stats rises with score, and each check uses its own roll, with later
        // checks only raising it. Scores 20–30 get a fourth stat with a chance of 41 in 101, and
        // 31 or more always get it. 41–50 get a fifth with a chance of 21 in 101, and 51 or more
        // always get it. 61–70 get a sixth with a chance of 11 in 101, and 71 or more always get
        // it.
        if (((UnityEngine.Random.Range(0, 101) <= 40) && score >= 20) || score > 30)
        {
            currentPropertyNum = 4;
        }
        if (((UnityEngine.Random.Range(0, 101) <= 20) && score > 40) || score > 50)
        {
            currentPropertyNum = 5;
        }
        if (((UnityEngine.Random.Range(0, 101) <= 10) && score > 60) || score > 70)
        {
            currentPropertyNum = 6;
        }
        Debug.Log("currentPropertyNum= " + currentPropertyNum);
        // Attack ranges by band are green 50–200, blue 70–220, purple 90–240, yellow 110–260 and
        // red 130–300. A score outside 1–100 keeps 50–300.
        if (score >= 1 && score <= 30)//绿色
        {
            Nn1 = 200;
        }
        else if (score >= 31 && score <= 60)//蓝色
        {
            n1 = 50 + 20;
            Nn1 = 220;
        }
        else if (score >= 61 && score <= 80)//紫色
        {
            n1 = 50 + 40;
            Nn1 = 240;
        }
        else if (score >= 81 && score <= 95)//黄色
        {
            n1 = 50 + 60;
            Nn1 = 260;
        }
        else if (score >= 96 && score <= 100)//红色
        {
            n1 = 50 + 80;
            Nn1 = 300;
        }
        //对应属性
        if (currentPropertyNum == 3)
        {
            // Each stat is min + (max - min) × u / 100, with u drawn from score to 100.1, so a
            // higher score raises the floor. Attack casts u to int and uses integer division: at
            // score 96 in the red band, u = 98.6 gives 130 + 170 × 98 / 100 = 296. Float stats can
            // end slightly above their max, for example crit up to 0.3003.
            atk = n1 + (Nn1 - n1) * ((int)UnityEngine.Random.Range(score, 100.1f)) / 100;
            crit = n2 + (Nn2 - n2) * UnityEngine.Random.Range(score, 100.1f) / 100;
            critAtk = n3 + (Nn3 - n3) * UnityEngine.Random.Range(score, 100.1f) / 100;
            comboAtk = 0;
            hundredAtk = 0;
            thousandAtk = 0;
        }
        else if (currentPropertyNum == 4)
        {
            atk = n1 + (Nn1 - n1) * ((int)UnityEngine.Random.Range(score, 100.1f)) / 100;
            crit = n2 + (Nn2 - n2) * UnityEngine.Random.Range(score, 100.1f) / 100;
            critAtk = n3 + (Nn3 - n3) * UnityEngine.Random.Range(score, 100.1f) / 100;
            comboAtk = n4 + (Nn4 - n4) * UnityEngine.Random.Range(score, 100.1f) / 100;

            hundredAtk = 0;
            thousandAtk = 0;
        }
        else if (currentPropertyNum == 5)
        {
            atk = n1 + (Nn1 - n1) * ((int)UnityEngine.Random.Range(score, 100.1f)) / 100;
            crit = n2 + (Nn2 - n2) * UnityEngine.Random.Range(score, 100.1f) / 100;
            critAtk = n3 + (Nn3 - n3) * UnityEngine.Random.Range(score, 100.1f) / 100;
            comboAtk = n4 + (Nn4 - n4) * UnityEngine.Random.Range(score, 100.1f) / 100;
            hundredAtk = n5 + (Nn5 - n5) * UnityEngine.Random.Range(score, 100.1f) / 100;

            thousandAtk = 0;
        }
        else if (currentPropertyNum == 6)
        {
            atk = n1 + (Nn1 - n1) * ((int)UnityEngine.Random.Range(score, 100.1f)) / 100;
            crit = n2 + (Nn2 - n2) * UnityEngine.Random.Range(score, 100.1f) / 100;
            critAtk = n3 + (Nn3 - n3) * UnityEngine.Random.Range(score, 100.1f) / 100;
            comboAtk = n4 + (Nn4 - n4) * UnityEngine.Random.Range(score, 100.1f) / 100;
            hundredAtk = n5 + (Nn5 - n5) * UnityEngine.Random.Range(score, 100.1f) / 100;
            thousandAtk = n6 + (Nn6 - n6) * UnityEngine.Random.Range(score, 100.1f) / 100;
        }

        // First a category 0–2 is drawn, then an icon inside that category's band of three. The
        // category becomes the weapon type. AddWeapon and the starter code set their own type and
        // icon afterwards.
        int type = Random.Range(0, 3);
        // The score is the last constructor argument and is what the UI later turns into a colour.
        MyWeapon myWeapon = new MyWeapon("冷月", 0, type, atk, crit, critAtk, comboAtk, hundredAtk, thousandAtk, score);

        if (type == 0)
        {
            myWeapon.icon = Random.Range(0, 3);
        }
        else if (type == 1)
        {
            myWeapon.icon = Random.Range(3, 6);
        }
        else if (type == 2)
        {
            myWeapon.icon = Random.Range(6, 9);
        }
        return myWeapon;
    }
    /// <summary>
    /// 清除全部已选中
    /// </summary>
    public void ClearYiXuanZhong()
    {
        // Hides the selected marker on every list item; called before a new item is marked.
        for (int i = 0; i < weaponItems.Count; i++)
        {
            weaponItems[i].yiXuanZhong.SetActive(false);
        }
    }
    /// <summary>
    /// 单击选中添加
    /// </summary>
    public void OnClickEquipWeapon()
    {
        // selectWeapon must already point at a list item. Its weapon is stored in myWeapon for a
        // later SetEquipWeapon.
        ClearYiXuanZhong();
        selectWeapon.GetComponent<weaponItem>().yiXuanZhong.SetActive(true);
        myWeapon = selectWeapon.GetComponent<weaponItem>().MyWeapon;
        var main = weaponuiManager.yiXuanZhongScoreParticle.main;
        main.startColor = selectWeapon.GetComponent<weaponItem>().mIcon.color;
        weaponuiManager.yiXuanZhongScoreParticle.gameObject.SetActive(true);

        // The selected marker takes the icon colour at 40% alpha.
        selectWeapon.GetComponent<weaponItem>().yiXuanZhong.GetComponent<Image>().color = new Color(main.startColor.color.r, main.startColor.color.g, main.startColor.color.b, 0.4f);
        // Passing true previews the weapon on the model without changing the game settings.
        OnClickEquipWeapon(myWeapon, true);
        if (isZhaoYuMenu)
        {
            // Only inside the summon menu are the property panel, the equipped icon and the 3D
            // model page refreshed too.
            weaponuiManager.SetWeaponProperty(myWeapon);
            weaponuiManager.yiZhuangBeiImage.sprite = selectWeapon.GetComponent<weaponItem>().mIcon.sprite;
            weaponuiManager.yiZhuangBeiImage.color = selectWeapon.GetComponent<weaponItem>().mIcon.color;
            var main1 = weaponuiManager.yiZhuangBeiScoreParticle.main;
            main1.startColor = selectWeapon.GetComponent<weaponItem>().mIcon.color;
            weaponuiManager.yiZhuangBeiScoreParticle.gameObject.SetActive(true);
            weaponuiManager.showWeaponModelPage.SetActive(true);
            weaponuiManager.showWeaponModelPage.transform.GetChild(0).GetComponent<weaponSelectUi>().InitModel(myWeapon.WeaponId, myWeapon.icon, false);
        }

    }

    /// <summary>
    /// Applies a weapon to the shown role. It refreshes the colour and comparison UI, and it writes
    /// the game settings only when isSelect is false. Then it moves the role group's mount and
    /// effects onto the current skin and shows the right model variant.
    /// </summary>
    public void OnClickEquipWeapon(MyWeapon myWeapon, bool isSelect)
    {
        weaponuiManager.SetImageColor(myWeapon.WeaponScore);
        Debug.Log("MyWeapon= " + myWeapon.WeaponAtk);

        weaponuiManager.SetInsteadWeaponProperty(myWeapon);

        if (!isSelect)
        {
            GameSetting.SetWeapon(myWeapon);
        }


        // Each role number picks a skin. The group's mount is parented under it, and the effect is
        // parented under the mount's first child. Role numbers outside 0 to 17 move nothing.
        if (this.roleNum == 0)
        {


            bairenWeaponPos.bairenWeapon.transform.SetParent(bairenWeaponPos.bairen_bairenSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));

        }
        else if (this.roleNum == 1)
        {
            bairenWeaponPos.bairenWeapon.transform.SetParent(bairenWeaponPos.bairen_wumianSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));

        }
        else if (this.roleNum == 2)
        {
            bairenWeaponPos.bairenWeapon.transform.SetParent(bairenWeaponPos.bairen_baijiSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));

        }
        else if (this.roleNum == 3)
        {
            bairenWeaponPos.bairenWeapon.transform.SetParent(bairenWeaponPos.bairen_zilongSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));

        }
        else if(this.roleNum == 4)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_daokuangSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_daokuangSkin_Right.transform);

            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));

        }
        else if (this.roleNum == 5)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_tufuSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_tufuSkin_Right.transform);

            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));

        }
        else if (this.roleNum == 6)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_sishengSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_sishengSkin_Right.transform);

            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));

        }
        else if (this.roleNum == 7)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_xuzhuSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_xuzhuSkin_Right.transform);

            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));

        }
        else if (this.roleNum == 8)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_xuejiSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_xuejiSkin_Right.transform);

            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));

        }
        else if (this.roleNum == 9)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_bailinSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_bailinSkin_Right.transform);

            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));

        }
        else if (this.roleNum == 10)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_heiguafuSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_heiguafuSkin_Right.transform);

            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));

        }
        else if (this.roleNum == 11)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_sunshangxiangSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_sunshangxiangSkin_Right.transform);

            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));

        }else if (this.roleNum == 12)
        {
            bairenWeaponPos.bairenWeapon.transform.SetParent(bairenWeaponPos.bairen_guiRenSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));

        }else if (this.roleNum == 13)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_guiwuSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_guiwuSkin_Right.transform);

            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));

        }else if (this.roleNum == 14)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_guijiSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_guijiSkin_Right.transform);

            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));

        }else if (this.roleNum == 15)
        {
            bairenWeaponPos.bairenWeapon.transform.SetParent(bairenWeaponPos.bairen_shenChaSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));

        }else if (this.roleNum == 16)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_yuleiSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_yuleiSkin_Right.transform);

            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));

        }else if (this.roleNum == 17)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_chuxiSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_chuxiSkin_Right.transform);

            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));

        }



        // After reparenting, the effect transforms are reset to local identity. SetParent keeps
        // world position, so without the reset an effect would stay where it was instead of
        // sitting on the mount.
        if ((roleNum >= 0 && roleNum <= 3) || (roleNum == 12 || roleNum == 15))
        {


            InitWeaponMode(bairenWeaponPos.bairenWeapon, myWeapon);

            // SetImageColor is called for the colour it returns, which tints the shared trail
            // material.
            _instance.weaponTrailMaterial.SetColor("_TintColor", _instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore));




            weaponEffects[0].transform.localPosition = Vector3.zero;
            weaponEffects[0].transform.localEulerAngles = Vector3.zero;
            weaponEffects[0].transform.localScale = Vector3.one;


            weaponEffects[0].SetActive(true);

        }
        if ((roleNum >= 4 && roleNum <= 7) || (roleNum == 13 || roleNum == 16))
        {

            InitWeaponMode(daokuangWeaponPos.daokuangWeaponLeft, myWeapon);
            InitWeaponMode(daokuangWeaponPos.daokuangWeaponRight, myWeapon);

            _instance.weaponTrailMaterial.SetColor("_TintColor", _instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore));

            weaponEffects[1].transform.localPosition = Vector3.zero;
            weaponEffects[2].transform.localPosition = Vector3.zero;


            weaponEffects[1].transform.localEulerAngles = Vector3.zero;
            weaponEffects[1].transform.localScale = Vector3.one;

            weaponEffects[2].transform.localEulerAngles = Vector3.zero;
            weaponEffects[2].transform.localScale = Vector3.one;

            weaponEffects[1].SetActive(true);
            weaponEffects[2].SetActive(true);

        }
        if ((roleNum >= 8 && roleNum <= 11) || (roleNum == 14 || roleNum == 17))
        {

            InitWeaponMode(xuejiWeaponPos.xuejiWeaponLeft, myWeapon);
            InitWeaponMode(xuejiWeaponPos.xuejiWeaponRight, myWeapon);

            _instance.weaponTrailMaterial.SetColor("_TintColor", _instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore));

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
    /// 初始化武器模型
    /// </summary>
    /// <param name="weapon"></param>
    /// <param name="myWeapon"></param>
    public void InitWeaponMode(GameObject weapon, MyWeapon myWeapon)
    {
        // The mount is reset to local identity under its new parent and shown.
        weapon.transform.localPosition = new Vector3(0, 0, 0);
        weapon.transform.localEulerAngles = new Vector3(0, 0, 0);
        weapon.transform.localScale = new Vector3(1, 1, 1);
        weapon.SetActive(true);

        // Icons 1, 3 and 6 pick model 0, icons 0, 4 and 7 pick model 1, and icons 2, 5 and 8 pick
        // model 2; any other icon stays at 0.
        int index = 0;
        if (myWeapon.icon == 1 || myWeapon.icon == 3 || myWeapon.icon == 6)
        {
            index = 0;
        }
        if (myWeapon.icon == 0 || myWeapon.icon == 4 || myWeapon.icon == 7)
        {
            index = 1;
        }
        if (myWeapon.icon == 2 || myWeapon.icon == 5 || myWeapon.icon == 8)
        {
            index = 2;
        }

        // Under the mount's first child, only the chosen model stays active. Inside it, every
        // variant is hidden and then the one at weaponShowType is shown, so that value indexes the
        // model's children.
        for (int i = 0; i < weapon.transform.GetChild(0).childCount; i++)
        {
            if (i == index)
            {
                weapon.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                for (int j = 0; j < weapon.transform.GetChild(0).GetChild(i).childCount; j++)
                {
                    weapon.transform.GetChild(0).GetChild(i).GetChild(j).gameObject.SetActive(false);
                }


                weapon.transform.GetChild(0).GetChild(i).GetChild(myWeapon.weaponShowType).gameObject.SetActive(true);

            }
            else
            {
                weapon.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// 选中装备
    /// </summary>
    public void SetEquipWeapon()
    {
        // Both the chosen weapon and the clicked item are needed; with either missing, nothing
        // changes.
        if (myWeapon == null || selectWeapon == null)
        {
            return;
        }
        GameSetting.SetWeapon(myWeapon);
        weaponuiManager.SetWeaponProperty(myWeapon);

        // The weapon goes onto the role being shown. Whatever that role held before is marked
        // unequipped, so each role keeps one weapon marked put on. A weapon that another role wears
        // leaves that role the one the shown role held, so no role is left empty after a reload.
        if (myWeapon.isPutOn && myWeapon.PutOnID != _instance.roleNum && roleWeapon[_instance.roleNum] != null)
        {
            // The shown role's previous weapon takes over the other role's slot, and the shown
            // slot is emptied so the lines below do not unequip it.
            roleWeapon[_instance.roleNum].PutOnID = myWeapon.PutOnID;
            roleWeapon[myWeapon.PutOnID] = roleWeapon[_instance.roleNum];
            roleWeapon[_instance.roleNum] = null;
        }
        myWeapon.PutOnID = _instance.roleNum;
        if (roleWeapon[myWeapon.PutOnID] != null)
        {
            roleWeapon[myWeapon.PutOnID].isPutOn = false;
        }
        myWeapon.isPutOn = true;
        roleWeapon[myWeapon.PutOnID] = myWeapon;

        // Clears both markers on every item, then marks only the equipped one.
        for (int i = 0; i < weaponItems.Count; i++)
        {
            weaponItems[i].yizhuangbei.SetActive(false);
            weaponItems[i].yiXuanZhong.SetActive(false);
        }
        selectWeapon.GetComponent<weaponItem>().yizhuangbei.SetActive(true);
        // Saving myWeapons also stores the changed PutOnID and isPutOn flags, from which the slots
        // are rebuilt on load.
        mSaveWeapons();
        weaponuiManager.yiZhuangBeiImage.sprite = selectWeapon.GetComponent<weaponItem>().mIcon.sprite;
        weaponuiManager.yiZhuangBeiImage.color = selectWeapon.GetComponent<weaponItem>().mIcon.color;
        var main = weaponuiManager.yiZhuangBeiScoreParticle.main;
        main.startColor = selectWeapon.GetComponent<weaponItem>().mIcon.color;
        Uimanager._instance.au_anzhuangfuwen.Play();
    }
    /// <summary>
    /// 清除所有武器
    /// </summary>
    public void ClearWeapons()
    {
        // Empties the saved inventory, so the next InitWeapon builds the starter set again; the
        // lists in memory are left as they are.
        ObscuredPrefs.SetString("myWeapos6", "");

    }

    /// <summary>
    /// Opens the confirmation page for breaking down the selected weapon.
    /// </summary>
    public void OnOpenDestoryWeaponTip()
    {
        weaponuiManager.OpenDestoryWeaponPage();
    }

    /// <summary>
    /// Closes the confirmation page and plays the breakdown sound; the confirm path calls it as
    /// well.
    /// </summary>
    public void OnClosedDestoryWeaponTip()
    {
        weaponuiManager.ClosedDestoryWeaponPage();
        Uimanager._instance.au_ChaiJieBinQi.Play();
    }

    /// <summary>
    /// Removes the selected item and its weapon from both lists, refreshes the scroll list and
    /// saves. The removal relies on selectWeapon still pointing at the confirmed item.
    /// </summary>
    public void OnDestorWeaponOk()
    {
        OnClosedDestoryWeaponTip();
        weaponuiManager.ClosedWeaponPropertyMenu();
        myfuwen._instance.zhafutexiao.Play();
        weaponItems.Remove(selectWeapon.GetComponent<weaponItem>());
        myWeapons.Remove(selectWeapon.GetComponent<weaponItem>().MyWeapon);
        weaponuiManager.LeftToRightDemoScript.UpdateData();
        mSaveWeapons();
    }

    /// <summary>
    /// Copies the icon of each item marked equipped to the equipped image; if several are marked,
    /// the last one wins.
    /// </summary>
    public void updateYiXuanZhong()
    {
        for (int i = 0; i < weaponItems.Count; i++)
        {
            if (weaponItems[i].yizhuangbei.activeSelf)
            {
                weaponuiManager.yiZhuangBeiImage.sprite = weaponItems[i].mIcon.sprite;
                weaponuiManager.yiZhuangBeiImage.color = weaponItems[i].mIcon.color;
                var main1 = weaponuiManager.yiZhuangBeiScoreParticle.main;
                main1.startColor = weaponItems[i].mIcon.color;
                weaponuiManager.yiZhuangBeiScoreParticle.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 保存武器
    /// </summary>
    public void mSaveWeapons()
    {
        // Writes the whole inventory as JSON under the key that InitWeapon reads. The equipped
        // slots are not stored separately and come from each weapon's flags.
        ObscuredPrefs.SetString("myWeapos6", JsonMapper.ToJson(myWeapons));
    }


    /// <summary>
    /// A hold starts only with more than 200 of the balance. It clears the refund guard and this
    /// hold's spend, and the hold sound fades in from silence over one second.
    /// </summary>
    public void OnMouseButonDown()
    {
        if (GameSetting.hunhuonum > 200)
        {
            isClickTimer = true;
            reduceHunHuoBool = false;

            reduceHunHuoNum = 0;
            handAnimator.SetBool("click", isClickTimer);
            weaponuiManager.pressStartZY.SetActive(false);
            weaponuiManager.mFreeZYBtn.SetActive(false);
            Uimanager._instance.au_AnZhuXiShou.Play();
            Uimanager._instance.au_AnZhuXiShou.volume = 0f;
            DOTween.To(
                   () => Uimanager._instance.au_AnZhuXiShou.volume,
                   x => Uimanager._instance.au_AnZhuXiShou.volume = x,
                   1f,
                   1f);
        }
        else
        {
            // Without enough balance, the shortage panel is shown instead and no hold starts.
            myfuwen._instance.hunhuobuzuMemu.SetActive(true);
        }
    }


    /// <summary>
    /// Ends the hold. Update's release branch then offers the caught weapons or refunds the spend
    /// on the next frame.
    /// </summary>
    public void OnMouseButonUp()
    {
        isClickTimer = false;
        handAnimator.SetBool("click", isClickTimer);
        weaponuiManager.pressStartZY.SetActive(true);
        weaponuiManager.mFreeZYBtn.SetActive(true);
        if (Uimanager._instance.au_AnZhuXiShou.isPlaying)
        {
            Uimanager._instance.au_AnZhuXiShou.Stop();
            DOTween.To(
                   () => Uimanager._instance.au_AnZhuXiShou.volume,
                   x => Uimanager._instance.au_AnZhuXiShou.volume = x,
                   0f,
                   1f);
        }
        // The spend of this hold is saved.
        PlayerPrefs.SetInt("reduceHunHuoNum", reduceHunHuoNum);
    }


    /// <summary>
    /// Gives the same score curve as AddWeapon without the 2000 floor, the forced top score or the
    /// re-roll of 99 and up. A negative spend returns 0. Example: 500 gives randomT 0.15 and
    /// thresholds 100, 12, 7.5, 3 and 1.5.
    /// </summary>
    public int OnTest(int hunhuoNum)
    {
        int score = 0;
        float randomT = 0;
        int green = 80;
        int blue = 50;
        int magenta = 20;
        int yellow = 10;

        if (hunhuoNum >= 0 && hunhuoNum <= 10000)
        {
            randomT = hunhuoNum / 10000f + 0.1f;

            score = JudgeWeaponScore(100, green * randomT, blue * randomT, magenta * randomT, yellow * randomT);
        }
        else if (hunhuoNum > 10000 && hunhuoNum <= 30000)
        {
            randomT = (hunhuoNum) / 30000f * 7;
            score = JudgeWeaponScore(100, green + randomT, blue + randomT, magenta + randomT, yellow + randomT);
        }
        else if (hunhuoNum > 30000 && hunhuoNum <= 50000)
        {
            randomT = (hunhuoNum) / 50000f * 7 * 2;
            score = JudgeWeaponScore(100, green + randomT, blue + randomT, magenta + randomT, yellow + randomT);
        }
        else if (hunhuoNum > 50000)
        {
            randomT = (hunhuoNum) / 100000f * 7 * 3;
            score = JudgeWeaponScore(100, green + randomT, blue + randomT, magenta + randomT, yellow + randomT);
        }
        return score;
    }

    /// <summary>
    /// Draws count scores at one spend, tallies them by the same bands as JudgeWeaponScore and logs
    /// the totals; a score of 0 is counted in no band.
    /// </summary>
    public void OnTest1(int hunhuoNum, int count)
    {
        int green = 0;
        int blue = 0;
        int magenta = 0;
        int yellow = 0;
        int red = 0;
        int score = 0;
        int sum = 0;

        for (int j = 0; j < count; j++)
        {
            sum += hunhuoNum;
            score = OnTest(hunhuoNum);
            if (score >= 5 && score < 31)
            {
                green++;
            }
            if (score >= 31 && score < 61)
            {
                blue++;
            }
            if (score >= 61 && score < 81)
            {
                magenta++;
            }
            if (score >= 81 && score < 96)
            {
                yellow++;
            }
            if (score >= 96 && score < 101)
            {
                red++;
            }
        }
        Debug.Log("单次消耗魂火= " + hunhuoNum + " 抽取次数= " + count + " 总消耗魂火数= " + sum);
        Debug.Log("绿色武器= " + green + " 蓝色武器= " + blue + " 紫色武器= " + magenta + " 黄色武器 " + yellow + " 红色武器 " + red + "\t");
    }

    /// <summary>
    /// Performs one catch without a hold or any spend. The count is set to 1200, which AddWeapon
    /// raises to 2000. The release branch of Update then opens the selection page, once the summon
    /// menu is open.
    /// </summary>
    public void GetWeapon()
    {
        int index = Random.Range(1, weaponsModel.Count);
        if (weaponsModel[index].GetComponent<weaponMove>().ishand)
        {
            if (index == weaponsModel.Count - 1)
            {
                index = Random.Range(1, weaponsModel.Count - 1);
            }
            else
            {
                index = Random.Range(index + 1, weaponsModel.Count);
            }
        }

        reduceHunHuoNum = 1200;
        weaponsModel[index].SetActive(true);
        weaponsModel[index].GetComponent<weaponMove>().enabled = true;
        weaponsModel[index].GetComponent<weaponMove>().ishand = true;
        handAnimator.SetTrigger("isxiquok");
        StartCoroutine(DelayedPlayParticle(xiQuEndTeXiao.GetComponent<ParticleSystem>(), 0.2f));

        weaponflyTime = 0;

        isXiQuSucceed = true;
    }

    /// <summary>
    /// Serializable so that these mount groups can be set in the Inspector: one skin mount per role
    /// and the single weapon object that is moved between them.
    /// </summary>
    [Serializable]
    public class bairen
    {
        public GameObject bairen_bairenSkin;
        public GameObject bairen_wumianSkin;
        public GameObject bairen_baijiSkin;
        public GameObject bairen_zilongSkin;
        public GameObject bairen_guiRenSkin;
        public GameObject bairen_shenChaSkin;
        public GameObject bairenWeapon;
    }

    /// <summary>
    /// Mount group whose roles carry a left and a right weapon, one pair of skin mounts per role.
    /// </summary>
    [Serializable]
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
    /// Mount group whose roles carry a left and a right weapon, one pair of skin mounts per role.
    /// </summary>
    [Serializable]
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




}
