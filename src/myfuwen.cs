/*
 * Grades MyPaint's stroke timers into one of five tiers, turns the result into a saved item with a
 * color and a "label+value" description, and lets items be equipped into slots that raise static
 * stats for three characters. addFuwen runs AddFuWen, which calls TriggerFuWenBili and, through
 * it, isFuWenBaolv, then reads the highest tier flag left, saves the item to PlayerPrefs and
 * loadscence.myuser, and spawns its button. The five isfuwenlevel flags are shared state that
 * grading only clears and isFuWenLevelInit sets again. PutOnFuWen and TakeDownFuWen move buttons
 * between fuwenpanel and slots and apply SetFuWenAddValue; LoadFuWen, then LoadPlayerFuWen,
 * rebuild everything from saved data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// One instance, reached through _instance, owns the item lists, the tier flags and the slot
/// arrays, while the per-player stat fields are static and outlive the instance.
/// </summary>
public class myfuwen : MonoBehaviour
{
    /// <summary>
    /// Item records kept in the same order as showfuwen and loadscence.loadMyFuWenList; destory
    /// removes one index from all three at once, so any add or remove must touch every list
    /// together to keep them aligned.
    /// </summary>
    public List<testfuwen> mytestfywen = new List<testfuwen>();
    /// <summary>
    /// Spawned buttons, one per entry of mytestfywen at the same index; the slot loaders search
    /// this list by fuwenbtn.number to find the button to move into a slot.
    /// </summary>
    public List<GameObject> showfuwen = new List<GameObject>();

    /// <summary>
    /// Assigned in Awake; if more than one instance wakes, the last one wins.
    /// </summary>
    public static myfuwen _instance;
    /// <summary>
    /// Next item number, used in the PlayerPrefs key number + "fw" and the "fw" + number list. It
    /// rises by one per created item, and LoadFuWen sets it to one past the last saved entry's
    /// number; being static, it keeps its value across scene loads.
    /// </summary>
    public static int num = 0;

    public GameObject fuwenpanel, fuwenPrefab, showFuWenMemu, destoryFuWenMemu,
        destoryFWimage;

    /// <summary>
    /// Scratch reference to the most recently spawned button, reassigned by AddFuWen, AddFuWenAward
    /// and LoadFuWen, so it only means something right after one of them sets it.
    /// </summary>
    private GameObject myfuwena;
    /// <summary>
    /// Written by TriggerFuWenBili on every grading; true sends AddFuWen down its failure branch
    /// instead of creating an item.
    /// </summary>
    public bool isfuwendefeat;
    private Color newfuwencolor;

    public bool[] lvfuwen = new bool[8];
    public bool[] lanfuwen = new bool[8];
    public bool[] zifuwen = new bool[8];
    public bool[] huangfuwen = new bool[8];
    public bool[] hongfuwen = new bool[8];
    /// <summary>
    /// The non-zero MyPaint timers in their original order, refilled by each TriggerFuWenBili call;
    /// adjacent pairs are compared as ratios.
    /// </summary>
    public List<float> triggerTimerbili = new List<float>();
    /// <summary>
    /// Tier flags 1 to 5. TriggerFuWenColor and both TriggerFuWenDes methods pick the highest flag
    /// still true, so tier 1 alone gives green and flag 5 gives red; if all five are false they
    /// return their fallback values.
    /// </summary>
    bool isfuwenlevel1 = true;
    bool isfuwenlevel2 = true;
    bool isfuwenlevel3 = true;
    bool isfuwenlevel4 = true;
    bool isfuwenlevel5 = true;
    public List<string> fwnumber = new List<string>();


    //存储符文槽和玩家属性

    public GameObject[] chagua;
    /// <summary>
    /// Set true by LoadPlayerFuWen after its first run. Because both this flag and the stat fields
    /// are static, later loads in the same process still place buttons in their slots but skip
    /// adding their values again.
    /// </summary>
    public static bool isload = false;

    //数组
    public int[] playerfuwenNum;
    /// <summary>
    /// Slot contents for the three characters (playerfuwenNum for player0fuwenMemu, these two for
    /// the others): the item number per slot, or -1 when empty, indexed like the menu's children.
    /// Each array must be at least as long as its menu's child count.
    /// </summary>
    public int[] player1fuwenNum;
    public int[] player2fuwenNum;
    /// <summary>
    /// Slot containers, one per character. Each child is a slot whose child 1 is its label Text and
    /// whose child 2, once it has more than four children, is the equipped button.
    /// </summary>
    public GameObject player0fuwenMemu;
    public GameObject player1fuwenMemu;
    public GameObject player2fuwenMemu;

    /// <summary>
    /// Shows GameSetting.hunhuonum; each change to that value in this class rewrites this text and
    /// Uimanager.iaphunhuonum together.
    /// </summary>
    public Text hunhuoui_text;
    /// <summary>
    /// zhifutexiao plays when an item is created, zhafutexiao when one is destroyed; the two light
    /// systems take the item's color.
    /// </summary>
    public ParticleSystem zhifutexiao;
    public ParticleSystem zhafutexiao;
    public GameObject fuwenshowmemu;
    public GameObject fuwenshowimage;
    public ParticleSystem zhifulight01;
    public ParticleSystem zhifulight02;
    /// <summary>
    /// Panels closed by OnManFuWenClick and OnHunHuoBuZuClick respectively.
    /// </summary>
    public GameObject manfuwenMemu;
    public GameObject hunhuobuzuMemu;

    /// <summary>
    /// Eight label Texts, index 0 to 7, whose text forms the part of each description before '+'.
    /// SetFuWenAddValue and PutOnFuWenCheak compare saved descriptions with these texts, so a
    /// changed label no longer matches items saved earlier, and no label may contain '+'.
    /// </summary>
    public Text[] FWdes;

    private void Awake()
    {
        // Set in Awake so that other components' Start methods, which Unity runs after every
        // Awake, can already use _instance.
        _instance = this;
    }

    private void Start()
    {
        // Both currency displays start from the saved GameSetting.hunhuonum.
        hunhuoui_text.text = GameSetting.hunhuonum + "";
        Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
        

        
        Debug.Log(loadscence.loadMyFuWenList.Count+"符文数");
    }

    /// <summary>
    /// Per-player stat totals that SetFuWenAddValue raises and lowers as items are equipped and
    /// removed. They are static, so they keep their values across scene loads; InitDate restores
    /// exactly these starting values.
    /// </summary>
    public static float numPlayer1_MaxlifeValue = 20f;

    //玩家一生命恢复速度
    public static float numPlayer1_lifeRecoverSpeed = 1.5f;

    //玩家一交换次数
    public static float numPlayer1_crossnumber = 10f;

    //玩家一无敌时间
    public static float numPlayer1_wuditime = 4f;

    //玩家一技能强度
    public static float numPlayer1_bairenskill = 200f;

    //玩家一技能冷却速度
    public static float numPlayer1_skillRecoverSpeed = 0.5f;

    //玩家二最大生命值
    public static float numPlayer2_MaxlifeValue = 20f;

    //玩家二生命恢复速度
    public static float numPlayer2_lifeRecoverSpeed = 1.5f;

    //玩家二交换次数
    public static float numPlayer2_crossnumber = 10f;

    //玩家二无敌时间
    public static float numPlayer2_wuditime = 4f;

    //玩家二技能强度
    public static float numPlayer2_daokuangskill = 10;

    //玩家二技能冷却速度
    public static float numPlayer2_skillRecoverSpeed = 0.5f;

    //玩家三最大生命值
    public static float numPlayer3_MaxlifeValue = 20f;

    //玩家三生命恢复速度
    public static float numPlayer3_lifeRecoverSpeed = 1.5f;

    //玩家三交换次数
    public static float numPlayer3_crossnumber = 10f;

    //玩家三无敌时间
    public static float numPlayer3_wuditime = 4f;

    //玩家三技能强度
    public static float numPlayer3_xuejiskill = 15f;

    //玩家三技能冷却速度
    public static float numPlayer3_skillRecoverSpeed = 0.5f;
    
    /// <summary>
    /// Bonus thresholds in percent set by isFuWenBaolv: a roll up to baolv_level2 sets baolv2, a
    /// roll above that but up to baolv_level1 sets baolv1. TriggerFuWenBili uses baolv2 to raise
    /// the tier by up to two steps and baolv1 by one, then zeroes all four fields.
    /// </summary>
    public float baolv_level1;
    public float baolv_level2;
    public bool baolv1;
    public bool baolv2;

    /// <summary>
    /// Entry point for turning the current drawing into an item; it starts two coroutines and
    /// returns at once.
    /// </summary>
    public void addFuwen()
    {
        // The capture coroutine is started first so it gets to run before AddFuWen, after its
        // short wait, reads myscreenphoto.t.
        StartCoroutine(myscreenphoto._instance.getScreenTexture());
        // StartCoroutine runs AddFuWen only up to its first yield, which comes immediately, so
        // this catch sees almost nothing; exceptions after the wait surface in Unity's log
        // instead.
        try
        {
            StartCoroutine(AddFuWen());
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Grades the drawing, then either creates, saves and shows a new item, or shows the failure
    /// panel and refunds part of the spend. Only the success branch resets strokes, timers and
    /// hunhuotime.
    /// </summary>
    private IEnumerator AddFuWen()
    {
        // The 0.05 s wait lets the capture coroutine started just before this one run before the
        // screen texture is used below.
        yield return new WaitForSeconds(0.05f);
        // Grading must come first because it sets isfuwendefeat and the tier flags that the branch
        // test and TriggerFuWenColor and TriggerFuWenDes read.
        TriggerFuWenBili();
        // With no strokes neither branch runs, so nothing is created, saved or refunded.
        if (MyPaint.strokes.Count > 0 && isfuwendefeat == false)
        {
            testfuwen mytestfuwen = new testfuwen();
            //判断新加入的符文的颜色和更新
            Debug.Log("aa" + num);
            // The number is taken before num++ further down, so this item and the next one created
            // never share a number.
            mytestfuwen.number = num;
            // Color and description both read the tier flags, so they must run before
            // isFuWenLevelInit resets them near the end. The no-argument TriggerFuWenDes call
            // binds to the parameterless overload.
            mytestfuwen.color = TriggerFuWenColor();
            mytestfuwen.des = TriggerFuWenDes();
            // The capture is shrunk to 128 by 128 and its PNG bytes, serialized to JSON, are
            // stored under number + "fw"; LoadFuWen decodes this key back into the button's
            // texture.
            Texture2D t3 = ScaleTexture(myscreenphoto.t, 128, 128);
            PlayerPrefs.SetString(mytestfuwen.number + "fw", JsonMapper.ToJson(t3.EncodeToPNG()));
            // Appending to both lists here, and to showfuwen further down, keeps all three at the
            // same index for this item.
            mytestfywen.Add(mytestfuwen);
            loadscence.loadMyFuWenList.Add(mytestfuwen);
            // The whole list is serialized again, not just the new entry, and both JSON strings
            // are placed on loadscence.myuser; mSaveUser near the end writes them out.
            string json1 = JsonMapper.ToJson(loadscence.loadMyFuWenList);
            loadscence.loadMyFuWenNumberList.Add("fw" + mytestfuwen.number);
            string json3 = JsonMapper.ToJson(loadscence.loadMyFuWenNumberList);
            loadscence.myuser.userFuWenNumberList = json3;
            loadscence.myuser.userFuWenList = json1;
            // Unequipped buttons sit in fuwenpanel with x scale -1; equipping sets the scale back
            // to 1.
            myfuwena = Instantiate(fuwenPrefab);
            myfuwena.transform.SetParent(fuwenpanel.transform);
            myfuwena.transform.localScale = new Vector3(-1, 1, 1);
            myfuwena.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

            // The screen-based size is discarded when LoadImage decodes the PNG, which resizes the
            // texture, so the sprite rect below ends up 128 by 128.
            Texture2D t = new Texture2D((int)(Screen.width * MyPaint.CanvasWidth), (int)(Screen.height * MyPaint.CanvasHeight));

            t.LoadImage(t3.EncodeToPNG());
            // The button keeps its own copy of description, number and color string; destory,
            // PutOnFuWenCheak, TakeDownFuWen and the slot loaders read these rather than the
            // record.
            myfuwena.GetComponent<fuwenbtn>().des = mytestfuwen.des;
            myfuwena.GetComponent<fuwenbtn>().number = mytestfuwen.number;
            Debug.Log(mytestfuwen.color);
            myfuwena.GetComponent<fuwenbtn>().colorstr = mytestfuwen.color;
            myfuwena.GetComponent<Image>().sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height),
                new Vector2(0.5f, 0.5f));
            myfuwena.GetComponent<fuwenbtn>().onMyButtonDown();
            showfuwen.Add(myfuwena);

            // ShowFuWenColor's return value is ignored here; the call is for its side effect of
            // coloring fuwentext and fuwentext2. The panel then slides to local x 371 over one
            // second.
            Uimanager._instance.fuwentext.text = mytestfuwen.des;
            ShowFuWenColor(mytestfuwen.color);
            showFuWenMemu.GetComponent<RectTransform>().DOLocalMoveX(371, 1f);
            num++;

            //粒子效果
            Uimanager._instance.au_huodegaojifuwen.Play();
            zhifutexiao.Play();
            // The preview reuses the sprite just built, and both light systems start in the item's
            // color.
            fuwenshowimage.GetComponent<Image>().sprite = myfuwena.GetComponent<Image>().sprite;
            ParticleSystem.MainModule setting1 = zhifulight01.main;
            setting1.startColor = ShowFuWenColor(mytestfuwen.color);
            ParticleSystem.MainModule setting2 = zhifulight02.main;
            setting2.startColor = ShowFuWenColor(mytestfuwen.color);
            fuwenshowmemu.SetActive(true);

            // Clearing strokes, timers and hunhuotime here means the next drawing starts from
            // nothing.
            MyPaint._instance.destoreStarke();
            MyPaint._instance.ClerTimers();
            MyPaint._instance.hunhuotime = 0;
            // GameSetting.hunhuonum is not changed on success; its current value is only copied
            // into myuser so mSaveUser stores it.
            GameSetting.currentFWnum++;
            loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
            // All tier flags go back to true so the next grading starts with every tier possible,
            // and subhunhuonum is zeroed so the next spend is counted from 0.
            isFuWenLevelInit();
            MyPaint.subhunhuonum=0;
            // A failed save is only logged; the item stays in the in-memory lists and on screen.
            try
            {
                loadscence.mSaveUser();
            }
            catch (Exception e)
            {
                Debug.Log("错误" + e);
            }
            
            
        }
        else if (isfuwendefeat == true && MyPaint.strokes.Count > 0)
        {
            // Failure branch: the drawing is cleared and the failure panel shown, but no item is
            // created and num does not advance.
            MyPaint._instance.destoreStarke();
            Uimanager._instance.fuwenDefeatMemu.SetActive(true);
            // On failure, 80% of the currency spent is refunded. Since subhunhuonum is negative,
            // subtracting it adds to hunhuonum. The (int) casts truncate. For example, -55 * 0.8 =
            // -44, so 44 comes back.
            GameSetting.hunhuonum -= (int) ((int) MyPaint.subhunhuonum * 0.8);
            hunhuoui_text.text = GameSetting.hunhuonum + "";
            Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
            // Zeroing the spend after refunding it keeps a later failure from refunding the same
            // amount again.
            MyPaint.subhunhuonum = 0;
            loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
            try
            {
                loadscence.mSaveUser();
            }
            catch (Exception e)
            {
                Debug.Log("错误" + e);
            }
        }
    }
    /// <summary>
    /// Builds a "label+value" description from a stat index and the current tier. A rand of 0 to 7
    /// picks the stat directly, while the default -1 uses TriggerFuWenTimerMax. The table matches
    /// the parameterless overload value for value, so a change belongs in both. Example: stat 4
    /// with flags 1 to 3 true and 4 and 5 false gives FWdes[4].text + "+60".
    /// </summary>
    public string TriggerFuWenDes(int rand = -1)
    {
        int stat = 0;
        if (rand != -1)
        {
            stat = rand;
        }
        else
        {
            stat = TriggerFuWenTimerMax();
        }

        // The stat index selects the label and the tier selects the value; for example stat 1
        // gives 1, 2, 3, 5 and 7 across tiers 1 to 5.
        switch (stat)
        {
            case 0:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[0].text + "+2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[0].text + "+4";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[0].text + "+6";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[0].text + "+8";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[0].text + "+10";
                }
                else
                {
                    return ("无");
                }
            case 1:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[1].text + "+1";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[1].text + "+2";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[1].text + "+3";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[1].text + "+5";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[1].text + "+7";
                }
                else
                {
                    return ("无");
                }
            case 2:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[2].text + "+2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[2].text + "+3";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[2].text + "+4";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[2].text + "+6";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[2].text + "+10";
                }
                else
                {
                    return ("无");
                }
            case 3:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[3].text + "+1";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[3].text + "+1.5";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[3].text + "+2";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[3].text + "+3";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[3].text + "+5";
                }
                else
                {
                    return ("无");
                }
            case 4:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[4].text + "+20";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[4].text + "+40";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[4].text + "+60";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[4].text + "+80";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[4].text + "+100";
                }
                else
                {
                    return ("无");
                }
            case 5:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[5].text + "+2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[5].text + "+4";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[5].text + "+6";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[5].text + "+8";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[5].text + "+10";
                }
                else
                {
                    return ("无");
                }
            case 6:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[6].text + "+2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[6].text + "+4";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[6].text + "+6";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[6].text + "+8";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[6].text + "+10";
                }
                else
                {
                    return ("无");
                }
            case 7:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[7].text + "+0.2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[7].text + "+0.4";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[7].text + "+0.8";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[7].text + "+1.2";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[7].text + "+1.5";
                }
                else
                {
                    return ("无");
                }
            // Reached for an index below 0 other than the default, or above 7; the caller then
            // receives a null description.
            default:
                return null;
        }
    }

    /// <summary>
    /// Grants a random tier-1 item without a drawing. Random.Range(0, 8) with int arguments
    /// excludes 8, so the stat is 0 to 7 and id is 1 to 8, and the sprite comes from Resources path
    /// "fuwen/" + id instead of a saved PNG. Example: a roll of 3 gives id 4, sprite "fuwen/4",
    /// color green and FWdes[3].text + "+1". Nothing is written to PlayerPrefs; LoadFuWen relies on
    /// the non-zero id to reload the sprite.
    /// </summary>
    public IEnumerator AddFuWenAward()
    {
        int awardRand = Random.Range(0, 8);
        yield return new WaitForSeconds(0.05f);
        // The flags are set directly instead of graded, so no stroke data and no spend affect the
        // result.
        isfuwenlevel1 = true;
        isfuwenlevel2 = false;
        isfuwenlevel3 = false;
        isfuwenlevel4 = false;
        isfuwenlevel5 = false;
        testfuwen mytestfuwen = new testfuwen();
        //判断新加入的符文的颜色和更新
        Debug.Log("aa" + num);
        mytestfuwen.number = num;
        mytestfuwen.color = TriggerFuWenColor();
        mytestfuwen.des = TriggerFuWenDes(awardRand);
        mytestfuwen.id = awardRand + 1;
        mytestfywen.Add(mytestfuwen);
        loadscence.loadMyFuWenList.Add(mytestfuwen);
        string json1 = JsonMapper.ToJson(loadscence.loadMyFuWenList);
        loadscence.loadMyFuWenNumberList.Add("fw" + mytestfuwen.number);
        string json3 = JsonMapper.ToJson(loadscence.loadMyFuWenNumberList);
        loadscence.myuser.userFuWenNumberList = json3;
        loadscence.myuser.userFuWenList = json1;
        myfuwena = Instantiate(fuwenPrefab);
        myfuwena.transform.SetParent(fuwenpanel.transform);
        myfuwena.transform.localScale = new Vector3(-1, 1, 1);
        myfuwena.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

        Texture2D t = new Texture2D((int)(Screen.width * MyPaint.CanvasWidth), (int)(Screen.height * MyPaint.CanvasHeight));

        myfuwena.GetComponent<fuwenbtn>().des = mytestfuwen.des;
        myfuwena.GetComponent<fuwenbtn>().number = mytestfuwen.number;
        Debug.Log(mytestfuwen.color);
        myfuwena.GetComponent<fuwenbtn>().colorstr = mytestfuwen.color;
        myfuwena.GetComponent<Image>().sprite = Resources.Load<Sprite>("fuwen/" + mytestfuwen.id);
        // Select gives the new button UI focus before its press handler runs.
        myfuwena.GetComponent<Button>().Select();
        myfuwena.GetComponent<fuwenbtn>().onMyButtonDown();
        showfuwen.Add(myfuwena);

        Uimanager._instance.fuwentext.text = mytestfuwen.des;
        ShowFuWenColor(mytestfuwen.color);
        showFuWenMemu.GetComponent<RectTransform>().DOLocalMoveX(371, 1f);
        num++;

        //粒子效果
        Uimanager._instance.au_huodegaojifuwen.Play();
        zhifutexiao.Play();
        fuwenshowimage.GetComponent<Image>().sprite = Resources.Load<Sprite>("fuwen/" + mytestfuwen.id);
        // The preview image is tinted black here, unlike AddFuWen, which leaves its color alone.
        fuwenshowimage.GetComponent<Image>().color = Color.black;
        ParticleSystem.MainModule setting1 = zhifulight01.main;
        setting1.startColor = ShowFuWenColor(mytestfuwen.color);
        ParticleSystem.MainModule setting2 = zhifulight02.main;
        setting2.startColor = ShowFuWenColor(mytestfuwen.color);
        fuwenshowmemu.SetActive(true);


        // Same bookkeeping as AddFuWen's success branch, except that strokes, timers and
        // hunhuotime are left untouched.
        GameSetting.currentFWnum++;
        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
        // Setting every flag back to true undoes the forced tier 1, so the next grading is not
        // held to it.
        isFuWenLevelInit();
        MyPaint.subhunhuonum=0;
        try
        {
            loadscence.mSaveUser();
        }
        catch (Exception e)
        {
            Debug.Log("错误" + e);
        }
    }

    public IEnumerator saveFuWen()
    {

        yield return null;
    }

    /// <summary>
    /// Resamples source to the target size with bilinear filtering, sampling target pixel (j, i) at
    /// source UV (j / width, i / height). For a width of 128, u runs 0, 1/128 up to 127/128, so the
    /// last column samples just short of the right edge. The result keeps the source format and has
    /// no mipmaps, and Apply uploads it; GetPixelBilinear needs a readable source.
    /// </summary>
    private Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);
        for (int i = 0; i < result.height; ++i)
        {
            for (int j = 0; j < result.width; ++j)
            {
                Color newColor = source.GetPixelBilinear((float) j / (float) result.width,
                    (float) i / (float) result.height);
                result.SetPixel(j, i, newColor);
            }
        }

        result.Apply();
        return result;
    }

    //加载符文
    public IEnumerator LoadFuWen()
    {
        // Rebuilds the item lists from loadscence.loadMyFuWenList by spawning one button per saved
        // entry in list order, then places equipped ones with LoadPlayerFuWen.
        showfuwen.Clear();
        mytestfywen.Clear();
        testfuwen loadfw;

        bool needsSave = false;
        // With no saved entries nothing is spawned, num keeps its value and the slot loaders do
        // not run.
        if (loadscence.loadMyFuWenList.Count > 0)
        {
            // Entries are appended in rising number order and removals do not reorder them, so the
            // last has the largest number; with 0, 1 and 4 saved, num becomes 5.
            num = loadscence.loadMyFuWenList[(loadscence.loadMyFuWenList.Count - 1)].number + 1;
            for (int i = 0; i < loadscence.loadMyFuWenList.Count; i++)
            {
                loadfw = loadscence.loadMyFuWenList[i];
                // Entries that still carry PNG bytes in sprite have them moved to PlayerPrefs
                // under the same key AddFuWen uses, and the field is cleared; needsSave makes the
                // user data be written once after the loop instead of per entry.
                if (loadfw.sprite != null && loadfw.sprite.Length>0)
                {
                    PlayerPrefs.SetString(loadfw.number + "fw", JsonMapper.ToJson(loadfw.sprite));
                    loadfw.sprite = null;
                    needsSave = true;
                    Debug.Log("需要容错处理");
                }
                myfuwena = Instantiate(fuwenPrefab);
                myfuwena.transform.SetParent(fuwenpanel.transform);
                myfuwena.transform.localScale = new Vector3(-1, 1, 1);
                myfuwena.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

                // LoadImage resizes t2 to the stored image, so the screen-based size only matters
                // until the decode.
                Texture2D t2 = new Texture2D((int)(Screen.width * MyPaint.CanvasWidth), (int)(Screen.height * MyPaint.CanvasHeight));

                t2.LoadImage(JsonMapper.ToObject<Byte[]>(PlayerPrefs.GetString(loadfw.number + "fw")));
                
                myfuwena.GetComponent<fuwenbtn>().des = loadfw.des;
                myfuwena.GetComponent<fuwenbtn>().number = loadfw.number;
                
                myfuwena.GetComponent<fuwenbtn>().colorstr = loadfw.color;
                myfuwena.GetComponent<Image>().sprite = Sprite.Create(t2, new Rect(0, 0, t2.width, t2.height),
                    new Vector2(0.5f, 0.5f));
                // Unlike AddFuWen, the loader also sets the button's background from the saved
                // color string.
                myfuwena.GetComponent<fuwenbtn>().mSetBackgroundColor(loadfw.color);
                // Award items have an id of 1 to 8 and show their Resources sprite; drawn items
                // keep id 0 and the decoded PNG.
                if (loadfw.id != 0)
                {
                    myfuwena.GetComponent<Image>().sprite = Resources.Load<Sprite>("fuwen/" + loadfw.id);
                }

                // Adding to showfuwen and mytestfywen in the same pass keeps both aligned with
                // loadMyFuWenList.
                showfuwen.Add(myfuwena);

                mytestfywen.Add(loadfw);

            }

            if (needsSave)
            {
                // mSaveUser(true) runs only when at least one entry was migrated.
                loadscence.mSaveUser(true);
            }

            // Every button must already be in showfuwen, since LoadPlayerFuWen finds slot contents
            // by searching it by number.
            LoadPlayerFuWen();
            yield return null;
        }
    }

    /// <summary>
    /// The confirm panel opens only while a button is selected, and shows that button's sprite.
    /// </summary>
    public void OnDestoryFuWenMemuOpen()
    {
        if (Uimanager.selectfuwen != null)
        {
            destoryFuWenMemu.SetActive(true);
            destoryFWimage.GetComponent<Image>().sprite = Uimanager.selectfuwen.GetComponent<Image>().sprite;
        }
    }

    public void OnDestoryFuWenMemuClose()
    {
        destoryFuWenMemu.SetActive(false);
    }

    /// <summary>
    /// Removes the selected item, refunds GameSetting.hunhuonum by its color (green 10, blue 20,
    /// magenta 30, yellow 50, red 100, anything else 0), deletes its PNG key and saves. Any
    /// exception, for example with no selection, is swallowed by the outer catch and skips every
    /// later step, including closing the panel.
    /// </summary>
    public void destory()
    {
        try
        {
            // With no items the removal and refund are skipped, but the panel still closes, the
            // effect and sound play and currentFWdestorynum still rises.
            if (mytestfywen.Count > 0)
            {
                string colorstr = Uimanager.selectfuwen.GetComponent<fuwenbtn>().colorstr;
                for (int i = 0; i < mytestfywen.Count; i++)
                {
                    // Records are matched by item number, not by the button's position in the
                    // panel.
                    if (mytestfywen[i].number == Uimanager.selectfuwen.GetComponent<fuwenbtn>().number)
                    {
                        if (colorstr == "green")
                        {
                            GameSetting.hunhuonum += 10;
                        }
                        else if (colorstr == "blue")
                        {
                            GameSetting.hunhuonum += 20;
                        }
                        else if (colorstr == "magenta")
                        {
                            GameSetting.hunhuonum += 30;
                        }
                        else if (colorstr == "yellow")
                        {
                            GameSetting.hunhuonum += 50;
                        }
                        else if (colorstr == "red")
                        {
                            GameSetting.hunhuonum += 100;
                        }

                        hunhuoui_text.text = GameSetting.hunhuonum + "";
                        Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
                        Debug.Log(loadscence.loadMyFuWenNumberList.Count);
                        if (PlayerPrefs.HasKey(mytestfywen[i].number+"fw"))
                        {
                            PlayerPrefs.DeleteKey(mytestfywen[i].number+"fw");
                        }
                        // The same index comes out of all three lists, which relies on them being
                        // aligned.
                        loadscence.loadMyFuWenList.RemoveAt(i);
                        mytestfywen.RemoveAt(i);
                        showfuwen.RemoveAt(i);
                        // Clearing the sprite before Destroy drops this reference, so
                        // Resources.UnloadUnusedAssets below can release assets that nothing uses
                        // any more.
                        Uimanager.selectfuwen.GetComponent<Image>().sprite = null;
                        Destroy(Uimanager.selectfuwen);
                        Debug.Log(loadscence.loadMyFuWenNumberList.Count);
                        // Both JSON strings and the new hunhuonum go onto myuser before mSaveUser
                        // writes them.
                        string json = JsonMapper.ToJson(loadscence.loadMyFuWenNumberList);
                        loadscence.myuser.userFuWenList = JsonMapper.ToJson(loadscence.loadMyFuWenList);
                        loadscence.myuser.userFuWenNumberList = json;
                        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
                        try
                        {
                            loadscence.mSaveUser();
                        }
                        catch (Exception e)
                        {
                            Debug.Log("错误" + e);
                        }
                    }
                }

                Uimanager._instance.fuwentext.text = "";
                Debug.Log(mytestfywen);
                Resources.UnloadUnusedAssets();
            }

            destoryFuWenMemu.SetActive(false);
            zhafutexiao.Play();
            GameSetting.currentFWdestorynum++;
            Uimanager._instance.au_chaijiefuwen.Play();
            Debug.Log(GameSetting.currentFWdestorynum+"fwdestory");
            // The show panel is closed too if it is still open.
            if (fuwenshowmemu.activeSelf)
            {
                fuwenshowmemu.SetActive(false);
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Returns the index of the largest MyPaint timer; the strict &lt; keeps the first of equal
    /// maxima. Example: timers 0.5, 1.2 and 1.2 give 1. An empty list, or one with nothing above 0,
    /// gives 0. The index is used as the stat number, so more than eight timers can give an index
    /// past the description tables.
    /// </summary>
    public int TriggerFuWenTimerMax()
    {
        float max = 0;
        int index = 0;
        for (int i = 0; i < MyPaint._instance.timers.Count; i++)
        {
            if (max < MyPaint._instance.timers[i])
            {
                max = MyPaint._instance.timers[i];
                index = i;
            }
        }

        return index;
    }

    /// <summary>
    /// Maps a color string to a Color, with white for anything else, "white" included. It also
    /// recolors Uimanager.fuwentext and fuwentext2 every time, even when the caller only wants the
    /// return value for particles.
    /// </summary>
    public Color ShowFuWenColor(string colorstr)
    {
        Color color;
        if (colorstr == "green")
        {
            color = Color.green;
        }
        else if (colorstr == "blue")
        {
            color = Color.blue;
        }
        else if (colorstr == "magenta")
        {
            color = Color.magenta;
        }
        else if (colorstr == "yellow")
        {
            color = Color.yellow;
        }
        else if (colorstr == "red")
        {
            color = Color.red;
        }
        else
        {
            color = Color.white;
        }

        Uimanager._instance.fuwentext.color = color;
        Uimanager._instance.fuwentext2.color = color;
        return color;
    }

    /// <summary>
    /// Same flag test as the description tables: tiers 1 to 5 give green, blue, magenta, yellow and
    /// red, and no flag set gives "white". destory and ShowFuWenColor compare against these exact
    /// strings, so their spelling must stay in step.
    /// </summary>
    public string TriggerFuWenColor()
    {
        if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
            isfuwenlevel5 == false)
        {
            return "green";
        }
        else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
        {
            return "blue";
        }
        else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
        {
            return "magenta";
        }
        else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
        {
            return "yellow";
        }
        else if (isfuwenlevel5 == true)
        {
            return "red";
        }
        else
        {
            return "white";
        }
    }

    /// <summary>
    /// Same table as TriggerFuWenDes(int), with the stat always taken from TriggerFuWenTimerMax. A
    /// call with no arguments binds here, because C# prefers the candidate that needs no optional
    /// parameter filled in.
    /// </summary>
    public string TriggerFuWenDes()
    {
        switch (TriggerFuWenTimerMax())
        {
            case 0:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[0].text + "+2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[0].text + "+4";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[0].text + "+6";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[0].text + "+8";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[0].text + "+10";
                }
                else
                {
                    return ("无");
                }
            case 1:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[1].text + "+1";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[1].text + "+2";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[1].text + "+3";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[1].text + "+5";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[1].text + "+7";
                }
                else
                {
                    return ("无");
                }
            case 2:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[2].text + "+2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[2].text + "+3";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[2].text + "+4";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[2].text + "+6";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[2].text + "+10";
                }
                else
                {
                    return ("无");
                }
            case 3:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[3].text + "+1";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[3].text + "+1.5";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[3].text + "+2";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[3].text + "+3";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[3].text + "+5";
                }
                else
                {
                    return ("无");
                }
            case 4:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[4].text + "+20";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[4].text + "+40";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[4].text + "+60";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[4].text + "+80";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[4].text + "+100";
                }
                else
                {
                    return ("无");
                }
            case 5:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[5].text + "+2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[5].text + "+4";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[5].text + "+6";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[5].text + "+8";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[5].text + "+10";
                }
                else
                {
                    return ("无");
                }
            case 6:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[6].text + "+2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[6].text + "+4";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[6].text + "+6";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[6].text + "+8";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[6].text + "+10";
                }
                else
                {
                    return ("无");
                }
            case 7:
                if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                    isfuwenlevel5 == false)
                {
                    return FWdes[7].text + "+0.2";
                }
                else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                         isfuwenlevel5 == false)
                {
                    return FWdes[7].text + "+0.4";
                }
                else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
                {
                    return FWdes[7].text + "+0.8";
                }
                else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
                {
                    return FWdes[7].text + "+1.2";
                }
                else if (isfuwenlevel5 == true)
                {
                    return FWdes[7].text + "+1.5";
                }
                else
                {
                    return ("无");
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Grades the current drawing by clearing tier flags. At least four non-zero timers and a
    /// passing MyPaint.CheakStrokePoint are needed, or the attempt fails. A tier survives only if
    /// every adjacent ratio lies in its band: tier 5 [0.8, 1.1], tier 4 [0.7, 1.3], tier 3 [0.5,
    /// 1.9], tier 2 (0.2, 4), tier 1 at or above 0. Flags are never set true in the loop, so they
    /// must all be true on entry.
    /// </summary>
    public void TriggerFuWenBili()
    {
        triggerTimerbili.Clear();
        // isfuwendefeat is reset first so only this call's outcome decides AddFuWen's branch.
        isfuwendefeat = false;
        foreach (var li in MyPaint._instance.timers)
        {
            // Dropping zero timers also keeps the ratios below from ever dividing by zero.
            if (li!=0)
            {
                triggerTimerbili.Add(li);
            }  
        }

        // Because && stops at the first false, CheakStrokePoint is only called once at least four
        // non-zero timers exist.
        if (triggerTimerbili.Count >= 4 && MyPaint._instance.CheakStrokePoint())
        {
            


            // Worked example: timers 1.0, 0.9, 1.2, 1.2 give ratios about 1.11, 0.75 and 1. 1.11 is
            // above 1.1, so tier 5 drops. 0.75 is below 0.8 as well. All ratios stay within 0.7 to
            // 1.3, so tier 4 survives and, before the rules below, the color becomes yellow.
            for (int i = 0; i < triggerTimerbili.Count - 1; i++)
            {
                Debug.Log("比例=" + (triggerTimerbili[i] / triggerTimerbili[i + 1]));
                if (!(triggerTimerbili[i] / triggerTimerbili[i + 1] >= 0.8f &&
                      triggerTimerbili[i] / triggerTimerbili[i + 1] <= 1.1))
                {
                    isfuwenlevel5 = false;
                }

                if (!(triggerTimerbili[i] / triggerTimerbili[i + 1] >= 0.7f &&
                      triggerTimerbili[i] / triggerTimerbili[i + 1] <= 1.3f))
                {
                    isfuwenlevel4 = false;
                }

                if (!(triggerTimerbili[i] / triggerTimerbili[i + 1] >= 0.5f &&
                      triggerTimerbili[i] / triggerTimerbili[i + 1] <= 1.9f))
                {
                    isfuwenlevel3 = false;
                }

                if (!(triggerTimerbili[i] / triggerTimerbili[i + 1] > 0.2f &&
                      triggerTimerbili[i] / triggerTimerbili[i + 1] < 4f))
                {
                    isfuwenlevel2 = false;
                }

                // Only a negative or NaN ratio fails this test, so any pair of positive timers
                // keeps tier 1.
                if (!(triggerTimerbili[i] / triggerTimerbili[i + 1] >= 0))
                {
                    isfuwenlevel1 = false;
                }
            }

            Debug.Log(MyPaint.subhunhuonum+"MyPaint.subhunhuonum");
            //当魂火消耗值不超过50时强制赠送绿色符文
            if (-MyPaint.subhunhuonum <= 50)
            {
                // Example: with subhunhuonum at -30 the test reads 30 <= 50, so even a drawing
                // that kept tier 5 drops to tier 1 before the bonus roll.
                isfuwenlevel1 = true;
                isfuwenlevel2 = false;
                isfuwenlevel3 = false;
                isfuwenlevel4 = false;
                isfuwenlevel5 = false;
            }

            
            //设置特殊提权爆率
            isFuWenBaolv();
            //爆率开始特殊提权符文判定
            if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                isfuwenlevel5 == false)
            {
                // A two-step bonus clears all bonus state and returns early, skipping the shared
                // reset at the end.
                if (baolv2)
                {
                    // Tier 1 with baolv2 becomes tier 3: flag 2 stays false from grading, so flag
                    // 3 is the highest set and the color becomes magenta.
                    isfuwenlevel5 = false;
                    isfuwenlevel4 = false;
                    isfuwenlevel3 = true;
                    baolv_level1 = 0;
                    baolv_level2 = 0;
                    baolv1 = false;
                    baolv2 = false;
                    Debug.Log("1111111");
                    return;
                }
                else if (baolv1)
                {
                    // Tier 1 with baolv1 becomes tier 2, blue.
                    isfuwenlevel5 = false;
                    isfuwenlevel4 = false;
                    isfuwenlevel3 = false;
                    isfuwenlevel2 = true;
                    Debug.Log("1111111");
                }
            }
            else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false &&
                     isfuwenlevel5 == false)
            {
                if (baolv2)
                {
                    // Tier 2 moves two steps to tier 4 with baolv2, or one step to tier 3 with
                    // baolv1 below.
                    isfuwenlevel5 = false;
                    isfuwenlevel4 = true;
                    baolv_level1 = 0;
                    baolv_level2 = 0;
                    baolv1 = false;
                    baolv2 = false;
                    Debug.Log("1111111");
                    return;
                }
                else if (baolv1)
                {
                    isfuwenlevel5 = false;
                    isfuwenlevel4 = false;
                    isfuwenlevel3 = true;
                    Debug.Log("1111111");
                }
            }
            else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
            {
                if (baolv2)
                {
                    // From tier 3, baolv2 sets flag 5 and gives tier 5, while baolv1 gives tier 4.
                    isfuwenlevel5 = true;
                    baolv_level1 = 0;
                    baolv_level2 = 0;
                    baolv1 = false;
                    baolv2 = false;
                    Debug.Log("1111111");
                    return;
                }
                else if (baolv1)
                {
                    isfuwenlevel5 = false;
                    isfuwenlevel4 = true;
                    Debug.Log("1111111");
                }
            }
            else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
            {
                if (baolv2)
                {
                    // From tier 4 either bonus ends at tier 5, the top; a tier-5 result matches no
                    // branch and takes no bonus.
                    isfuwenlevel5 = true;
                    baolv_level1 = 0;
                    baolv_level2 = 0;
                    baolv1 = false;
                    baolv2 = false;
                    Debug.Log("1111111");
                    return;
                }
                else if (baolv1)
                {
                    isfuwenlevel5 = true;
                    Debug.Log("1111111");
                }
            }

            // Bonus state is cleared so a roll counts for one grading only; the early returns
            // above clear it themselves.
            baolv_level1 = 0;
            baolv_level2 = 0;
            baolv1 = false;
            baolv2 = false;
            triggerTimerbili.Clear();
        }
        else
        {
            // When this flag is set, AddFuWen goes on to the failure path and refunds part of the
            // currency spent.
            isfuwendefeat = true;
            // The flags go back to all true here because AddFuWen's failure branch does not reset
            // them.
            isFuWenLevelInit();
        }
    }

    /// <summary>
    /// Rolls the bonus from the spend x = -subhunhuonum. From 50 up to 2200, baolv_level1 = x /
    /// 2200 * 50 and baolv_level2 is half of that. Example: x = 1100 gives 25 and 12.5, so a roll
    /// up to 12.5 sets baolv2 and one in (12.5, 25] sets baolv1. Below 50 neither threshold is
    /// written, so they keep whatever values they held.
    /// </summary>
    public void isFuWenBaolv()
    {
        Debug.Log("4444");
        if (-MyPaint.subhunhuonum >= 50 )
        {
            baolv_level1 = (-MyPaint.subhunhuonum) / 2200f * 50;
            baolv_level2 = (-MyPaint.subhunhuonum) / 2200f * 25;
        }

        // At x = 2200 exactly, the first formula still applies and gives 50 and 25; just above it,
        // this one starts near 55.5 and 27.75 and grows slowly, reaching 60 and 30 at x = 4000.
        if (-MyPaint.subhunhuonum > 2200)
        {
            baolv_level1 = 50 + (-MyPaint.subhunhuonum) / 20000f * 50;
            baolv_level2 = 25 + (-MyPaint.subhunhuonum) / 20000f * 25;
        }

        // Random.Range with float arguments includes both ends, so rolls run from 0 to 101 and a
        // threshold of 25 covers about a quarter of them.
        float rand1 = Random.Range(0, 101f);
        // The two bands do not overlap, so one roll sets at most one of baolv1 and baolv2; neither
        // is set back to false here.
        if (rand1 <= baolv_level2)
        {
            baolv2 = true;
        }

        if (rand1 > baolv_level2 && rand1 <= baolv_level1)
        {
            baolv1 = true;
        }

        Debug.Log("rand1:" + rand1 + "baolv_level2: " + baolv_level2 + " baolv_level1:" +
                  baolv_level1);
    }

    /// <summary>
    /// Marks every tier as possible again. TriggerFuWenBili only clears flags, so this must run
    /// between gradings; the field initializers give the same all-true start.
    /// </summary>
    public void isFuWenLevelInit()
    {
        isfuwenlevel1 = true;
        isfuwenlevel2 = true;
        isfuwenlevel3 = true;
        isfuwenlevel4 = true;
        isfuwenlevel5 = true;
    }

    /// <summary>
    /// Each of these three click handlers plays the button sound and hides its panel;
    /// OnManFuWenClick also sets MyPaint.isclick back to false.
    /// </summary>
    public void OnFWShowClick()
    {
        Uimanager._instance.au_anniu.Play();
        fuwenshowmemu.SetActive(false);
    }

    public void OnManFuWenClick()
    {
        Uimanager._instance.au_anniu.Play();
        manfuwenMemu.SetActive(false);
        MyPaint._instance.isclick = false;
    }

    public void OnHunHuoBuZuClick()
    {
        Uimanager._instance.au_anniu.Play();
        hunhuobuzuMemu.SetActive(false);
    }

    /// <summary>
    /// Equips the selected button into the slot that owns mytransform. It needs a selection,
    /// PutOnFuWenCheak's approval for the active character, and a slot with fewer than five
    /// children, since a slot holding a button has five. Stats are added only when the button came
    /// from a parent tagged "fuwentiao".
    /// </summary>
    public void PutOnFuWen(RectTransform mytransform)
    {
        if (Uimanager.selectfuwen != null && PutOnFuWenCheak() && mytransform.parent.childCount<5)
        {
            bool isLoad = false;
            if (Uimanager.selectfuwen.transform.parent.CompareTag("fuwentiao"))
            {
                isLoad = true;
            }
            else
            {
                isLoad = false;
            }
            Uimanager.selectfuwen.transform.SetParent(mytransform.parent);
            // Sibling index 2 is where myPlayerNFuwen, the slot loaders and TakeDownFuWen look for
            // the button.
            Uimanager.selectfuwen.transform.SetSiblingIndex(2);
            Uimanager.selectfuwen.GetComponent<RectTransform>().position = mytransform.position;
            // Scale 1 undoes the mirrored -1 used inside fuwenpanel.
            Uimanager.selectfuwen.transform.localScale = new Vector3(1, 1, 1);
            Uimanager._instance.au_anzhuangfuwen.Play();
            // Indicators and all three saved slot arrays are refreshed after the move so they
            // count the new child.
            PutOnFuWenT();
            myPlayer0Fuwen();
            myPlayer1Fuwen();
            myPlayer2Fuwen();
            // The slot label takes fuwentext2's text and color, which must hold the selected
            // item's "label+value" description, since SetFuWenAddValue parses the label next.
            mytransform.parent.GetChild(1).GetComponent<Text>().text = Uimanager._instance.fuwentext2.text;
            mytransform.parent.GetChild(1).GetComponent<Text>().color = Uimanager._instance.fuwentext2.color;
            if (isLoad)
            {
                if (GameSetting.bairenistrue)
                {
                    // Each active character flag adds the value to its own player index; if more
                    // than one flag is set, each of those players gains it.
                    SetFuWenAddValue(mytransform.parent.GetChild(1).GetComponent<Text>().text, true, 0);
                }

                if (GameSetting.daokuangistrue)
                {
                    SetFuWenAddValue(mytransform.parent.GetChild(1).GetComponent<Text>().text, true, 1);
                }

                if (GameSetting.xuejiistrue)
                {
                    SetFuWenAddValue(mytransform.parent.GetChild(1).GetComponent<Text>().text, true, 2);
                }
            }

            // Clearing fuwentext2 and the selection makes a repeat call do nothing until another
            // button is selected.
            Uimanager._instance.fuwentext2.text = "";
            Uimanager.selectfuwen = null;
            GameSetting.StartPlayerValue();
        }
    }

    /// <summary>
    /// Shows each chagua object only while its parent slot holds a button, meaning more than four
    /// children; an empty slot also gets its label, child 1, cleared.
    /// </summary>
    public void PutOnFuWenT()
    {
        for (int i = 0; i < chagua.Length; i++)
        {
            if (chagua[i].transform.parent.childCount > 4)
            {
                chagua[i].SetActive(true);
            }
            else
            {
                chagua[i].SetActive(false);
                chagua[i].transform.parent.GetChild(1).GetComponent<Text>().text = "";
            }
        }
    }

    /// <summary>
    /// Refuses the two skill labels that belong to other characters: with bairenistrue, FWdes[5]
    /// and FWdes[6]; with daokuangistrue, 4 and 6; with xuejiistrue, 4 and 5. This matches
    /// SetFuWenAddValue, where label 4 changes only player 0, label 5 only player 1 and label 6
    /// only player 2. Only the text before the first '+' is compared, and Uimanager.selectfuwen
    /// must not be null.
    /// </summary>
    public bool PutOnFuWenCheak()
    {
        if (GameSetting.bairenistrue)
        {
            if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[5].text)
            {
                return false;
            }

            if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[6].text)
            {
                return false;
            }
        }

        if (GameSetting.daokuangistrue)
        {
            if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[4].text)
            {
                return false;
            }

            if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[6].text)
            {
                return false;
            }
        }

        if (GameSetting.xuejiistrue)
        {
            if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[4].text)
            {
                return false;
            }

            if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[5].text)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Records which item sits in each slot of player0fuwenMemu: child 2's number when the slot has
    /// more than four children, otherwise -1. The array is saved as JSON in userbairenfw_num.
    /// Example: buttons 3 and 7 in slots 0 and 2 of three give [3,-1,7].
    /// </summary>
    public void myPlayer0Fuwen()
    {
        for (int i = 0; i < player0fuwenMemu.transform.childCount; i++)
        {
            if (player0fuwenMemu.transform.GetChild(i).transform.childCount > 4)
            {
                playerfuwenNum[i] = player0fuwenMemu.transform.GetChild(i).transform.GetChild(2)
                    .GetComponent<fuwenbtn>().number;
                Debug.Log(playerfuwenNum[i]);
            }
            else
            {
                playerfuwenNum[i] = -1;
            }
        }

        String json = JsonMapper.ToJson(playerfuwenNum);
        loadscence.myuser.userbairenfw_num = json;
        loadscence.mSaveUser();
    }

    /// <summary>
    /// Puts saved buttons back into player0fuwenMemu. For each saved slot i it finds the showfuwen
    /// button with that number, moves it to sibling index 2 of slot i at scale 1, copies its
    /// description and color to the slot label, and adds its stats for player 0 unless isload is
    /// already true. A -1 matches no button, because numbers start at 0.
    /// </summary>
    public void LoadPlayer0Fuwen()
    {
        String str = loadscence.myuser.userbairenfw_num;
        Debug.Log(str);
        // A null string or the value "nullfw" skips both loading and the PutOnFuWenT refresh.
        if (str != "nullfw" && str != null)
        {
            int[] load0playerfuwa = JsonMapper.ToObject<int[]>(str);
            if (load0playerfuwa.Length != 0)
            {
                for (int i = 0; i < load0playerfuwa.Length; i++)
                {
                    for (int j = 0; j < showfuwen.Count; j++)
                    {
                        if (load0playerfuwa[i] == showfuwen[j].transform.GetComponent<fuwenbtn>().number)
                        {
                            Debug.Log(showfuwen[j].transform.GetComponent<fuwenbtn>().number);
                            showfuwen[j].transform.SetParent(player0fuwenMemu.transform.GetChild(i));
                            showfuwen[j].transform.SetSiblingIndex(2);
                            showfuwen[j].transform.GetComponent<RectTransform>().position =
                                player0fuwenMemu.transform.GetChild(i).GetComponent<RectTransform>().position;
                            showfuwen[j].transform.localScale = new Vector3(1, 1, 1);

                            Debug.Log(showfuwen[j].transform.GetComponent<fuwenbtn>().number);


                            player0fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text =
                                showfuwen[j].GetComponent<fuwenbtn>().des;
                            // ShowFuWenColor here also recolors fuwentext and fuwentext2, leaving
                            // them in the color of the last button placed.
                            player0fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().color =
                                ShowFuWenColor(showfuwen[j].GetComponent<fuwenbtn>().colorstr);
                            if (isload == false)
                            {
                                SetFuWenAddValue(
                                    player0fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text,
                                    true, 0);
                            }
                        }
                    }

                    // The in-memory array takes every saved value, placed or not, so a later
                    // myPlayer0Fuwen call starts from the saved layout; playerfuwenNum must be at
                    // least as long as the saved array.
                    playerfuwenNum[i] = load0playerfuwa[i];
                }
            }

            PutOnFuWenT();
        }
    }

    /// <summary>
    /// Same as myPlayer0Fuwen, for player1fuwenMemu and player1fuwenNum, saving to
    /// userdaokuangfw_num.
    /// </summary>
    public void myPlayer1Fuwen()
    {
        for (int i = 0; i < player1fuwenMemu.transform.childCount; i++)
        {
            if (player1fuwenMemu.transform.GetChild(i).transform.childCount > 4)
            {
                player1fuwenNum[i] = player1fuwenMemu.transform.GetChild(i).transform.GetChild(2)
                    .GetComponent<fuwenbtn>().number;
            }
            else
            {
                player1fuwenNum[i] = -1;
            }
        }

        String json = JsonMapper.ToJson(player1fuwenNum);
        loadscence.myuser.userdaokuangfw_num = json;
        loadscence.mSaveUser();
    }

    /// <summary>
    /// Same as LoadPlayer0Fuwen, for player1fuwenMemu, reading userdaokuangfw_num and adding stats
    /// for player 1.
    /// </summary>
    public void LoadPlayer1Fuwen()
    {
        String str = loadscence.myuser.userdaokuangfw_num;
        if (str != "nullfw" && str != null)
        {
            int[] load1playerfuwa = JsonMapper.ToObject<int[]>(str);
            if (load1playerfuwa.Length != 0)
            {
                for (int i = 0; i < load1playerfuwa.Length; i++)
                {
                    for (int j = 0; j < showfuwen.Count; j++)
                    {
                        if (load1playerfuwa[i] == showfuwen[j].transform.GetComponent<fuwenbtn>().number)
                        {
                            Debug.Log(showfuwen[j].transform.GetComponent<fuwenbtn>().number);
                            showfuwen[j].transform.SetParent(player1fuwenMemu.transform.GetChild(i));
                            showfuwen[j].transform.SetSiblingIndex(2);
                            showfuwen[j].transform.GetComponent<RectTransform>().position =
                                player1fuwenMemu.transform.GetChild(i).GetComponent<RectTransform>().position;
                            showfuwen[j].transform.localScale = new Vector3(1, 1, 1);
                            Debug.Log(showfuwen[j].transform.GetComponent<fuwenbtn>().number);
                            player1fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text =
                                showfuwen[j].GetComponent<fuwenbtn>().des;
                            player1fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().color =
                                ShowFuWenColor(showfuwen[j].GetComponent<fuwenbtn>().colorstr);
                            if (isload == false)
                            {
                                SetFuWenAddValue(
                                    player1fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text,
                                    true, 1);
                            }
                        }
                    }

                    player1fuwenNum[i] = load1playerfuwa[i];
                }
            }

            PutOnFuWenT();
        }
    }

    /// <summary>
    /// Same as myPlayer0Fuwen, for player2fuwenMemu and player2fuwenNum, saving to userxuejifw_num.
    /// </summary>
    public void myPlayer2Fuwen()
    {
        for (int i = 0; i < player2fuwenMemu.transform.childCount; i++)
        {
            if (player2fuwenMemu.transform.GetChild(i).transform.childCount > 4)
            {
                player2fuwenNum[i] = player2fuwenMemu.transform.GetChild(i).transform.GetChild(2)
                    .GetComponent<fuwenbtn>().number;
            }
            else
            {
                player2fuwenNum[i] = -1;
            }
        }

        String json = JsonMapper.ToJson(player2fuwenNum);
        loadscence.myuser.userxuejifw_num = json;
        loadscence.mSaveUser();
    }

    /// <summary>
    /// Same as LoadPlayer0Fuwen, for player2fuwenMemu, reading userxuejifw_num and adding stats for
    /// player 2.
    /// </summary>
    public void LoadPlayer2Fuwen()
    {
        String str = loadscence.myuser.userxuejifw_num;
        if (str != "nullfw" && str != null)
        {
            int[] load2playerfuwa = JsonMapper.ToObject<int[]>(str);
            if (load2playerfuwa.Length != 0)
            {
                for (int i = 0; i < load2playerfuwa.Length; i++)
                {
                    for (int j = 0; j < showfuwen.Count; j++)
                    {
                        if (load2playerfuwa[i] == showfuwen[j].transform.GetComponent<fuwenbtn>().number)
                        {
                            showfuwen[j].transform.SetParent(player2fuwenMemu.transform.GetChild(i));
                            showfuwen[j].transform.SetSiblingIndex(2);
                            showfuwen[j].transform.GetComponent<RectTransform>().position =
                                player2fuwenMemu.transform.GetChild(i).GetComponent<RectTransform>().position;
                            showfuwen[j].transform.localScale = new Vector3(1, 1, 1);


                            player2fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text =
                                showfuwen[j].GetComponent<fuwenbtn>().des;
                            player2fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().color =
                                ShowFuWenColor(showfuwen[j].GetComponent<fuwenbtn>().colorstr);
                            if (isload == false)
                            {
                                SetFuWenAddValue(
                                    player2fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text,
                                    true, 2);
                            }
                        }
                    }

                    player2fuwenNum[i] = load2playerfuwa[i];
                }
            }

            PutOnFuWenT();
        }
    }

    /// <summary>
    /// Unequips the button at child 2 of grid: it goes back to fuwenpanel mirrored, its stats are
    /// subtracted for each active character flag, indicators refresh, and only the active
    /// characters' slot arrays are saved. The subtraction parses fuwenbtn.des, while PutOnFuWen
    /// added from the slot label, so the two strings must match for the stats to return to their
    /// earlier values.
    /// </summary>
    public void TakeDownFuWen(GameObject grid)
    {
        GameObject targetfuwen = grid.transform.GetChild(2).gameObject;
        targetfuwen.transform.SetParent(fuwenpanel.transform);
        targetfuwen.transform.localScale = new Vector3(-1, 1, 1);
        if (GameSetting.bairenistrue)
        {
            SetFuWenAddValue(targetfuwen.transform.GetComponent<fuwenbtn>().des, false, 0);
        }

        if (GameSetting.daokuangistrue)
        {
            SetFuWenAddValue(targetfuwen.transform.GetComponent<fuwenbtn>().des, false, 1);
        }

        if (GameSetting.xuejiistrue)
        {
            SetFuWenAddValue(targetfuwen.transform.GetComponent<fuwenbtn>().des, false, 2);
        }

        // PutOnFuWenT runs after the move, so the slot now has four children and shows as empty.
        PutOnFuWenT();
        if (GameSetting.bairenistrue)
        {
            myPlayer0Fuwen();
        }

        if (GameSetting.daokuangistrue)
        {
            myPlayer1Fuwen();
        }

        if (GameSetting.xuejiistrue)
        {
            myPlayer2Fuwen();
        }

        GameSetting.StartPlayerValue();
    }

    /// <summary>
    /// Loads all three characters' slots, then sets isload so later loads in this process do not
    /// add stats again to the static fields, which keep their values between scene loads.
    /// </summary>
    public void LoadPlayerFuWen()
    {
        
        LoadPlayer0Fuwen();
        LoadPlayer1Fuwen();
        LoadPlayer2Fuwen();
        isload = true;
    }

    /// <summary>
    /// Parses a "label+value" description and adds the value to one static stat (isputon true) or
    /// subtracts it. Player 0, 1 and 2 map to the numPlayer1_, numPlayer2_ and numPlayer3_ fields,
    /// and labels are tried against FWdes in order; no match changes nothing. Example:
    /// FWdes[3].text + "+1.5" put on for player 2 moves numPlayer3_wuditime from 4 to 5.5. A
    /// description without '+' makes strings[1] throw.
    /// </summary>
    public void SetFuWenAddValue(string des, bool isputon, int player)
    {
        string[] strings = des.Split('+');
        string numAdded = strings[1];
        // Labels 0, 2, 4, 5 and 6 go through int.Parse, so their values must be whole numbers;
        // labels 1, 3 and 7 use float.Parse and may have decimals such as 1.5 or 0.2.
        if (strings[0] == FWdes[0].text) //最大生命上限
        {
            if (isputon)
            {
                if (player == 0)
                {
                    numPlayer1_MaxlifeValue += int.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_MaxlifeValue += int.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_MaxlifeValue += int.Parse(numAdded);
                }
            }
            else
            {
                if (player == 0)
                {
                    numPlayer1_MaxlifeValue -= int.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_MaxlifeValue -= int.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_MaxlifeValue -= int.Parse(numAdded);
                }
            }
        }
        else if (strings[0] == FWdes[1].text) //生命回复上限
        {
            if (isputon)
            {
                if (player == 0)
                {
                    numPlayer1_lifeRecoverSpeed += float.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_lifeRecoverSpeed += float.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_lifeRecoverSpeed += float.Parse(numAdded);
                }
            }
            else
            {
                if (player == 0)
                {
                    numPlayer1_lifeRecoverSpeed -= float.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_lifeRecoverSpeed -= float.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_lifeRecoverSpeed -= float.Parse(numAdded);
                }
            }
        }
        else if (strings[0] == FWdes[2].text) //交换次数
        {
            if (isputon)
            {
                if (player == 0)
                {
                    numPlayer1_crossnumber += int.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_crossnumber += int.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_crossnumber += int.Parse(numAdded);
                }
            }
            else
            {
                if (player == 0)
                {
                    numPlayer1_crossnumber -= int.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_crossnumber -= int.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_crossnumber -= int.Parse(numAdded);
                }
            }
        }
        else if (strings[0] == FWdes[3].text) //无敌时间
        {
            if (isputon)
            {
                if (player == 0)
                {
                    numPlayer1_wuditime += float.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_wuditime += float.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_wuditime += float.Parse(numAdded);
                }
            }
            else
            {
                if (player == 0)
                {
                    numPlayer1_wuditime -= float.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_wuditime -= float.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_wuditime -= float.Parse(numAdded);
                }
            }
        }
        else if (strings[0] == FWdes[4].text) //白刃玩家技能
        {
            // The three skill labels change only their own character's field; any other player
            // index leaves every stat unchanged, matching PutOnFuWenCheak's rules.
            if (isputon)
            {
                if (player == 0)
                {
                    numPlayer1_bairenskill += int.Parse(numAdded);
                }
            }
            else if (player == 0)
            {
                numPlayer1_bairenskill -= int.Parse(numAdded);
            }
        }
        else if (strings[0] == FWdes[5].text) //刀狂玩家技能
        {
            if (isputon)
            {
                if (player == 1)
                {
                    numPlayer2_daokuangskill += int.Parse(numAdded);
                }
            }
            else if (player == 1)
            {
                numPlayer2_daokuangskill -= int.Parse(numAdded);
            }
        }
        else if (strings[0] == FWdes[6].text) //血祭玩家技能
        {
            if (isputon)
            {
                if (player == 2)
                {
                    numPlayer3_xuejiskill += int.Parse(numAdded);
                }
            }
            else if (player == 2)
            {
                numPlayer3_xuejiskill -= int.Parse(numAdded);
            }
        }
        else if (strings[0] == FWdes[7].text) //冷却时间
        {
            if (isputon)
            {
                if (player == 0)
                {
                    numPlayer1_skillRecoverSpeed += float.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_skillRecoverSpeed += float.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_skillRecoverSpeed += float.Parse(numAdded);
                }
            }
            else
            {
                if (player == 0)
                {
                    numPlayer1_skillRecoverSpeed -= float.Parse(numAdded);
                }

                if (player == 1)
                {
                    numPlayer2_skillRecoverSpeed -= float.Parse(numAdded);
                }

                if (player == 2)
                {
                    numPlayer3_skillRecoverSpeed -= float.Parse(numAdded);
                }
            }
        }

        // Every call ends by logging the stats, whether or not a label matched.
        debugmyvalue();
    }

    /// <summary>
    /// Writes GameSetting's per-player stat values for all three players to the log and changes
    /// nothing.
    /// </summary>
    public void debugmyvalue()
    {
        Debug.Log("Player1*************************************");
        Debug.Log(GameSetting.numPlayer1_MaxlifeValue + "Maxlifevalue");
        Debug.Log(GameSetting.numPlayer1_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(GameSetting.numPlayer1_wuditime + "wuditime");
        Debug.Log(GameSetting.numPlayer1_crossnumber + "crossnumber");
        Debug.Log(GameSetting.numPlayer1_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(GameSetting.numPlayer1_bairenskill + "bairenskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        Debug.Log("Player2*************************************");
        Debug.Log(GameSetting.numPlayer2_MaxlifeValue + "Maxlifevalue");
        Debug.Log(GameSetting.numPlayer2_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(GameSetting.numPlayer2_wuditime + "wuditime");
        Debug.Log(GameSetting.numPlayer2_crossnumber + "crossnumber");
        Debug.Log(GameSetting.numPlayer2_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(GameSetting.numPlayer2_daokuangskill + "daokuangskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        Debug.Log("Player3*************************************");
        Debug.Log(GameSetting.numPlayer3_MaxlifeValue + "Maxlifevalue");
        Debug.Log(GameSetting.numPlayer3_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(GameSetting.numPlayer3_wuditime + "wuditime");
        Debug.Log(GameSetting.numPlayer3_crossnumber + "crossnumber");
        Debug.Log(GameSetting.numPlayer3_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(GameSetting.numPlayer3_xuejiskill + "xuejiskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
    }

    /// <summary>
    /// Resets all eighteen static stats to the values their initializers give. SetFuWenAddValue
    /// adds onto whatever these fields hold, so adding items again without this reset stacks on the
    /// earlier totals.
    /// </summary>
    public void InitDate()
    {
        numPlayer1_MaxlifeValue = 20;

        numPlayer1_lifeRecoverSpeed = 1.5f;

        numPlayer1_crossnumber = 10;

        numPlayer1_wuditime = 4;

        numPlayer1_bairenskill = 200;

        numPlayer1_skillRecoverSpeed = 0.5f;

        numPlayer2_MaxlifeValue = 20;

        numPlayer2_lifeRecoverSpeed = 1.5f;

        numPlayer2_crossnumber = 10;

        numPlayer2_wuditime = 4;

        numPlayer2_daokuangskill = 10;

        numPlayer2_skillRecoverSpeed = 0.5f;

        numPlayer3_MaxlifeValue = 20;

        numPlayer3_lifeRecoverSpeed = 1.5f;

        numPlayer3_crossnumber = 10;

        numPlayer3_wuditime = 4;

        numPlayer3_xuejiskill = 15;

        numPlayer3_skillRecoverSpeed = 0.5f;
    }
}
