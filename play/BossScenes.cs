// The boss scenes (build indexes 4-8) as the start builds them: the run's objects, the boss with its floors, and the
// reward cards of a won fight, each with the src line that needs it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] BossNames = { "ZhiNian", "WangNian", "TanNian", "HenNian", "ChenNian" };

    static partial void RegisterBoss()
    {
        // The boss's timer sets "bossattack" on the next enemy, whose attack hits the hero (bosscontrol.cs:24, 37).
        Animator.RegisterEvent("bossattack", 0.5f, "BossAttack");
        // A flipped card plays its front effect (jiuZiButtonEvent.cs:44, 172).
        Animator.RegisterEvent("Pressed", 0.3f, "OnFrontEffectPlay");
        // Uimanager loads the boss of bossModeIndex 0-4 by build index 4-8 (Uimanager.cs:3139-3163).
        for (int i = 0; i < BossNames.Length; i++)
        {
            int index = 4 + i;
            Engine.RegisterScene(index, BossNames[i], () => BuildBossScene(index));
        }
    }

    static void BuildBossScene(int index)
    {
        GameManger gm = BuildRunScene(out _);
        // The boss scene's flags (GameManger.cs:667; ChenNian: GameManger.cs:92, playercontrol.cs:893).
        gm.isBossScence = true;
        gm.isChenNianBoss = index == 8;
        // The camera follows the hero in a fight (playercontrol.cs:3507).
        gm.gameObject.AddComponent<CamFollow>();
        // The boss: animated, its timer of attacks, its two animated models (playercontrol.cs:323, 972-973, 3355; bosscontrol.cs:16).
        var boss = Obj(BossNames[index - 4], null, typeof(Animator), typeof(BossManager), typeof(bosscontrol));
        Obj("model", boss.transform, typeof(Animator));
        Obj("model2", boss.transform, typeof(Animator));
        BossManager bm = boss.GetComponent<BossManager>();
        // Which boss this scene holds: inspector values, as the floors' flags below (BossManager.cs:173, 159; playercontrol.cs:321, 3349, 3529-3558; GameManger.cs:720, 790).
        bm.isZhiNianBoss = index == 4;
        bm.isWangNianBoss = index == 5;
        bm.isTanNianBoss = index == 6;
        bm.isHenNianBoss = index == 7;
        bm.isChenNianBoss = index == 8;
        // Its hit point moves with it (playercontrol.cs:3502, floorcreat.cs:208); ChenNian stays where its floors come from (floorcreat.cs:145).
        bm.targetPos = Obj("targetPos", boss.transform);
        if (index == 8) boss.transform.position = new Vector3(0f, 3f, -95f);
        // TanNian and WangNian stand ahead of the player, out of contact reach, and open the fight on a run (playercontrol.cs:3502, BossManager.cs:97).
        if (index == 5 || index == 6) boss.transform.position = new Vector3(0f, 0f, -8f);
        // The boss scenes' enemy receives the "bossattack" event; the boss's own timer counts (bosscontrol.cs:24, 37).
        gm.enemy.AddComponent<bosscontrol>().enabled = false;

        // The boss's floors, flagged for it (floorcreat.cs:128-410).
        Transform prefabs = gm.enemy.transform.parent;
        if (index <= 6)
        {
            // ZhiNian stacks tiles 13.74 up; WangNian and TanNian lay them along -z behind the running boss (floorcreat.cs:189, 208, 473).
            Object.Instantiate(BossTile(prefabs, gm.enemy, index)).SetActive(true);
        }
        else if (index == 7)
        {
            // HenNian's floorcreat registers its listed enemy places at the start and when the ride starts (floorcreat.cs:81, 445; playercontrol.cs:3570).
            floorcreat hen = Obj("henNianFloor", null, typeof(floorcreat)).GetComponent<floorcreat>();
            hen.isBossScence = true;
            hen.isHengNianBoss = true;
            hen.enmy = gm.enemy;
            hen.HenNianEnemy = new List<GameObject>();
            for (int i = 0; i < 3; i++) hen.HenNianEnemy.Add(Obj("place" + i, hen.transform));
            for (int i = 0; i < 3; i++) hen.HenNianEnemy[i].transform.localPosition = new Vector3(0f, 0f, -3f * (i + 1));
            bm.HenNianFloorCreat = hen;
        }
        else
        {
            // ChenNian's floorcreat sends floors with an enemy or a gap at the hero; each floor moves itself (floorcreat.cs:145, 478; playercontrol.cs:935).
            floorcreat chen = Obj("chenNianFloor", null, typeof(floorcreat)).GetComponent<floorcreat>();
            chen.isBossScence = true;
            chen.isChenNianBoss = true;
            chen.enmy = gm.enemy;
            chen.afloor = Prefab(prefabs, "chenNianFloorA", "Untagged", 0, typeof(BossChenNianFloorMove));
            chen.bfloor = Prefab(prefabs, "chenNianFloorB", "Untagged", 0, typeof(BossChenNianFloorMove));
        }

        // The reward cards on the settlement panel of a won fight: each flips its number (child 1) and shows hunhuo (child 2) or fragments (child 3) (jiuZiButtonEvent.cs:73-82).
        for (int i = 0; i < 3; i++) Obj("jiuzi" + i, gm.MemuGameover.transform, typeof(Animator), typeof(jiuZiButtonEvent));
        // The card texts: the price prompt and the "not enough hunhuo" text (jiuZiButtonEvent.cs:23, 159).
        gm.mFyXuYaoXiaoHao = Label("mFyXuYaoXiaoHao", gm.transform, "需要消耗");
        gm.mFyHunHuo = Label("mFyHunHuo", gm.transform, "魂火");
        gm.mFyHunHuoBZ = Label("mFyHunHuoBZ", gm.transform, "魂火不足");
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text t = Closed(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>A boss tile: its floorcreat, flagged for the boss, makes the next tile from this prefab; the block under it carries an enemy or a gap (floorcreat.cs:436, 473).</summary>
    static GameObject BossTile(Transform prefabs, GameObject enemy, int index)
    {
        GameObject tile = Prefab(prefabs, "bossFloor", "Untagged", 0);
        floorcreat f = Obj("floor", tile.transform, typeof(floorcreat)).GetComponent<floorcreat>();
        Obj("block", f.transform);
        f.isBossScence = true;
        f.isZhiNianBoss = index == 4;
        f.isWangNianBoss = index == 5;
        f.isTanNianBoss = index == 6;
        f.enmy = enemy;
        f.afloor = tile;
        return tile;
    }
}
