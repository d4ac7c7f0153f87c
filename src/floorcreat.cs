/*
 * Generates an endless track of floor pieces. Each piece carrying this script spawns at most one
 * successor ahead of it, choosing direction, spacing and prefab pool at random under its mode
 * flags, and destroys its parent (or grandparent) once it falls behind the player. The children of
 * every spawned piece go into the static floorlist and movelist, and InstantiateEnmy puts an
 * enemy, a prop from playercontrol.daoju or playercontrol.gb_null on each one, counting them in
 * num_floor. When num_floor reaches num_creatfloor2chushi, Instantiatefloor spawns the next
 * level's prefab from GameManger.gamelevel 100 units further on, and creathunhuo lays an arc of
 * coins and clouds over the gap. In boss scenes BossModeUpdate does the spawning instead, driven
 * by BossManager. All counters and lists are static, so every instance reads and grows the same
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class floorcreat: MonoBehaviour {    
    
    /// <summary>
    /// Boss flags select which block of BossModeUpdate runs on this piece. isZhiNianBoss and
    /// isHengNianBoss also make Start fill the piece's pre-placed spots through BossModecreatfloor.
    /// </summary>
    public bool isChenNianBoss;
    public bool isHengNianBoss;//过年BOSS关卡
    public bool isZhiNianBoss;
    public bool isTanNianBoss;
    public bool isWangNianBoss;
    /// <summary>
    /// Layout flags read by creatfloor, Instantiatefloor and InstantiateEnmy override spacing,
    /// direction or enemy height. isGuMu, isbenghuai and isxuefeng also change which ancestor
    /// TraditionModeUpdate destroys.
    /// </summary>
    public bool isLockRotate;
    public bool isGuMu;
    public bool isFangJian;
    public bool isbenghuai;
    public bool isxuefeng;
    public bool isShanDao;
    public bool isShenDao;
    /// <summary>
    /// Chooses between TraditionModeUpdate and BossModeUpdate for this piece. Start checks
    /// GameManger._instance.isBossScence instead, which is a separate value.
    /// </summary>
    public bool isBossScence;
    /// <summary>
    /// Shared by every instance and never cleared in this class. Its Count caps generation: below 9
    /// in normal play, 15 for ChenNian and 30 for ZhiNian. The tag of its last entry steers the
    /// next layout in creatfloor.
    /// </summary>
    public static List<GameObject> floorlist = new List<GameObject>();
    /// <summary>
    /// Every enemy, prop or gb_null object spawned by either InstantiateEnmy method is appended
    /// here.
    /// </summary>
    public static List<GameObject> enmylist = new List<GameObject>();
    /// <summary>
    /// Every floor object is added here right after it is added to floorlist, so both lists hold
    /// the same objects in the same order.
    /// </summary>
    public static List<GameObject> movelist = new List<GameObject>();

    /// <summary>
    /// ChenNian spawn timer. mTime accumulates Time.deltaTime, which inside FixedUpdate equals the
    /// fixed step. When mTime passes mTagetTime a piece is spawned and the target is rerolled
    /// between 0.1 and 1 seconds, so the first piece comes after 0.6 s.
    /// </summary>
    private float mTime;
    private float mTagetTime = 0.6f;
    private float mAddSpeed;
    public GameObject floor_boss;
    public GameObject Boss;
    /// <summary>
    /// Placed on non-jump pieces. Start may swap it for the New Year variant, and InstantiateEnmy
    /// may replace its own copy with a prop on a given call.
    /// </summary>
    public GameObject enmy;
    /// <summary>
    /// Counts InstantiateEnmy calls made outside XueLian mode. It drives the first-run guide phases
    /// (below 20, then 20 to 39) and the level switch in Instantiatefloor.
    /// </summary>
    public static int num_floor = 0;//创建数量
    public static int num_creatboss = 999999999;//创建boss数量
    /// <summary>
    /// Level-switch threshold. When num_floor reaches it, Instantiatefloor loads the next level and
    /// raises the threshold by num_creatfloor2add, so with the defaults the switches happen at 150,
    /// 300, 450 and so on.
    /// </summary>
    public static int num_creatfloor2chushi = 150;//创建数量
    public static int num_creatfloor2add = 150; //创建数量叠加
    /// <summary>
    /// Counts turning or jumping placements. creatfloor increments it on those placements; once it
    /// exceeds 1, the next call forces another turn or jump and resets it to 0.
    /// </summary>
    public static int foward = 0;
    /// <summary>
    /// Each is decremented once per creatfloor call during its matching first-run guide phase.
    /// </summary>
    public static int help_attack_num = 10; //帮助攻略次数
    public static int help_jump_num = 10; //帮助攻略次数

    /// <summary>
    /// current_num_creat counts every object spawned by either InstantiateEnmy method. num_creat
    /// takes a snapshot of it at each level switch.
    /// </summary>
    public static int num_creat = 0;
    public static int current_num_creat = 0;
    /// <summary>
    /// Set once this piece has attempted its successor, so each piece spawns at most one. It stays
    /// false while floorlist is at its cap, which lets the piece retry every physics step.
    /// </summary>
    public bool iscreat = false;
    /// <summary>
    /// Prefab pools picked by floorLeiXinNum in creatfloor: 0 uses floorprefab_1, 1 uses
    /// floorprefab_2 and 2 uses floorprefab_3. Each pool must hold at least one prefab, because
    /// creatfloor indexes all three on every call.
    /// </summary>
    public GameObject[] floorprefab_1;
    public GameObject[] floorprefab_2;
    public GameObject[] floorprefab_3;
    public int num;
    public bool propenable = false;

    // 新增
	public static float a = 0;
    
    /// <summary>
    /// afloor is the piece spawned by every boss mode; bfloor is spawned only by ChenNian.
    /// </summary>
    public GameObject afloor;
    public GameObject bfloor;
    public GameObject cfloor;

    /// <summary>
    /// TanNian/WangNian geometry. TanLanBossLenh is the z step between pieces (one step, or two
    /// steps for a jump gap) and also the unit of the spawn distance. TanLanBossX and TanLanBossY
    /// are the sideways and vertical offsets.
    /// </summary>
    public float TanLanBossLenh = 4.5f;
    public float TanLanBossX = 0.2f;
    public float TanLanBossY = 0.1f;
    static bool TanLanCurve = false;

    /// <summary>
    /// Spots that BossModecreatfloor fills instead of this piece's children when isHengNianBoss is
    /// set.
    /// </summary>
    public List<GameObject> HenNianEnemy;
    /// <summary>
    /// Runs once per piece. It clears iscreat, may swap the enemy prefab for New Year, and for
    /// ZhiNian or HengNian fills the spots already on the piece.
    /// </summary>
    void Start() {
		iscreat = false;
        if(GameSetting.isNewYear && !GameManger._instance.isBossScence)
        {
            // Random.Range with int bounds excludes the upper bound, so this is a 50/50 pick
            // between the two enemy prefabs.
            if(UnityEngine.Random.Range(0,2) == 0)
            {
                enmy = GameManger._instance.enemyNianShou;
            }
            else
            {
                enmy = GameManger._instance.enemy;
            }
        }       
        if (isZhiNianBoss || isHengNianBoss)
        {
            BossModecreatfloor();
        }
    }
    /// <summary>
    /// Both modes are called every physics step, but each does work only when isBossScence matches
    /// it, so only one is active.
    /// </summary>
    private void FixedUpdate()
    {
        TraditionModeUpdate();
        BossModeUpdate();
    }

    /// <summary>
    /// Spawns the successor once floorlist has room, then removes this piece's hierarchy once the
    /// piece is more than 10 units behind the player on z.
    /// </summary>
    public void TraditionModeUpdate()//传统模式
    {
        if (!isBossScence)
        {
            if (!iscreat)
            {
                if (floorlist.Count < 9)
                {
                    creatfloor();
                    // Set even when creatfloor places nothing, so each piece makes only one
                    // attempt.
                    iscreat = true;

                }

            }

            // Example: with the player at z 50 and the piece at z 39, the difference is -11, so
            // the piece is destroyed.
            if (gameObject.transform.position.z - playercontrol._instance.transform.position.z < -10f)
            {
                // && binds tighter than ||, so this reads as (tag xiaokuai and isGuMu) or
                // isbenghuai or isxuefeng. In those cases the grandparent is destroyed instead of
                // the parent.
                if (gameObject.CompareTag("xiaokuai") && isGuMu || isbenghuai||isxuefeng)
                {
                    Destroy(gameObject.transform.parent.parent.gameObject);
                }
                else
                {
                    Destroy(gameObject.transform.parent.gameObject);
                }


            }
        }

    }
    /// <summary>
    /// Per-boss spawning, active only while the boss is alive. Each flag block spawns the next
    /// piece and destroys pieces the player has passed.
    /// </summary>
    public void BossModeUpdate()
    {
        if (isBossScence && BossManager._instance.bossLifeValue > 0)
        {
            if (isChenNianBoss)
            {
                
                mTime += Time.deltaTime;
                if (mTime > mTagetTime)
                {
                    // The next interval is rolled before the spawn; mTime is reset at the end
                    // whether or not a piece was placed.
                    mTagetTime = Random.Range(0.1f, 1f);

                    Vector3 pos = transform.position;

                    GameObject creatgb;
                    // Every ChenNian piece starts from (0, 3, -90). lenhNum is 1 or 2 and lenh is
                    // 0, so both branches keep x at 0.
                    Vector3 creatFloorPos = new Vector3(0, 3, -90);
                    float lenh = 0;
                    int lenhNum = Random.Range(1,3);
                    int floorLeiXinNum = Random.Range(0, 2);

                    if (lenhNum == 0) {
                        creatFloorPos = new Vector3(0, creatFloorPos.y, creatFloorPos.z);
                    }else if(lenhNum == 1)
                    {
                        creatFloorPos = new Vector3(lenh, creatFloorPos.y, creatFloorPos.z);
                    }else if(lenhNum == 2)
                    {
                        creatFloorPos = new Vector3(-lenh, creatFloorPos.y, creatFloorPos.z);
                    }

                    // No piece is placed while 15 or more floors are registered, but the timer
                    // still resets.
                    if (floorlist.Count < 15)
                    {
                        // floorLeiXinNum 0 spawns afloor carrying gb_null as a jump piece; 1
                        // spawns bfloor carrying an enemy.
                        if (floorLeiXinNum == 0)
                        {
                            creatgb = Instantiate(afloor, creatFloorPos, Quaternion.identity);
                            BossModeChenNianCreatFloor(true, creatgb);
                        }
                        else
                        {
                            creatgb = Instantiate(bfloor, creatFloorPos, Quaternion.identity);
                            BossModeChenNianCreatFloor(false, creatgb);
                        }
                    }

                    mTime = 0;
                }

            }
            // ZhiNian stacks upward: the next afloor goes 13.74 above this piece at x 0, z 0, up
            // to 30 registered floors.
            if (isZhiNianBoss)
            {
                if (!iscreat)
                {
                    if (floorlist.Count < 30)
                    {
                        Instantiate(afloor, new Vector3(0, transform.position.y + 13.74f, 0), Quaternion.identity);
                        iscreat = true;

                    }

                }

                // Only after spawning, the parent is removed once this piece is more than 30 units
                // above the player.
                if (iscreat && transform.position.y - playercontrol._instance.transform.position.y > 30)
                {
                    Destroy(gameObject.transform.parent.gameObject);
                }
            }

            // TanNian pieces are laid toward negative z. A successor spawns once the boss target
            // is more than 1.5 steps past this piece; with the default 4.5, that means targetPos.z
            // is below z - 6.75.
            if (isTanNianBoss)
            {
                if (!iscreat)
                {
                    if(BossManager._instance.targetPos.transform.position.z - transform.position.z < -TanLanBossLenh*1.5f)
                    {
                        // lenghNum picks offsets from the parent: centre, (+X,+Y), (-X,-Y), (0,+Y)
                        // or (0,-Y). floorLeixingNum 0 places the piece one step on with an enemy;
                        // 1 places it two steps on with gb_null, leaving a gap. Example: a parent
                        // at (0,0,-20) with lenghNum 1 and type 1 gives (0.2, 0.1, -29).
                        int lenghNum = Random.Range(0,5);
                        int floorLeixingNum = Random.Range(0,2);
                        GameObject creatfloor = null;
                        //中间
                        if(lenghNum == 0)
                        {
                            if(floorLeixingNum == 0)
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x,transform.parent.transform.position.y,
                                    transform.parent.transform.position.z - TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(false,creatfloor);
                            }else
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x,transform.parent.transform.position.y,
                                    transform.parent.transform.position.z - 2*TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(true,creatfloor);
                            }
                        }
                        //右上坡
                        if(lenghNum == 1)
                        {
                            if(floorLeixingNum == 0)
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x + TanLanBossX,transform.parent.transform.position.y + TanLanBossY,
                                    transform.parent.transform.position.z - TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(false,creatfloor);
                            }else
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x + TanLanBossX,transform.parent.transform.position.y + TanLanBossY,
                                    transform.parent.transform.position.z - 2*TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(true,creatfloor);
                            }
                        }
                        //右下坡
                        if(lenghNum == 2)
                        {
                            if(floorLeixingNum == 0)
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x - TanLanBossX,transform.parent.transform.position.y - TanLanBossY,
                                    transform.parent.transform.position.z - TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(false,creatfloor);
                            }else
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x - TanLanBossX,transform.parent.transform.position.y - TanLanBossY,
                                    transform.parent.transform.position.z - 2*TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(true,creatfloor);
                            }
                        }
                        //左上
                        if(lenghNum == 3)
                        {
                            if(floorLeixingNum == 0)
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x ,transform.parent.transform.position.y + TanLanBossY,
                                    transform.parent.transform.position.z - TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(false,creatfloor);
                            }else
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x ,transform.parent.transform.position.y + TanLanBossY,
                                    transform.parent.transform.position.z - 2*TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(true,creatfloor);
                            }
                        }
                        //左下
                        if(lenghNum == 4)
                        {
                            if(floorLeixingNum == 0)
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x ,transform.parent.transform.position.y - TanLanBossY,
                                    transform.parent.transform.position.z - TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(false,creatfloor);
                            }else
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x ,transform.parent.transform.position.y - TanLanBossY,
                                    transform.parent.transform.position.z - 2*TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(true,creatfloor);
                            }
                        }
                        // lenghNum covers 0 to 4, so creatfloor is always assigned before its
                        // position is recorded in BossManager.
                        iscreat = true;

                        BossManager._instance.TanNianCreatNum++;
                        BossManager._instance.TanNianLastPos = creatfloor.transform.position;
                    }
                }

                // Removes the parent once this piece's z exceeds the player's by more than 15.
                if(transform.position.z - playercontrol._instance.transform.position.z > 15 )
                {
                    Destroy(transform.parent.gameObject);
                }

            }

            // WangNian spawns later than TanNian, once the target is more than two steps past (9
            // units with the defaults), and it keeps the height constant.
            if (isWangNianBoss)
            {
                if(!iscreat)
                {
                    if(BossManager._instance.targetPos.transform.position.z - transform.position.z < -TanLanBossLenh*2f)
                    {
                        int lenghNum = Random.Range(0,3);
                        int floorLeixingNum = Random.Range(0,2);

                        GameObject creatfloor = null;

                        //生成下一块在右边
                        if(transform.parent.transform.position.x >= TanLanBossX)
                        {
                            int koufengTiaojian = Random.Range(0,3);
                            if(koufengTiaojian == 0)
                            {
                                lenghNum = 0;
                            }
                            if(koufengTiaojian == 1)
                            {
                                lenghNum = 2;
                            }
                            if(koufengTiaojian == 2)
                            {
                                lenghNum = 3;  
                            }
                        }
                        //下块在左边
                        if(transform.parent.transform.position.x <= -TanLanBossX)
                        {
                            int koufengTiaojian = Random.Range(0,2);
                            if(koufengTiaojian == 0)
                            {
                                lenghNum = 0;
                            }
                            if(koufengTiaojian == 1)
                            {
                                lenghNum = 1;
                            }
                            if(koufengTiaojian == 2)
                            {
                                lenghNum = 3;
                            }
                        }


                        //中间
                        if(lenghNum == 0)
                        {
                            creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x,transform.parent.transform.position.y,
                                    transform.parent.transform.position.z - TanLanBossLenh ),Quaternion.identity);
                            BossModeWangNianCreatFloor(false,creatfloor);
                            
                        }
                        //右
                        if(lenghNum == 1)
                        {
                            if(floorLeixingNum == 0)
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x + TanLanBossX,transform.parent.transform.position.y,
                                    transform.parent.transform.position.z - TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(false,creatfloor);
                            }else
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x + TanLanBossX,transform.parent.transform.position.y,
                                    transform.parent.transform.position.z - 2*TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(true,creatfloor);
                            }
                        }

                        //左
                        if(lenghNum == 2)
                        {
                            if(floorLeixingNum == 0)
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x - TanLanBossX,transform.parent.transform.position.y,
                                    transform.parent.transform.position.z - TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(false,creatfloor);
                            }else
                            {
                                creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x - TanLanBossX,transform.parent.transform.position.y,
                                    transform.parent.transform.position.z - 2*TanLanBossLenh ),Quaternion.identity);
                                BossModeWangNianCreatFloor(true,creatfloor);
                            }
                        }
                        //左下
                        if(lenghNum == 3)
                        {
                            creatfloor = Instantiate(afloor,new Vector3(transform.parent.transform.position.x - TanLanBossX ,transform.parent.transform.position.y,
                                transform.parent.transform.position.z - 2*TanLanBossLenh ),Quaternion.identity);
                            BossModeWangNianCreatFloor(true,creatfloor);
                        }

                        iscreat = true;

                        BossManager._instance.WangNianCreatNum++;
                        // WangNian writes the same TanNianLastPos field that TanNian uses.
                        BossManager._instance.TanNianLastPos = creatfloor.transform.position;
                    }
                }

                // Same pass-out rule as TanNian, with a 13-unit margin.
                if(transform.position.z - playercontrol._instance.transform.position.z > 13 )
                {
                    Destroy(transform.parent.gameObject);
                }


            }
        }
    }

    public void BossModeStart()
    {
        
    }

    /// <summary>
    /// Outside boss scenes this does nothing. Otherwise each spot gets a 50/50 choice of gb_null or
    /// the enemy at the spot's own height and is registered. HengNian uses the HenNianEnemy spots;
    /// other bosses use this piece's direct children.
    /// </summary>
    public void BossModecreatfloor()
    {
        if(isBossScence)
        {
            if (!isHengNianBoss)
            {
                for(int i=0;i<transform.childCount;i++)
                {
                    if(Random.Range(0,2) == 0)
                    {
                        BossModeInstantiateEnmy(transform.GetChild(i).gameObject,playercontrol._instance.gb_null,transform.GetChild(i).gameObject.transform.position.y); //末加随机时代码，只是当fristopengame=1时产生道具
                    }
                    else{
                        BossModeInstantiateEnmy(transform.GetChild(i).gameObject,enmy,transform.GetChild(i).gameObject.transform.position.y);
                    }
                    floorlist.Add(transform.GetChild(i).gameObject);
                    movelist.Add(transform.GetChild(i).gameObject);
                }
            }
            else{
                for(int i=0;i<HenNianEnemy.Count;i++)
                {
                    if(Random.Range(0,2) == 0)
                    {
                        BossModeInstantiateEnmy(HenNianEnemy[i].gameObject,playercontrol._instance.gb_null,HenNianEnemy[i].gameObject.transform.position.y); //末加随机时代码，只是当fristopengame=1时产生道具
                    }
                    else{
                        BossModeInstantiateEnmy(HenNianEnemy[i].gameObject,enmy,HenNianEnemy[i].gameObject.transform.position.y);
                    }
                    floorlist.Add(HenNianEnemy[i].gameObject);
                    movelist.Add(HenNianEnemy[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Shared by TanNian and WangNian. The placement spot is the new piece's first grandchild
    /// (child 0 of child 0), which must exist. A jump piece gets gb_null and others get the enemy,
    /// at the spot's own height.
    /// </summary>
    public void BossModeWangNianCreatFloor(bool isjump,GameObject targetGb)
    {
        if (!isjump)
        {
            BossModeInstantiateEnmy(targetGb.transform.GetChild(0).GetChild(0).gameObject,enmy,
            targetGb.transform.GetChild(0).GetChild(0).gameObject.transform.position.y);
        }
        else{
            BossModeInstantiateEnmy(targetGb.transform.GetChild(0).GetChild(0).gameObject,playercontrol._instance.gb_null,
            targetGb.transform.GetChild(0).GetChild(0).gameObject.transform.position.y);
        }
        floorlist.Add(targetGb.transform.GetChild(0).GetChild(0).gameObject);
        movelist.Add(targetGb.transform.GetChild(0).GetChild(0).gameObject);

    }

    /// <summary>
    /// ChenNian places on the new piece itself with height 0. BossModeInstantiateEnmy then parents
    /// the object to the piece at local zero, so the height has no effect.
    /// </summary>
    public void BossModeChenNianCreatFloor(bool isjump, GameObject targetGb)
    {
        if (!isjump)
        {
            BossModeInstantiateEnmy(targetGb.transform.gameObject, enmy,0);
        }
        else
        {
            BossModeInstantiateEnmy(targetGb.transform.gameObject, playercontrol._instance.gb_null,0);
        }
        floorlist.Add(targetGb.gameObject);
        movelist.Add(targetGb.gameObject);
    }

    /// <summary>
    /// Decides where the successor goes and which prefab it uses, then hands off to
    /// Instantiatefloor. The random rolls come first and are then overridden in order: last piece's
    /// tag, pool-1 index, the foward counter, first-run guide, guzhen prefabs, then mode flags; a
    /// later override wins. Finally floorPos selects the middle, left or right table.
    /// </summary>
    public void creatfloor()
    {
        float floorPos = 0;
        // floorPos is this piece's world x, measured from the parent toward the centre. Examples:
        // parent x 1.5 with local x ±1.5 gives 0 (middle table); parent 1.5 with local 0 gives
        // 1.5; parent -1.5 with local 0 gives -1.5. Outside -5..5 no table matches and nothing is
        // spawned.
        if (transform.parent.position.x >= 0)
        {
            floorPos = transform.parent.position.x - Mathf.Abs(transform.localPosition.x);
        }
        else if (transform.parent.position.x <= 0)
        {
            floorPos = transform.parent.position.x + Mathf.Abs(transform.localPosition.x);
        }

		// Base rolls: leftOrRight 0..4, where 0 is straight, 1 and 3 shift -x, 2 and 4 shift +x,
		// and 3 and 4 are jumps. lenhNum 0..2 is used by the side tables, and floorLeiXinNum 0..2
		// picks the pool.
		int leftOrRight = Random.Range(0, 5);
		int lenhNum = Random.Range(0,3);
        int floorLeiXinNum = Random.Range(0, 3);
        int floorPrefabNum_1 = Random.Range(0, floorprefab_1.Length);//一般情况的生成
        int floorPrefabNum_2 = Random.Range(0, floorprefab_2.Length);//机关的生成
        int floorPrefabNum_3 = Random.Range(0, floorprefab_3.Length);//机关的生成
        // lenh_x is the sideways shift and lenh_y the forward z step passed as length; jumps use
        // three times lenh_y.
        float lenh_x = 1.5f;//x方向移动距离
        float lenh_y = 1.25f;//z方向移动距离

        //默认生成一般板块
        GameObject targetFloor_1 = floorprefab_1[floorPrefabNum_1];
        GameObject targetFloor_2 = floorprefab_2[floorPrefabNum_2];
        GameObject targetFloor_3 = floorprefab_3[floorPrefabNum_3];
        if (floorlist.Count > 0)
        {
            // After a piece tagged xiaokuai, the next placement is forced to a jump (3 or 4,
            // lenhNum 2).
            if (floorlist[floorlist.Count - 1].CompareTag("xiaokuai"))
            {
                leftOrRight = Random.Range(3, 5);
                lenhNum = 2;
            }
        }
        // The last two prefabs of floorprefab_1 also force a jump; with only one or two prefabs in
        // the pool, every index qualifies.
        if (floorPrefabNum_1 == floorprefab_1.Length - 1 || floorPrefabNum_1 == floorprefab_1.Length - 2)
        {
            leftOrRight = Random.Range(3, 5);
            lenhNum = 2;
        }
        // Two or more counted placements force a turn or jump and reset the counter, while prefab
        // indices 4 and 5 still force a jump.
        if (foward > 1)
        {
            leftOrRight = Random.Range(1, 5);//向左或右
            lenhNum = Random.Range(1, 3);//该方向的小块数量
            foward = 0;
            if (floorPrefabNum_1 == 4 || floorPrefabNum_1 == 5)
            {
                leftOrRight = Random.Range(3, 5);
                lenhNum = 2;
            }
        }
        // First-run guide (PlayerPrefs fristopengame not 1). The first 20 counted objects use
        // placements 0 to 2 with the first basic prefab, the next 20 force jumps, and from 40 on
        // the normal rolls stand.
        if (PlayerPrefs.GetInt("fristopengame", 0) != 1)
        {
            if (num_floor < 20)
            {
                leftOrRight = Random.Range(0, 3);
                lenhNum = Random.Range(0, 2);
                floorLeiXinNum = 0;
                targetFloor_1 = floorprefab_1[0];
                help_attack_num--;
            }
            else if (num_floor >= 20 && num_floor < 40)
            {
                leftOrRight = Random.Range(3, 5);
                lenhNum = 2;
                floorLeiXinNum = 0;
                help_jump_num--;
            }
        }
        // For guzhen prefabs, the Range(1,5) roll is replaced by 0, 3 or 4, lenhNum by 0 or 2, and
        // the forward step becomes 2. floorLeiXinNum becomes 1, though some branches below switch
        // guzhen to 2.
        if (targetFloor_1.CompareTag("guzhen"))
        {
            leftOrRight = Random.Range(1, 5);
            lenh_x = 1.5f;
            lenh_y = 2f;
            int leftOrRightNum = Random.Range(0, 3);
            if (leftOrRightNum == 0)
            {
                leftOrRight = 0;
            }
            else if (leftOrRightNum == 1)
            {
                leftOrRight = 3;
            }
            else if(leftOrRightNum == 2)
            {
                leftOrRight = 4;
            }
            int lenhNumNum = Random.Range(0, 2);
            if (lenhNumNum == 0)
            {
                lenhNum = 0;
            }
            else if (lenhNumNum == 1)
            {
                lenhNum = 2;
            }
            floorLeiXinNum = 1;
        }

        // GuMu always uses the middle table with a 10-unit step, picking 50/50 between the first
        // basic prefab and a floorprefab_2 prefab. After a xiaokuai piece the placement becomes a
        // straight jump (5).
        if (isGuMu)
        {
            floorPos = 0;
            lenh_y = 10;
            if (Random.Range(0, 2) == 0)
            {
                leftOrRight = 0;
                targetFloor_1 = floorprefab_1[0];
                if (floorlist.Count > 0)
                {
                    if (floorlist[floorlist.Count - 1].CompareTag("xiaokuai"))
                    {
                        leftOrRight = 5;
                    }
                }
            }
            else
            {
                leftOrRight = 0;
                targetFloor_1 = floorprefab_2[floorPrefabNum_2];
                if (floorlist.Count > 0)
                {
                    if (floorlist[floorlist.Count - 1].CompareTag("xiaokuai"))
                    {
                        leftOrRight = 5;
                    }
                }
            }
        }
        // FangJian uses the middle table with a 2.5 step, 50/50 straight or straight jump; the
        // jump doubles the step below.
        if (isFangJian)
        {
            floorPos = 0;
            lenh_y = 2.5f;
            if (Random.Range(0, 2) == 0)
            {
                leftOrRight = 0;
            }
            else
            {
                leftOrRight = 5;
            }
        }
        // Spacing overrides run in this order, so with several flags set the later one wins.
        // Example: isLockRotate plus isShanDao ends with lenh_x 2 and lenh_y 4.
        if (isbenghuai)
        {
            lenh_x = 2;
            lenh_y = 2.5f;
        }
        if (isLockRotate)
        {
            floorLeiXinNum = 0;
            lenh_x = 2.5f;
            lenh_y = 2.5f;
        }
        if (isShanDao)
        {
            lenh_x = 2;
            lenh_y = 4;
        }
        if(isShenDao)
        {
            lenh_x = 2;
        }
        // The tutorial keeps the basic pool, except where a branch below sets the pool for guzhen
        // prefabs.
        if (GameSetting.isJiaoCheng)
        {
            floorLeiXinNum = 0;
        }


        // Middle table: each direction calls Instantiatefloor with the x shift, a small fixed y,
        // the z distance, the prefab, enemy height 0 and a y rotation of 0, 120 or 240.
        if (floorPos == 0)//中间安排
        {
            //都直线
            if(leftOrRight == 0)
            {
                // Straight placement does not increment foward.
                Instantiatefloor(false, 0, 0.0017f, lenh_y, targetFloor_1,enmy,0,0);
            }
            // Value 5 is a straight jump. FangJian doubles its step, so with lenh_y 2.5 the gap is
            // 5.
            if(isFangJian)
            {
                if(leftOrRight == 5)
                {
                    Instantiatefloor(true,0,0.0017f,2*lenh_y,targetFloor_1,enmy,0,0);
                }
            }
            else
            {
                if (leftOrRight == 5)
                {
                    Instantiatefloor(true, 0, 0.0017f, lenh_y, targetFloor_1,enmy,0,0);
                }
            }
            
            //左下角
            if (leftOrRight == 1)
            {
                if (floorLeiXinNum == 0)
                {
                    Instantiatefloor(false, -lenh_x, 0.0016f, lenh_y, targetFloor_1,enmy,0,0);
                }
                else if (floorLeiXinNum == 1)
                {
                    Instantiatefloor(false, -lenh_x, 0.00015f, lenh_y, targetFloor_2,enmy,0,0);
                }
                else if (floorLeiXinNum == 2)
                {
					Instantiatefloor(false, -lenh_x, 0.0014f, lenh_y, targetFloor_3,enmy,0,120f);
                }
                foward++;
            }
            //左起跳
            if (leftOrRight == 3)
            {
                //标志为是不是谷底
                if(targetFloor_1.CompareTag("guzhen"))
                {
                    floorLeiXinNum = 2;
                }
                if (floorLeiXinNum == 0)
                {
                    Instantiatefloor(true, -lenh_x, 0.0013f, 3 * lenh_y, targetFloor_1,enmy,0,0);
                }
                else if (floorLeiXinNum == 1)
                {
                    Instantiatefloor(true, -lenh_x, 0.0012f, 3 * lenh_y, targetFloor_2,enmy,0,0);
                }
                else if (floorLeiXinNum == 2)
                {
                    if(targetFloor_1.CompareTag("guzhen"))
                    {
                        Instantiatefloor(true, -2 * lenh_x, 0.0011f, 3 * lenh_y, targetFloor_3,enmy,0,120f);
                    }
                    else
                    {
                        Instantiatefloor(true, -lenh_x, 0.0011f, 3 * lenh_y, targetFloor_3,enmy,0,120f);
                    }
                }
                foward++;
            }
            //右下角
            if (leftOrRight == 2)
            {
                if (floorLeiXinNum == 0)
                {
                    Instantiatefloor(false, lenh_x, 0.001f, lenh_y, targetFloor_1,enmy,0,0);
                }
                else if (floorLeiXinNum == 1)
                {
                    Instantiatefloor(false, lenh_x, 0.009f, lenh_y, targetFloor_2,enmy,0,240f);
                }
                else if (floorLeiXinNum == 2)
                {
                    Instantiatefloor(false, lenh_x, 0.008f, lenh_y, targetFloor_3,enmy,0,0);

                }
                foward++;
            }
            //右起跳
            if (leftOrRight == 4)
            {
                if (floorLeiXinNum == 0)
                {
                    Instantiatefloor(true, lenh_x, 0.002f, 3 * lenh_y, targetFloor_1,enmy,0,0);
                }
                else if (floorLeiXinNum == 1)
                {
                    Instantiatefloor(true, lenh_x, 0.0002f, 3 * lenh_y, targetFloor_2, enmy,0,240f);
                }
                else if (floorLeiXinNum == 2)
                {
                    //标志为是不是谷底
                    if(targetFloor_1.CompareTag("guzhen"))
                    {
                        Instantiatefloor(true, 2 * lenh_x, 0.0001f, 3 * lenh_y, targetFloor_3, enmy,0,0);
                    }
                    else
                    {
                        Instantiatefloor(true, lenh_x, 0.0001f, 3 * lenh_y, targetFloor_3, enmy,0,0);
                    }
                    
                }
                foward++;
            }
        }
        else if (floorPos <= 5 && floorPos > 0)//左边
        {
            //安排l型道路
            if (lenhNum == 0)
            {
                if (floorLeiXinNum == 0)
                {
                    Instantiatefloor(false, 0, 0.004f, lenh_y, targetFloor_1,enmy,0,0);
                }
                else if (floorLeiXinNum == 1)
                {
                    Instantiatefloor(false, 0, 0.003f, lenh_y, targetFloor_2, enmy,0,240f);
                }
                else if (floorLeiXinNum == 2)
                {
                    Instantiatefloor(false, 0, 0.005f, lenh_y, targetFloor_3, enmy,0,0);

                }
                foward++;
            }
            //安排直线道路
            if (lenhNum == 1)
            {
                Instantiatefloor(false, -lenh_x, 0.0003f, lenh_y, targetFloor_1, enmy,0,0);
            }
            //安排跳跃道路
            if (lenhNum == 2)
            {
                //标志为是不是谷底
                if (targetFloor_1.CompareTag("guzhen"))
                {
                    Instantiatefloor(true, -2*lenh_x, 0.0004f, 3 * lenh_y, targetFloor_1, enmy,0,0);
                }
                else
                {
                    Instantiatefloor(true, -lenh_x, 0.0004f, 3 * lenh_y, targetFloor_1, enmy,0,0);
                }
            }
        }
        else if (floorPos >= -5 && floorPos < 0)//右边
        {
            //安排l型道路
            if (lenhNum == 0)
            {
                //标志为是不是谷底
                if(targetFloor_1.CompareTag("guzhen"))
                {
                    floorLeiXinNum = 2;
                }
                if (floorLeiXinNum == 0)
                {
                    Instantiatefloor(false, 0, 0.01f, lenh_y, targetFloor_1, enmy,0,0);
                }
                else if (floorLeiXinNum == 1)
                {
                    Instantiatefloor(false, 0, 0.001f, lenh_y, targetFloor_2, enmy,0,0);
                }
                else if (floorLeiXinNum == 2)
                {
                    Instantiatefloor(false, 0, 0.0002f, lenh_y, targetFloor_3, enmy,0,120f);

                }
                foward++;
            }
            //安排直线道路
            if (lenhNum == 1)
            {
                Instantiatefloor(false, lenh_x, 0.0003f, lenh_y, targetFloor_1, enmy,0,0);
            }
            //安排跳跃道路
            if (lenhNum == 2)
            {
                //标志为是不是谷底
                if(targetFloor_1.CompareTag("guzhen"))
                {
                    Instantiatefloor(true, 2*lenh_x, 0.0004f, 3 * lenh_y, targetFloor_1, enmy,0,240f);
                }
                else
                {
                    Instantiatefloor(true, lenh_x, 0.0004f, 3 * lenh_y, targetFloor_1, enmy,0,0);
                }
            }
        }
    }
    /// <summary>
    /// Spawns one piece at z = parent z + this piece's local z + length and x = creatfloor's
    /// floorPos + width, with y = higth and y rotation roation_y. It then registers the piece's
    /// children and places enemies, using gb_null for the first spot of jump pieces. Once num_floor
    /// has reached num_creatfloor2chushi, the call becomes a level switch instead.
    /// </summary>
    public void Instantiatefloor(bool isjump, float width, float higth, float length, GameObject floor,GameObject enmy,float enmyhight,float roation_y)
    {
        GameObject duizhan = null;
        float floorpianzhuan = 0;
        // guzhen prefabs turn a 120-degree rotation into 0 and 240 into 180.
        if(floor.CompareTag("guzhen"))
        {
            if(roation_y == 120f)
            {
                Debug.Log("666666666666666666666666");
                roation_y = 0;
            }
            else if(roation_y == 240f)
            {
                roation_y = 180;
            }
        }
        // Before the threshold, FangJian tilts the piece's first child by a random -35..35 degrees
        // about z.
        if (isFangJian && num_floor < num_creatfloor2chushi)
        {
            floorpianzhuan = Random.Range(-35f, 35f);
        }
        // Level switch: this call spawns GameManger.gamelevel[chooeslevel_num + 1] 100 units
        // further on, treats it as a jump, sets the target sky colour and advances
        // chooeslevel_num, wrapping to -1 after the last index. Example: with 4 levels and
        // chooeslevel_num 2, gamelevel[3] is used and the index becomes -1, so the next switch
        // uses gamelevel[0].
        if (num_floor >= num_creatfloor2chushi)
        {
            num_creat = current_num_creat;
            roation_y = 0;
            Debug.Log("666666666666666666666666");
            if (GameSetting.chooeslevel_num + 1 == 3)
            {
                floor = GameManger._instance.gamelevel[GameSetting.chooeslevel_num + 1];
                GameManger._instance.targetSkycolor = GameManger._instance.Skycolor[GameSetting.chooeslevel_num + 1];
            }
            else
            {
                floor = GameManger._instance.gamelevel[GameSetting.chooeslevel_num + 1];
                GameManger._instance.targetSkycolor = GameManger._instance.Skycolor[GameSetting.chooeslevel_num + 1];
            }

            length = length + 100;
            isjump = true;
            if (GameSetting.chooeslevel_num + 1 == GameManger._instance.gamelevel.Length - 1)
            {
                GameSetting.chooeslevel_num = -1;
            }
            else
            {
                GameSetting.chooeslevel_num++;
            }

            // The arc is 5 shorter than the distance to the new piece for level index 6, and 1.5
            // shorter otherwise.
            if (GameSetting.chooeslevel_num == 6)
            {
                creathunhuo(length - 5);
            }
            else
            {
                creathunhuo(length - 1.5f);

            }
        }        
        // FangJian pieces are centred at x 0, and the tilt goes on child 0 rather than on the
        // piece.
        if (isFangJian && num_floor < num_creatfloor2chushi)
        {
            duizhan = Instantiate(floor, new Vector3(0, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, 0)));
            duizhan.transform.GetChild(0).eulerAngles = new Vector3(0, 0, floorpianzhuan);

        }
        else if (transform.parent.position.x >= 0)
        {
            // The switched level always starts at x -1.5, and the threshold moves on by
            // num_creatfloor2add.
            if (num_floor >= num_creatfloor2chushi)
            {
                duizhan = Instantiate(floor, new Vector3(-1.5f, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, floorpianzhuan)));
                num_creatfloor2chushi = num_creatfloor2chushi + num_creatfloor2add;

            }
            else
            {
                duizhan = Instantiate(floor, new Vector3(transform.parent.position.x - Mathf.Abs(transform.localPosition.x) + width, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, floorpianzhuan)));

            }
        }
        else if (transform.parent.position.x <= 0)
        {
            if (num_floor >= num_creatfloor2chushi)
            {
                duizhan = Instantiate(floor, new Vector3(-1.5f, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, floorpianzhuan)));
                num_creatfloor2chushi = num_creatfloor2chushi + num_creatfloor2add;
            }
            else
            {
                duizhan = Instantiate(floor, new Vector3(transform.parent.position.x + Mathf.Abs(transform.localPosition.x) + width, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, floorpianzhuan)));

            }
        }
        // Non-jump: with several children, each child is registered and gets an enemy. With one
        // child, the spot is that child, or its first child for FangJian. FangJian with several
        // children places every enemy on child 0's first child.
        if (isjump == false)
        {
            if (duizhan.transform.childCount > 1)
            {
                for (int j = 0; j < duizhan.transform.childCount; j++)
                {
                    floorlist.Add(duizhan.transform.GetChild(j).gameObject);
                    movelist.Add(duizhan.transform.GetChild(j).gameObject);
                    if (isFangJian && num_floor < num_creatfloor2chushi)
                    {
                        //刁钻
                        InstantiateEnmy(duizhan.transform.GetChild(0).GetChild(0).gameObject,enmy,enmyhight);
                    }
                    else
                    {
                        InstantiateEnmy(duizhan.transform.GetChild(j).gameObject, enmy,enmyhight);
                    }
                }
            }
            else
            {
                if (isFangJian && num_floor < num_creatfloor2chushi)
                {
                    floorlist.Add(duizhan.transform.GetChild(0).GetChild(0).gameObject);
                    movelist.Add(duizhan.transform.GetChild(0).GetChild(0).gameObject);
                    InstantiateEnmy(duizhan.transform.GetChild(0).GetChild(0).gameObject,enmy,enmyhight);

                }
                else
                {
                    floorlist.Add(duizhan.transform.GetChild(0).gameObject);
                    movelist.Add(duizhan.transform.GetChild(0).gameObject);
                    InstantiateEnmy(duizhan.transform.GetChild(0).gameObject,enmy,enmyhight);
                }
            }
        }
        else
        {
            //防止误差
            if (duizhan.transform.childCount > 1)
            {
                for (int j = 0; j < duizhan.transform.childCount; j++)
                {
                    floorlist.Add(duizhan.transform.GetChild(j).gameObject);
                    movelist.Add(duizhan.transform.GetChild(j).gameObject);
                    if (j == 0)
                    {
                        InstantiateEnmy(duizhan.transform.GetChild(j).gameObject, playercontrol._instance.gb_null,enmyhight);//末加随机时代码，只是当fristopengame=1时产生道具
                    }
                    else
                    {
                        InstantiateEnmy(duizhan.transform.GetChild(j).gameObject,enmy,enmyhight);
                    }
                }
            }
            else
            {
                if (isFangJian && num_floor < num_creatfloor2chushi)
                {
                    floorlist.Add(duizhan.transform.GetChild(0).GetChild(0).gameObject);
                    movelist.Add(duizhan.transform.GetChild(0).GetChild(0).gameObject);
                    InstantiateEnmy(duizhan.transform.GetChild(0).GetChild(0).gameObject, playercontrol._instance.gb_null,enmyhight);//末加随机时代码，只是当fristopengame=1时产生道具

                }
                else
                {
                    floorlist.Add(duizhan.transform.GetChild(0).gameObject);
                    movelist.Add(duizhan.transform.GetChild(0).gameObject);
                    InstantiateEnmy(duizhan.transform.GetChild(0).gameObject, playercontrol._instance.gb_null,enmyhight);//末加随机时代码，只是当fristopengame=1时产生道具
                }
            }
        }

    }

    /// <summary>
    /// Places one object on a floor spot and counts it. num_floor rises first, outside XueLian
    /// mode; then the height is chosen, a prop may replace the prefab, and the rotation follows the
    /// spot.
    /// </summary>
    public void InstantiateEnmy(GameObject tagetobject,GameObject enmy,float enmyhight)
    {
        if(!GameSetting.isXueLianMode)
        {
            num_floor++;
        }
            
        // Height overrides in order: 0.05 for any level other than index 1, the spot's local y +
        // 0.1 when its parent is guzhen, and the spot's world y for benghuai. The last one that
        // applies wins.
        if(GameSetting.chooeslevel_num != 1)
        {
            enmyhight = 0.05f;
        }
        if(tagetobject.transform.parent.CompareTag("guzhen"))
        {
            enmyhight = (tagetobject.transform.localPosition.y)+0.1f;
        }
        if(isbenghuai)
        {
            enmyhight = tagetobject.transform.position.y ;
        }

            int propNum = Random.Range(0, 100);
            // Props appear only after the first run, on every third count (num_floor % 3 == 2,
            // e.g. 2, 5, 8) and outside time mode, and they can also replace gb_null. propNum 10,
            // 20 or 30 each has a 1-in-100 chance, and daoju[1] is skipped while the player is
            // iswudi.
            if (PlayerPrefs.GetInt("fristopengame", 0) == 1 && num_floor % 3 == 2 && (!GameManger._instance.isTimeMode))
            {
                if (propNum == 10)
                {
                    enmy = playercontrol._instance.daoju[0];
                }
                else if (propNum == 20)
                {
                    if (!playercontrol._instance.iswudi)
                    {
                        enmy = playercontrol._instance.daoju[1];
                    }

                }
                else if (propNum == 30)
                {
                    enmy = playercontrol._instance.daoju[2];
                }

            }
            Vector3 enmyPos = tagetobject.transform.position;
            // FangJian keeps the spot's own y and ignores the chosen height.
            if (!isFangJian)
            {
                enmyPos.y = enmyhight;
            }
            Vector3 enmyEulerAngle;
            // On a parent turned 180 degrees, the spot's local angles are used with z mirrored.
            // Otherwise the world x and z tilt is used with y zeroed.
            if (tagetobject.transform.parent.transform.eulerAngles.y == 180)
            {
                enmyEulerAngle = new Vector3(tagetobject.transform.localEulerAngles.x, tagetobject.transform.localEulerAngles.y, -tagetobject.transform.localEulerAngles.z);
            }
            else
            {
                enmyEulerAngle = new Vector3(tagetobject.transform.eulerAngles.x, 0, tagetobject.transform.eulerAngles.z);
            }
            GameObject creatGb = Instantiate(enmy, enmyPos, Quaternion.Euler(enmyEulerAngle));
            enmylist.Add(creatGb);


        current_num_creat++;
    }

    /// <summary>
    /// Boss version with no num_floor counting and no props. The object is placed at the spot with
    /// the given y and rotated by the spot's local angles. For HengNian and ChenNian it is parented
    /// to the spot at local zero, so it follows the spot and the height has no effect.
    /// </summary>
    public void BossModeInstantiateEnmy(GameObject tagetobject, GameObject enmy, float enmyhight)
    {
        Vector3 enmyPos = tagetobject.transform.position;
        enmyPos.y = enmyhight;
        Vector3 enmyEulerAngle = tagetobject.transform.localEulerAngles;

        GameObject creatGb =  Instantiate(enmy, enmyPos, Quaternion.Euler(enmyEulerAngle));
        if (isHengNianBoss || isChenNianBoss)
        {
            creatGb.transform.SetParent(tagetobject.transform);
            creatGb.transform.localPosition = Vector3.zero;
        } 
        
        enmylist.Add(creatGb);

        current_num_creat++;
    }
    
	/// <summary>
	/// Lays a parabolic arc of coins and clouds. With m = (parent z + (parent z + local z +
	/// length)) / 2, y = a·(z - m)² + 18.3 peaks at 18.3 over m and is 0 at the parent's z and its
	/// mirror. Example: parent z 0, local z 0 and length 100 give m 50, a = -18.3/2500 = -0.00732,
	/// and y 17.57 at z 40.
	/// </summary>
	public void creathunhuo(float length)
	{
		a = 18.3f/-((transform.parent.position.z-(2*transform.parent.position.z + transform.localPosition.z +length)/2)*
			(transform.parent.position.z-(2*transform.parent.position.z + transform.localPosition.z +length)/2));
		// Sampling starts 40 past the parent and steps 0.5 per iteration, for length iterations
		// rounded up, covering about length/2 units. Example: length 98.5 samples z 40.5 to 89.5
		// past the parent.
		float posZ=transform.parent.position.z+40;

		int chuxianNum=0;
		int cloudNum=0;
		Vector3 yuanDiao=new Vector3(-90,0,0);


		//起始边缘位置
		float coinX=1f;
		float cloudX = 2f;
        float cloudY = -6f;
        float cloudX2 = 3f;
        float cloudSize = 0.05f;
		int coinCreatNum = 0;
        for (int i=0;i<length;i++)
		{
			chuxianNum++;
			posZ=posZ+0.5f;
			float posY=a*((posZ - (2*transform.parent.position.z + transform.localPosition.z +length)/2)*
				(posZ-(2*transform.parent.position.z + transform.localPosition.z +length)/2))+18.3f;

			
			// Coins appear while chuxianNum is 1 to 9, one every third step as coinCreatNum cycles
			// 0, 1, 2, giving three per run at x 1 or -1. At 19 the counter resets to 0 and the
			// coin side flips.
			if (chuxianNum<10)
			{
                if (coinCreatNum < 1)
                {
                    Instantiate(GameManger._instance.rewardCoin, new Vector3(coinX, posY, posZ), Quaternion.identity);
                    coinCreatNum++;
                }
                else
                {
                    coinCreatNum++;
                    if(coinCreatNum > 2)
                    {
                        coinCreatNum = 0;
                    }
                }
			}
			else if (chuxianNum>18)
			{
				chuxianNum=0;
				coinX=-coinX;

			}



			// A pair of the same random cloud prefab is placed at cloudX and cloudX2, offset
			// cloudY from the arc. Only the first is scaled to 0.03..0.05 and added to
			// GameManger.cloudlist.
			if (cloudNum <1)
			{

                cloudSize = Random.Range(0.03f, 0.05f);
                int cloudCreatNumNum = Random.Range(0, GameManger._instance.cloud.Length);
                GameObject yun = Instantiate(GameManger._instance.cloud[cloudCreatNumNum],
                        new Vector3(cloudX,
                        posY+cloudY,
                        posZ),Quaternion.Euler(yuanDiao));
                    
                Instantiate(GameManger._instance.cloud[cloudCreatNumNum],
                        new Vector3(cloudX2,
                        posY + cloudY,
                        posZ), Quaternion.Euler(yuanDiao));

                yun.transform.localScale = new Vector3(cloudSize,cloudSize,cloudSize);
                GameManger._instance.cloudlist.Add(yun);

                cloudNum++;
				
			}
			else if (chuxianNum>Random.Range(15,20))
			{
				cloudNum=0;
				cloudX=-cloudX;
                cloudX2 = -cloudX2;

                int cloudRotation = Random.Range(0, 4);
                if (cloudRotation == 0)
                {
                    yuanDiao = new Vector3(-90, 0, 0);
                    cloudY = 7;
                }
                else if (cloudRotation == 1)
                {
                    yuanDiao = new Vector3(-90, 0, 0);
                    cloudY = -7;
                }
                else if (cloudRotation == 2)
                {
                    yuanDiao = new Vector3(-90, 0, 0);
                    cloudY = 7;
                }
                else if (cloudRotation == 3)
                {
                    yuanDiao = new Vector3(-90, 0, 0);
                    cloudY = -7;
                }


            }
		}
	}



}
