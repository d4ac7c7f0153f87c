/*
 * Builds a track out of pooled floor prefabs. Each piece carrying this component spawns one
 * successor ahead of it while the shared floorlist holds fewer than 9 entries, then hands its
 * container back to GameObjectPoolMgr once it is more than 10 units behind the player. creatfloor
 * picks a lane move from the piece's lateral position and random rolls, and Instantiatefloor
 * fetches and places the pooled prefab (pools registered in Awake) and registers its children.
 * InstantiateEnmy then puts an enemy, a pickup or playercontrol._instance.gb_null on each
 * registered child and advances num_floor. When num_floor reaches num_creatfloor2chushi,
 * Instantiatefloor switches to the next level's prefab and sky colour, and creathunhuo lays a
 * parabolic arc of coins and clouds. In boss scenes, BossModeUpdate spawns afloor copies in one of
 * three patterns instead, and every counter and list here is static and shared by all instances.
 */
using System.Collections.Generic;
using UnityEngine;

public class floorcreat1 : MonoBehaviour {

    /// <summary>
    /// Shared by every instance: its Count gates spawning (fewer than 9 in normal mode, fewer than
    /// 30 for the isZhiNianBoss pattern), and the tag of its last entry steers creatfloor's next
    /// move.
    /// </summary>
    public static List<GameObject> floorlist = new List<GameObject>();
    
    /// <summary>
    /// Every object made by InstantiateEnmy or BossModeInstantiateEnmy is appended here.
    /// </summary>
    public static List<GameObject> enmylist = new List<GameObject>();
    /// <summary>
    /// Receives the same floor children as floorlist, in the same calls.
    /// </summary>
    public static List<GameObject> movelist = new List<GameObject>();

    /// <summary>
    /// Raised once per InstantiateEnmy call, so in normal mode it counts registered floor children;
    /// it drives the two first-run tutorial phases, the every-third pickup slot and the theme
    /// switch threshold.
    /// </summary>
    public static int num_floor=0;

    public static int num_creatboss = 999999999;

    /// <summary>
    /// num_floor value at which Instantiatefloor performs the next theme switch; each switch raises
    /// it by num_creatfloor2add, so with the defaults switches happen at 150, 300, 450 and so on.
    /// </summary>
    public static int num_creatfloor2chushi = 150;

    public static int num_creatfloor2add = 150;

    /// <summary>
    /// Select which boss pattern BossModeUpdate runs; each flag that is set runs its own branch.
    /// </summary>
    public bool isZhiNianBoss;
    public bool isTanNianBoss;
    public bool isWangNianBoss;

    /// <summary>
    /// TanLanBossLenh is the z step back from the parent for each new afloor, and TanLanBossX and
    /// TanLanBossY are the lateral and vertical offsets a step may add; the spawn trigger uses
    /// TanLanBossLenh * 1.18, which is 5.31 with the default 4.5.
    /// </summary>
    public float TanLanBossLenh = 4.5f;
    public float TanLanBossX = 0.2f;
    public float TanLanBossY = 0.1f;
    
    /// <summary>
    /// Theme flags read by creatfloor, Instantiatefloor, InstantiateEnmy and the recycle step;
    /// isxuefeng only affects which container is recycled.
    /// </summary>
    public bool isGuMu;
    public bool isFangJian;
    public bool isbenghuai;
    public bool isxuefeng;


    /// <summary>
    /// Chooses between the normal track update and the boss setup and update for this piece.
    /// </summary>
    public bool isBossScence;
    public GameObject floor_boss;
    public GameObject Boss;

    public static int foward = 0;

    /// <summary>
    /// Default object InstantiateEnmy places on each child; a pickup or gb_null replaces it in some
    /// cases.
    /// </summary>
    public GameObject enmy;
    /// <summary>
    /// Per-instance flag, set once this piece has spawned its successor or its boss-pattern afloor,
    /// so a piece spawns at most one until Unuse clears it.
    /// </summary>
    public bool iscreat;
    /// <summary>
    /// The three prefab sets creatfloor rolls from, one index each per call; each array needs at
    /// least one entry, since all three are indexed on every call.
    /// </summary>
    public GameObject[] floorprefab_1;
    public GameObject[] floorprefab_2;
    public GameObject[] floorprefab_3;
    public int num;
    public bool propenable;

    /// <summary>
    /// Parabola coefficient written by creathunhuo and read in its own loop; creatfloor's local
    /// float a and InstantiateEnmy's local Vector3 a hide this field.
    /// </summary>
    public static float a;
    public GameObject afloor;
    public GameObject bfloor;
    public GameObject cfloor;
    private static bool TanLanCurve;

    /// <summary>
    /// Each counts down by one per creatfloor call during its first-run tutorial phase:
    /// help_attack_num while num_floor is below 10, help_jump_num from 10 to 19.
    /// </summary>
    public static int help_attack_num=10;
    public static int help_jump_num = 10;

    /// <summary>
    /// current_num_creat counts every object made by either enemy-spawning method, and num_creat
    /// holds its value as of the latest theme switch.
    /// </summary>
    public static int num_creat = 0;
    public static int current_num_creat = 0;

    /// <summary>
    /// Clears iscreat so this piece spawns a new successor on a later update.
    /// </summary>
    void Unuse(){
        
            iscreat = false;
       
    }
     /// <summary>
     /// Registers a pool for every candidate prefab under the prefab's name, because
     /// Instantiatefloor fetches pieces with GetObject(floor.name, ...); gamelevel prefabs are not
     /// in these arrays and are registered at switch time instead.
     /// </summary>
     void Awake() {
        foreach (GameObject floor in floorprefab_1)
        {
            GameObjectPoolMgr.InitPool(floor.name, floor);
        }
        foreach (GameObject floor in floorprefab_2)
        {
            GameObjectPoolMgr.InitPool(floor.name, floor);
        }
        foreach (GameObject floor in floorprefab_3)
        {
            GameObjectPoolMgr.InitPool(floor.name, floor);
        }
    }

    /// <summary>
    /// BossModecreatfloor returns at once unless isBossScence, so outside boss scenes Start only
    /// clears iscreat.
    /// </summary>
    void Start () {
        iscreat = false;
        BossModecreatfloor();
    }
    
    /// <summary>
    /// Both updates run every physics step, and each checks isBossScence itself, so only one of
    /// them does work for a given piece.
    /// </summary>
    void FixedUpdate () {
        TraditionModeUpdate();
        BossModeUpdate();
    }

    public void TraditionModeUpdate() {
        if (!isBossScence)
        {
            // The cap is global, not per piece: with 9 or more entries in floorlist this piece
            // waits and spawns on a later step once the count is lower, provided iscreat is still
            // false.
            if ((iscreat == false) && (floorlist.Count < 9))
            {
                creatfloor();
                iscreat = true;
            }
            if (transform.position.z - playercontrol._instance.transform.position.z < -10)
            {
                // && binds tighter than ||, so this reads (tag xiaokuai and isGuMu) or isbenghuai
                // or isxuefeng; in those cases the grandparent is recycled, otherwise the parent,
                // and it is destroyed when PutObject returns false.
                if (transform.gameObject.CompareTag("xiaokuai") && isGuMu || isbenghuai || isxuefeng)
                {
                    if (!GameObjectPoolMgr.PutObject(transform.parent.parent.gameObject.name, transform.parent.parent.gameObject))
                    {
                        Destroy(transform.parent.parent.gameObject);
                    }
                }
                else
                {
                    if (!GameObjectPoolMgr.PutObject(transform.parent.gameObject.name, transform.parent.gameObject))
                    {
                        Destroy(transform.parent.gameObject);
                    }
                }
            }
        }
    }

    public void BossModeUpdate() {
        // Once BossManager reports the boss's life at 0 or below, no boss pattern spawns or
        // removes anything.
        if (isBossScence && BossManager._instance.bossLifeValue > 0)
        {
            if (isZhiNianBoss)
            {
                // ZhiNian pattern: a piece spawns one afloor at x 0, z 0 and 13.74 above its own y
                // while floorlist holds fewer than 30 entries, and its parent is destroyed once it
                // is more than 50 units behind the player.
                if ((iscreat == false) && (floorlist.Count < 30))
                {
                    GameObject boss= Instantiate(afloor, new Vector3(0, transform.position.y + 13.74f, 0), Quaternion.identity);
                    iscreat = true;
                }
                if (iscreat == true)
                {
                    if ((transform.position.z - playercontrol._instance.transform.position.z) < -50)
                    {
                        Destroy(transform.parent.gameObject);
                    }
                }
            }
            if (isTanNianBoss)
            {
                if (iscreat == false)
                {
                    // Fires once the target is more than TanLanBossLenh * 1.18 behind this piece
                    // in z; with the default 4.5 the target's z must be below this piece's z minus
                    // 5.31.
                    if (BossManager._instance.targetPos.transform.position.z - transform.position.z < -TanLanBossLenh * 1.18f)
                    {
                        // Five equally likely placements, each TanLanBossLenh back from the parent
                        // in z: straight, up and right, down and left, straight up, or straight
                        // down, by TanLanBossX and TanLanBossY.
                        int nums = UnityEngine.Random.Range(0, 5);
                        GameObject boss=null;
                        if (nums == 0)
                        {
                            boss = Instantiate(afloor, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (nums == 1)
                        {
                            boss = Instantiate(afloor, new Vector3(transform.parent.transform.position.x + TanLanBossX, transform.parent.transform.position.y + TanLanBossY, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (nums == 2)
                        {
                            boss = Instantiate(afloor, new Vector3(transform.parent.transform.position.x - TanLanBossX, transform.parent.transform.position.y - TanLanBossY, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (nums == 3)
                        {
                            boss = Instantiate(afloor, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y + TanLanBossY, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (nums == 4)
                        {
                            boss = Instantiate(afloor, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y - TanLanBossY, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        iscreat = true;

                        // boss is always set here, because Range(0, 5) returns 0 to 4 and each
                        // value is handled above.
                        BossManager._instance.TanNianCreatNum++;
                        BossManager._instance.TanNianLastPos = boss.transform.position;
                    }
                }
                // This chain grows toward smaller z, so its pieces are removed once they are more
                // than 15 units ahead of the player.
                if (transform.position.z - playercontrol._instance.transform.position.z > 15)
                {
                    Destroy(transform.parent.gameObject);
                }
            }
            if (isWangNianBoss) {
                if (iscreat == false)
                {
                    if (BossManager._instance.targetPos.transform.position.z - transform.position.z < -TanLanBossLenh * 1.18f)
                    {
                        // Three placements, each TanLanBossLenh back in z and at the parent's y: 0
                        // straight, 1 shifted by +TanLanBossX, 2 by -TanLanBossX. At or beyond
                        // ±TanLanBossX the outward move is dropped and a coin flip picks straight
                        // or inward, so a chain starting at x 0 with the default 0.2 stays among
                        // -0.2, 0 and 0.2.
                        int nums = UnityEngine.Random.Range(0, 3);
                        if (transform.parent.transform.position.x >= TanLanBossX)
                        {
                            int nums1 = UnityEngine.Random.Range(0, 2);
                            if (nums1 == 0)
                            {
                                nums = 0;
                            }
                            if (nums1 == 1)
                            {
                                nums = 2;
                            }
                        }
                        if (transform.parent.transform.position.x <= -TanLanBossX)
                        {
                            int nums1 = UnityEngine.Random.Range(0, 2);
                            if (nums1 == 0)
                            {
                                nums = 0;
                            }
                            if (nums1 == 1)
                            {
                                nums = 1;
                            }
                        }
                        GameObject boss = null;
                        if (nums == 0)
                        {
                            boss = Instantiate(afloor, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (nums == 1)
                        {
                            boss = Instantiate(afloor, new Vector3(transform.parent.transform.position.x + TanLanBossX, transform.parent.transform.position.y, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (nums == 2)
                        {
                            boss = Instantiate(afloor, new Vector3(transform.parent.transform.position.x - TanLanBossX, transform.parent.transform.position.y, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        iscreat = true;

                        // Counts into WangNianCreatNum but writes the same TanNianLastPos field as
                        // the TanNian pattern.
                        BossManager._instance.WangNianCreatNum++;
                        BossManager._instance.TanNianLastPos = boss.transform.position;
                    }
                }
                // Removed once more than 13 units ahead of the player in z.
                if (transform.position.z - playercontrol._instance.transform.position.z > 13)
                {
                    Destroy(transform.parent.gameObject);
                }
            }
        }
    }

    public void BossModeStart() {
        
    }

    /// <summary>
    /// Boss scene setup: each existing child of this object gets, by coin flip, either gb_null or
    /// enmy at its own position, and is then appended to floorlist and movelist; unlike
    /// InstantiateEnmy, num_floor is not advanced.
    /// </summary>
    public void BossModecreatfloor()
    {
        if (isBossScence)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Debug.Log("测试！");
                if (Random.Range(0, 2) == 0)
                {
                    BossModeInstantiateEnmy(transform.GetChild(i).gameObject, playercontrol._instance.gb_null, transform.GetChild(i).gameObject.transform.position.y);
                }
                else
                {
                    BossModeInstantiateEnmy(transform.GetChild(i).gameObject, enmy, transform.GetChild(i).gameObject.transform.position.y);
                }
                Debug.Log(transform.GetChild(i).gameObject.transform.position+" mygameobject");
                floorlist.Add(transform.GetChild(i).gameObject);
                movelist.Add(transform.GetChild(i).gameObject);


                
            }
        }
    }

    /// <summary>
    /// Chooses and spawns one successor. nums picks the move from the centre lane (0 straight, 1
    /// step left, 2 step right, 3 jump left, 4 jump right, 5 straight jump), nums2 the move from a
    /// side lane (0 straight, 1 step toward centre, 2 jump toward centre), and nums3 which rolled
    /// prefab to use. The rolls are then overwritten in a fixed order, so later rules win: xiaokuai
    /// predecessor, last two floorprefab_1 entries, foward, tutorial, guzhen, isGuMu, isFangJian,
    /// isbenghuai.
    /// </summary>
    public void creatfloor()
    {
        float a = 0;
        
        // Lateral offset of this piece from the track centre line: 0 is the centre lane, positive
        // is right of centre and negative is left. The three branches on a below choose which
        // moves are allowed from that lane.
        if (transform.parent.position.x >= 0)
        {

           // Instantiatefloor places the new piece at this same value plus its width argument, so
           // width is the lane shift; for example a parent at x 1.5 with local x 0 gives a 1.5,
           // and width -1.5 moves the next piece to the centre.
           a = transform.parent.position.x - Mathf.Abs(transform.localPosition.x);
            
        }
        else if (transform.parent.position.x <= 0) {
            a = transform.parent.position.x + Mathf.Abs(transform.localPosition.x);
        }
        int nums = Random.Range(0, 5);
        int nums2 = Random.Range(0, 3);
        int nums3 = Random.Range(0, 3);
        int nums4 = Random.Range(0, floorprefab_1.Length);
        int nums5 = Random.Range(0, floorprefab_2.Length);
        int nums6 = Random.Range(0, floorprefab_3.Length);
        // Default lane spacing and forward step; side jumps go 3 * length ahead, which is 3.75
        // with the default 1.25.
        float width = 1.5f;
        float length = 1.25f;
        GameObject floor = floorprefab_1[nums4];
        GameObject floor2 = floorprefab_2[nums5];
        GameObject floor3 = floorprefab_3[nums6];

        // After a xiaokuai piece, or when the last or second-to-last floorprefab_1 entry was
        // rolled, only jumps remain: nums becomes 3 or 4 and nums2 becomes 2.
        if (floorlist.Count>0&&floorlist[floorlist.Count-1].CompareTag("xiaokuai"))
        {
            nums = Random.Range(3, 5);
            nums2 = 2;
        }
        if (nums4 == floorprefab_1.Length - 1 || nums4 == floorprefab_1.Length - 2)
        {
            nums = Random.Range(3, 5);
            nums2 = 2;
        }

        // After two or more counted moves the straight choices are removed (nums 1 to 4, nums2 1
        // or 2) and the counter restarts, though floorprefab_1 indices 4 and 5 still force jumps.
        if (foward > 1)
        {
            nums = Random.Range(1, 5);
            nums2 = Random.Range(1, 3);
            foward = 0;
            if (nums4 == 4 || nums4 == 5)
            {
                nums = Random.Range(3, 5);
                nums2 = 2;
            }
        }

        // Until the fristopengame preference is 1, the first 10 counted children come from
        // floorprefab_1[0] with a straight centre move, and the next 10 are forced jumps from
        // floorprefab_1; nums2 keeps its roll in the first phase.
        if (PlayerPrefs.GetInt("fristopengame", 0) != 1)
        {
            if (num_floor < 10)
            {
                nums = 0;
                floor = floorprefab_1[0];
                help_attack_num--;
            }
            else if (num_floor >= 10 && num_floor < 20)
            {
                nums = Random.Range(3, 5);
                nums2 = 2;
                nums3 = 0;
                help_jump_num--;
            }
        }

        // A guzhen floor uses a step of 2.0 and only straight or jump moves: nums becomes 0, 3 or
        // 4 and nums2 0 or 2, each equally likely. nums3 is set to 1, though some branches below
        // reset it to 2 for guzhen floors.
        if (floor.CompareTag("guzhen"))
        {
            nums = Random.Range(1, 5);
            width = 1.5f;
            length = 2.0f;
            int num_type = Random.Range(0, 3);
            if (num_type == 0)
            {
                nums = 0;
            }
            else if (num_type == 1)
            {
                nums = 3;
            }
            else if (num_type == 2)
            {
                nums = 4;
            }
            int num_type2 = Random.Range(0, 2);
            if (num_type2 == 0)
            {
                nums2 = 0;
            }
            else if (num_type2 == 1)
            {
                nums2 = 2;
            }
            nums3 = 1;
        }

        // Always takes the centre-lane branch with a step of 10.0 and either floorprefab_1[0] or
        // the rolled floorprefab_2 piece; after a xiaokuai piece the move becomes a straight jump
        // (nums 5) instead of a straight step.
        if (isGuMu)
        {
            a = 0;
            length = 10.0f;
            if (Random.Range(0, 2) == 0)
            {
                nums = 0;
                floor = floorprefab_1[0];
                if (floorlist.Count > 0 && floorlist[floorlist.Count - 1].CompareTag("xiaokuai"))
                {
                    nums = 5;
                }
            }
            else
            {
                nums = 0;
                floor = floorprefab_2[nums5];
                if (floorlist.Count > 0 && floorlist[floorlist.Count - 1].CompareTag("xiaokuai"))
                {
                    nums = 5;
                }
            }
        }

        // isFangJian also stays centred. Half of the pieces are straight jumps, and those are
        // placed 2×length ahead.
        if (isFangJian)
        {
            a = 0;
            length = 2.5f;
            if (Random.Range(0, 2) == 0)
            {
                nums = 0;
            }
            else
            {
                nums = 5;
            }
        }

        // Applied last, so this width and length override those set above, including the isGuMu
        // and isFangJian lengths.
        if (isbenghuai)
        {
            width = 2.0f;
            length = 2.5f;
        }
        
        // The comparison is exact, so this branch runs for the centre lane and whenever isGuMu or
        // isFangJian reset a; when a is more than 5 off-centre in either direction, none of the
        // three branches runs and nothing is spawned.
        if (a == 0)
        {
            if (nums == 0)
            {
                Instantiatefloor(false, 0, 0.0017f, length, floor, enmy, 0, 0);
            }

            // With isFangJian's length of 2.5 a straight jump lands 5.0 ahead, while other
            // straight jumps land one length ahead.
            if (isFangJian)
            {
                if (nums == 5)
                {
                    Instantiatefloor(true, 0, 0.0017f, 2*length, floor, enmy, 0, 0);
                }
            }
            else
            {
                if (nums == 5)
                {
                    Instantiatefloor(true, 0, 0.0017f, length, floor, enmy, 0, 0);
                }
            }
            // Side moves from the centre raise foward, which feeds the forced-move rule near the
            // top of this method.
            if (nums == 1)
            {
                if (nums3 == 0)
                {
                    Instantiatefloor(false, -width, 0.0016f, length, floor, enmy, 0, 0);
                }
                else if (nums3 == 1)
                {
                    Instantiatefloor(false, -width, 0.00015f, length, floor2, enmy, 0, 0);
                }
                else if (nums3 == 2)
                {
                    Instantiatefloor(false, -width, 0.0014f, length, floor3, enmy, 0, 120);
                }
                foward++;
            }
            if (nums == 3)
            {
                // For a guzhen floor the left jump always uses floor3 at twice the width, so it
                // lands two lanes over: x -3.0 from the centre with width 1.5.
                if (floor.CompareTag("guzhen"))
                {
                    nums3 = 2;
                }
                if (nums3 == 0)
                {
                    Instantiatefloor(true, -width, 0.0013f, 3 * length, floor, enmy, 0, 0);
                }
                else if (nums3 == 1)
                {
                    Instantiatefloor(true, -width, 0.0012f, 3 * length, floor2, enmy, 0, 0);
                }
                else if (nums3 == 2)
                {
                    if (floor.CompareTag("guzhen"))
                    {
                        Instantiatefloor(true, -2 * width, 0.0011f, 3 * length, floor3, enmy, 0, 120);
                    }
                    else
                    {
                        Instantiatefloor(true, -width, 0.0011f, 3 * length, floor3, enmy, 0, 120);
                    }
                }
                foward++;
            }
            if (nums == 2)
            {
                if (nums3 == 0)
                {
                    Instantiatefloor(false, width, 0.001f, length, floor, enmy, 0, 0);
                }
                else if (nums3 == 1)
                {
                    Instantiatefloor(false, width, 0.009f, length, floor2, enmy, 0, 240);
                }
                else if (nums3 == 2)
                {
                    Instantiatefloor(false, width, 0.008f, length, floor3, enmy, 0, 0);
                }
                foward++;
            }
            if (nums == 4)
            {
                if (nums3 == 0)
                {
                    Instantiatefloor(true, width, 0.002f, 3 * length, floor, enmy, 0, 0);
                }
                else if (nums3 == 1)
                {
                    Instantiatefloor(true, width, 0.0002f, 3 * length, floor2, enmy, 0, 240);
                }
                else if (nums3 == 2)
                {
                    if (floor.CompareTag("guzhen"))
                    {
                        // Mirror of the left case: with nums3 at 2, a guzhen piece lands 2 * width
                        // to the right.
                        Instantiatefloor(true, 2 * width, 0.0001f, 3 * length, floor3, enmy, 0, 0);
                    }
                    else
                    {
                        Instantiatefloor(true, width, 0.0001f, 3 * length, floor3, enmy, 0, 0);
                    }
                }
                foward++;
            }
        }
        else if (a <= 5 && a > 0)
        {
            // Right of centre: go straight (counted in foward), step back toward the centre, or
            // jump back toward it; a guzhen jump moves 2 * width, so from a 1.5 with width 1.5 it
            // lands at 1.5 - 3.0 = -1.5.
            if (nums2 == 0)
            {
                if (nums3 == 0)
                {
                    Instantiatefloor(false, 0, 0.004f, length, floor, enmy, 0,0);
                }
                else if (nums3 == 1)
                {
                    Instantiatefloor(false, 0, 0.003f, length, floor2, enmy, 0, 240);
                }
                else if (nums3 == 2)
                {
                    Instantiatefloor(false, 0, 0.005f, length, floor3, enmy, 0, 0);
                }
                foward++;
            }
            if (nums2 == 1)
            {
                Instantiatefloor(false, -width, 0.0003f, length, floor, enmy, 0,0);
            }
            if (nums2 == 2)
            {
                if (floor.CompareTag("guzhen"))
                {
                    Instantiatefloor(true, -2 * width, 0.0004f, 3 * length, floor, enmy, 0,0);
                }
                else
                {
                    Instantiatefloor(true, -width, 0.0004f, 3 * length, floor, enmy, 0,0);
                }
            }
        }
        else if (a >= -5 && a < 0)
        {
            // Left of centre mirrors the right side with +width, and a guzhen floor going straight
            // always uses floor3.
            if (nums2 == 0)
            {
                if (floor.CompareTag("guzhen"))
                {
                    nums3 = 2;
                }
                if (nums3 == 0)
                {
                    Instantiatefloor(false, 0, 0.01f, length, floor, enmy, 0,0);
                }
                else if (nums3 == 1)
                {
                    Instantiatefloor(false, 0, 0.001f, length, floor2, enmy, 0,0);
                }
                else if (nums3 == 2)
                {
                    Instantiatefloor(false, 0, 0.0002f, length, floor3, enmy, 0, 120);
                }
                foward++;
            }
            if (nums2 == 1)
            {
                Instantiatefloor(false, width, 0.0003f, length, floor, enmy, 0,0);
            }
            if (nums2 == 2)
            {
                if (floor.CompareTag("guzhen"))
                {
                    Instantiatefloor(true, 2*width, 0.0004f, 3 * length, floor, enmy, 0, 240);
                }
                else
                {
                    Instantiatefloor(true, width, 0.0004f, 3 * length, floor, enmy, 0,0);
                }
            }
        }
    }
    
    /// <summary>
    /// Takes a pooled copy of floor and places it length ahead of this piece in z and at the
    /// lateral position a + width, with higth as its world y. It activates the copy, registers its
    /// children in floorlist and movelist, and calls InstantiateEnmy for each of them. isjump only
    /// changes what the first registered child receives: gb_null instead of enmy.
    /// </summary>
    public void Instantiatefloor(bool isjump,float width, float higth, float length, GameObject floor,GameObject enmy,float enmyhight,float roation_y)
    {
        
        GameObject _destroyObj = null;
        float num_test = 0;
        // Guzhen prefabs are not turned by 120 or 240 degrees. 120 maps to 0 and 240 maps to 180,
        // and the 180 case is what InstantiateEnmy mirrors.
        if (floor.CompareTag("guzhen"))
        {
            if (roation_y == 120)
            {
                roation_y = 0;
            }
            else if(roation_y==240)
            {
                roation_y = 180;
            }
        }
        // isFangJian pieces get a random roll of ±35 degrees about z on their first child,
        // but only before the next theme switch.
        if (isFangJian && num_floor<num_creatfloor2chushi)
        {
            num_test = Random.Range(-35f, 35f);
        }
        // Theme switch once num_floor has reached the threshold: the piece becomes the next
        // gamelevel entry, its pool is registered here because Awake only covered the prefab
        // arrays, the target sky colour changes with it, the step grows by 100, and the piece
        // counts as a jump.
        if (num_floor >= num_creatfloor2chushi)
        {
            num_creat = current_num_creat;
            roation_y = 0;
            if (GameSetting.chooeslevel_num + 1 == 3)
            {
                floor = GameManger._instance.gamelevel[GameSetting.chooeslevel_num + 1];
                GameObjectPoolMgr.InitPool(floor.name, floor);
                GameManger._instance.targetSkycolor = GameManger._instance.Skycolor[GameSetting.chooeslevel_num+1];
            }
            else
            {
                floor = GameManger._instance.gamelevel[GameSetting.chooeslevel_num + 1];
                GameObjectPoolMgr.InitPool(floor.name, floor);
                GameManger._instance.targetSkycolor = GameManger._instance.Skycolor[GameSetting.chooeslevel_num+1];
            }
            length = length + 100;
            isjump = true;
            // chooeslevel_num + 1 was the index just used and becomes the new chooeslevel_num, but
            // after the last gamelevel entry it wraps to -1 so the next switch starts at index 0;
            // with 7 entries and chooeslevel_num 5, index 6 is used and the value becomes -1.
            if (GameSetting.chooeslevel_num + 1 == GameManger._instance.gamelevel.Length-1)
            {
                GameSetting.chooeslevel_num = -1;
            }
            else
            {
                GameSetting.chooeslevel_num = GameSetting.chooeslevel_num + 1;
            }
            // The arc spans the enlarged length minus a margin of 5 when the new chooeslevel_num
            // is 6, and minus 1.5 otherwise; with the default length 1.25 the usual call is
            // creathunhuo(99.75).
            if (GameSetting.chooeslevel_num == 6)
            {
                creathunhuo(length - 5);
            }
            else
            {
                creathunhuo(length - 1.5f);
            }

        }

        // Before the switch, isFangJian pieces sit at x 0 and get the num_test roll on their first
        // child; other pieces are placed at x -1.5 on a theme switch and at a + width otherwise,
        // and both sign branches compute the same a as creatfloor.
        if (isFangJian && num_floor < num_creatfloor2chushi)
        {
            _destroyObj = GameObjectPoolMgr.GetObject(floor.name, new Vector3(0, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, 0)));
            _destroyObj.transform.GetChild(0).eulerAngles = new Vector3(0, 0, num_test);
        }
        else if (transform.parent.position.x >= 0)
        {
            if (num_floor >= num_creatfloor2chushi)
            {
                _destroyObj = GameObjectPoolMgr.GetObject(floor.name, new Vector3(-1.5f, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, num_test)));
                // The threshold moves forward by num_creatfloor2add, so theme switches repeat every
                // num_creatfloor2add counted children.
                num_creatfloor2chushi = num_creatfloor2chushi + num_creatfloor2add;
            }
            else
            {
                _destroyObj = GameObjectPoolMgr.GetObject(floor.name, new Vector3(transform.parent.position.x - Mathf.Abs(transform.localPosition.x) + width, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, num_test)));
            }
        }
        else if (transform.parent.position.x <= 0) {
            if (num_floor >= num_creatfloor2chushi)
            {
                _destroyObj = GameObjectPoolMgr.GetObject(floor.name, new Vector3(-1.5f, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, num_test)));
                num_creatfloor2chushi = num_creatfloor2chushi + num_creatfloor2add;
            }
            else
            {
                _destroyObj = GameObjectPoolMgr.GetObject(floor.name, new Vector3(transform.parent.position.x + Mathf.Abs(transform.localPosition.x) + width, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0, roation_y, num_test)));
            }
        }
        _destroyObj.SetActive(true);
        if (!isjump)
        {
            if (_destroyObj.transform.childCount > 1)
            {
                for (int i = 0; i < _destroyObj.transform.childCount; i++)
                {
                    floorlist.Add(_destroyObj.transform.GetChild(i).gameObject);
                    movelist.Add(_destroyObj.transform.GetChild(i).gameObject);
                    // For isFangJian before the switch, every iteration places the enemy on the
                    // first child's first child rather than on child i.
                    if (isFangJian && num_floor < num_creatfloor2chushi)
                    {
                        InstantiateEnmy(_destroyObj.transform.GetChild(0).GetChild(0).gameObject, enmy, enmyhight);
                    }
                    else
                    {
                        InstantiateEnmy(_destroyObj.transform.GetChild(i).gameObject, enmy, enmyhight);
                    }
                }
            }
            else
            {
                // A single-child piece registers one object: child 0, or for isFangJian before the
                // switch, child 0's first child, whose parent received the num_test roll.
                if (isFangJian && num_floor < num_creatfloor2chushi)
                {
                    movelist.Add(_destroyObj.transform.GetChild(0).GetChild(0).gameObject);
                    floorlist.Add(_destroyObj.transform.GetChild(0).GetChild(0).gameObject);
                    
                    InstantiateEnmy(_destroyObj.transform.GetChild(0).GetChild(0).gameObject, enmy, enmyhight);
                }
                else
                {
                    movelist.Add(_destroyObj.transform.GetChild(0).gameObject);
                    floorlist.Add(_destroyObj.transform.GetChild(0).gameObject);
                    InstantiateEnmy(_destroyObj.transform.GetChild(0).gameObject, enmy, enmyhight);
                }
            }
        }
        else
        {
            if (_destroyObj.transform.childCount > 1)
            {
                for (int i = 0; i < _destroyObj.transform.childCount; i++)
                {
                    floorlist.Add(_destroyObj.transform.GetChild(i).gameObject);
                    movelist.Add(_destroyObj.transform.GetChild(i).gameObject);
                    if (i == 0)
                    {
                        InstantiateEnmy(_destroyObj.transform.GetChild(i).gameObject, playercontrol._instance.gb_null, enmyhight);
                    }
                    else
                    {
                        InstantiateEnmy(_destroyObj.transform.GetChild(i).gameObject, enmy, enmyhight);
                    }
                }
            }
            else
            {
                
                if (isFangJian && num_floor < num_creatfloor2chushi)
                {
                    floorlist.Add(_destroyObj.transform.GetChild(0).GetChild(0).gameObject);
                    movelist.Add(_destroyObj.transform.GetChild(0).GetChild(0).gameObject);
                    InstantiateEnmy(_destroyObj.transform.GetChild(0).GetChild(0).gameObject, playercontrol._instance.gb_null, enmyhight);
                }
                else
                {
                    floorlist.Add(_destroyObj.transform.GetChild(0).gameObject);
                    movelist.Add(_destroyObj.transform.GetChild(0).gameObject);
                    InstantiateEnmy(_destroyObj.transform.GetChild(0).gameObject, playercontrol._instance.gb_null, enmyhight);
                }
            }

        }
        
    }

    /// <summary>
    /// Places one object on a floor child and counts it; num_floor rises first, so the pickup check
    /// below sees the new count. The height rules run in order and the last one wins: 0.05 unless
    /// chooeslevel_num is 1, the child's local y + 0.1 under a guzhen parent, and the child's world
    /// y for isbenghuai.
    /// </summary>
    public void InstantiateEnmy(GameObject tagetobject,GameObject enmy,float enmyhight) {
        num_floor++;
        if (GameSetting.chooeslevel_num != 1)
        {
            enmyhight = 0.05f;
        }
        if (tagetobject.transform.parent.CompareTag("guzhen"))
        {
            enmyhight = tagetobject.transform.localPosition.y + 0.1f;
        }
        if (isbenghuai)
        {
            enmyhight = tagetobject.transform.position.y;
        }
        int num_type = Random.Range(0, 100);
        // After the first run, every third object (num_floor % 3 == 2) may be swapped for a
        // playercontrol daoju pickup, each with a 1 in 100 chance.
        if (PlayerPrefs.GetInt("fristopengame", 0) == 1)
        {
            if (num_floor % 3 == 2)
            {
                // num_floor values 2, 5, 8 and so on qualify, and num_type values 10, 20 and 30
                // pick daoju slots 0, 1 and 2; slot 1 is skipped while playercontrol reports
                // iswudi.
                if (num_type == 10)
                {
                    enmy = playercontrol._instance.daoju[0];
                }
                else if (num_type == 20)
                {
                    if (!playercontrol._instance.iswudi)
                    {
                        enmy = playercontrol._instance.daoju[1];
                    }
                }
                else if (num_type == 30)
                {
                    enmy = playercontrol._instance.daoju[2];
                }
            }
        }
        Vector3 a = tagetobject.transform.position;
        // isFangJian keeps the child's own world height, and every other piece uses the enmyhight
        // worked out above.
        if (!isFangJian)
        {
            a.y = enmyhight;
        }
        Vector3 b;
        // Under a parent turned exactly 180 degrees in y, the local angles are used with z negated
        // to mirror the tilt; otherwise the world x and z tilt are kept and the yaw is zeroed.
        if (tagetobject.transform.parent.transform.eulerAngles.y == 180)
        {
            b = new Vector3(tagetobject.transform.localEulerAngles.x, tagetobject.transform.localEulerAngles.y, -tagetobject.transform.localEulerAngles.z);
        }
        else
        {
            b = new Vector3(tagetobject.transform.eulerAngles.x, 0, tagetobject.transform.eulerAngles.z);
        }

        GameObject enmy1 = Instantiate(enmy, a, Quaternion.Euler(b));
            enmylist.Add(enmy1);

        // current_num_creat is copied into num_creat at each theme switch (in Instantiatefloor).
        current_num_creat = current_num_creat + 1;
    }

    /// <summary>
    /// Boss-scene variant: the height is used as given and the rotation copies the child's local
    /// angles. It counts into current_num_creat but not num_floor, so boss setup never advances the
    /// tutorial, pickup or theme counters.
    /// </summary>
    public void BossModeInstantiateEnmy(GameObject tagetobject, GameObject enmy, float enmyhight)
    {
        Vector3 a = tagetobject.transform.position;
        a.y = enmyhight;
        GameObject enmy1 = Instantiate(enmy, a, Quaternion.Euler(tagetobject.transform.localEulerAngles));
        enmylist.Add(enmy1);

        current_num_creat = current_num_creat + 1;
    }

    public void creathunhuo(float length)
    {

        // Lays coins and clouds along y = a * (z - mid)^2 + 18.3, where mid = parent z + (local z
        // + length) / 2. a is chosen so that y is 0 at the parent's z and, by symmetry, at parent
        // z + local z + length, with a peak of 18.3 at mid. With local z 0 and length 99.75, mid
        // is 49.875 ahead and a ≈ -18.3 / 2487.5 ≈ -0.00736.
        a = 18.3f / -((transform.parent.position.z - ((((2 * transform.parent.position.z + transform.localPosition.z + length) / 2)))) * ((transform.parent.position.z - ((((2 * transform.parent.position.z + transform.localPosition.z + length) / 2))))));
        // Sampling starts 40 units past the parent and moves 0.5 per iteration, with one iteration
        // per whole unit of length, so 99.75 gives 100 iterations ending at parent z + 90.
        float end = transform.parent.position.z + 40;
        int nums = 0;
        int num_cloud = 0;
        Vector3 RoationVector3 = new Vector3(-90, 0, 0);
        float width = 1;
        float width2 = 2;
        float width1 = -6;
        float width3 = 3;
        float scale_cloud = 0.05f;
        int hunbitime = 0;
        for (int i = 0; i < length; i++)
        {

            // nums cycles from 1 to 19: a coin is offered only while it is below 10, and hunbitime
            // lets one through every third iteration without resetting between cycles; at 19 nums
            // resets and the coin row flips between x 1 and -1.
            nums++;

            end += 0.5f;
            if (nums < 10)
            {
                if (hunbitime < 1)
                {
                    Instantiate(GameManger._instance.rewardCoin, new Vector3(width, a * ((end - ((((2 * transform.parent.position.z + transform.localPosition.z + length) / 2)))) * ((end - ((((2 * transform.parent.position.z + transform.localPosition.z + length) / 2)))))) + 18.3f, end), Quaternion.identity);
                    hunbitime++;
                }
                else
                {
                    hunbitime++;
                    if (hunbitime > 2)
                    {
                        hunbitime = 0;
                    }
                }
            }
            else if (nums > 18)
            {
                nums = 0;
                width = -width;
            }
            // A pair of clouds from one random prefab goes at x width2 and width3, offset width1
            // from the arc (-6 for the first pair, then ±7); cloud1 is scaled to a random 0.03 to
            // 0.05 and added to cloudlist.
            if (num_cloud < 1)
            {
                scale_cloud = Random.Range(0.03f, 0.05f);
                int index = Random.Range(0, GameManger._instance.cloud.Length);
                GameObject cloud1 = Instantiate(GameManger._instance.cloud[index], new Vector3(width2, a * ((end - ((((2 * transform.parent.position.z + transform.localPosition.z + length) / 2)))) * ((end - ((((2 * transform.parent.position.z + transform.localPosition.z + length) / 2)))))) + 18.3f + width1, end), Quaternion.Euler(RoationVector3)); ;
                GameObject cloud2 = Instantiate(GameManger._instance.cloud[index], new Vector3(width3, a * ((end - ((((2 * transform.parent.position.z + transform.localPosition.z + length) / 2)))) * ((end - ((((2 * transform.parent.position.z + transform.localPosition.z + length) / 2)))))) + 18.3f + width1, end), Quaternion.Euler(RoationVector3)); ;

                cloud1.transform.localScale = new Vector3(scale_cloud, scale_cloud, scale_cloud);
                GameManger._instance.cloudlist.Add(cloud1);
                num_cloud++;
            }
            else if (nums > Random.Range(15, 20))
            {
                // This branch waits until nums exceeds a threshold rolled afresh each iteration
                // between 15 and 19, so with nums reset at 19 it fires at 16 to 18. Both cloud
                // columns then swap sides, and width1 becomes 7 for rolls 0 and 2 or -7 for rolls
                // 1 and 3.
                num_cloud = 0;
                width2 = -width2;
                width3 = -width3;
                int num_protype = Random.Range(0, 4);
                if (num_protype == 0)
                {
                    RoationVector3 = new Vector3(-90, 0, 0);
                    width1 = 7;
                }
                else if (num_protype == 1)
                {
                    RoationVector3 = new Vector3(-90, 0, 0);
                    width1 = -7;
                }
                else if (num_protype == 2)
                {
                    RoationVector3 = new Vector3(-90, 0, 0);
                    width1 = 7;
                }
                else if (num_protype == 3)
                {
                    RoationVector3 = new Vector3(-90, 0, 0);
                    width1 = -7;
                }
            }
        }
    }

}
