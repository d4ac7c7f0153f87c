// The run scene (build index 3) as the start builds it: the camera with GameManger, the player with its three heroes,
// the level and floor prefabs, and the run's animation events, each with the src line that needs it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void RegisterRun()
    {
        // The hero's death animation ends with the event that ends the run (playercontrol.cs:1298 sets "die", 1411).
        Animator.RegisterEvent("die", 1f, "Playerdie");
        // The combo label's animation ends; a combo not renewed by then breaks (playercontrol.cs:2313, lianjiUI.cs:10).
        Animator.RegisterEvent("lianji", 2f, "Lianjishuguilin");
        // The blinking invincibility icon ends the invincibility (playercontrol.cs:773, wuditushanshuo.cs:5).
        Animator.RegisterEvent("play", 1f, "shanshuojieshu");
        // A hit enemy's slash effect switches itself off when it has played (playercontrol.cs:1058, nueshadie.cs:7).
        foreach (string hit in new[] { "被刀狂攻击1", "被刀狂攻击2", "被刀狂攻击3" }) Animator.RegisterEvent(hit, 0.5f, "die");
        Engine.RegisterScene(3, "game", () => BuildRunScene(out playercontrol player));
    }

    /// <summary>The run's objects; the boss scenes build these and add their boss (set gm.isBossScence before Awake).</summary>
    internal static GameManger BuildRunScene(out playercontrol player)
    {
        Transform prefabs = Closed("prefabs", null).transform;
        var cam = Obj("Main Camera", null, typeof(Camera), typeof(AudioSource), typeof(cameracontrol), typeof(GameManger));
        cam.tag = "MainCamera";
        GameManger gm = cam.GetComponent<GameManger>();
        // The run counts the tasks and the settlement shows the achievements reached (GameManger.cs:1081, 2473).
        Obj("taskManager", null, typeof(taskManager));
        var root = Obj("player", null, typeof(AudioSource), typeof(Rigidbody), typeof(playercontrol));
        player = root.GetComponent<playercontrol>();
        // The player's body is centred 1.4 above its feet, where its flight passes the hunhuo arc (playercontrol.cs:1914, floorcreat.cs:1176).
        root.AddComponent<CapsuleCollider>().center = new Vector3(0f, 1.4f, 0f);
        // The three heroes are the player's children 0-2, each animated; GameManger switches on the chosen one (GameManger.cs:1780, playercontrol.cs:1002).
        GameObject[] heroes = { Hero("bairen", root), Hero("daokuang", root), Hero("xueji", root) };
        gm.myplayer = heroes;
        player.myplayer = heroes;
        // The 18 skins, off until the chosen one is switched on (GameManger.cs:1809; playercontrol.cs:2707 reads them).
        gm.skinRole = Enumerable.Range(0, 18).Select(i => Closed("skin" + i, heroes[i < 12 ? i / 4 : (i - 12) % 3].transform)).ToArray();
        // The hero's four trail materials (playercontrol.cs:2709).
        player.currenttuowei = Enumerable.Range(0, 4).Select(i => (Material)Engine.Placeholder(typeof(Material), "tuowei" + i)).ToArray();
        // Keys and buttons work while the blocking panel is off (playercontrol.cs:1582).
        player.fangchuban = Closed("fangchuban", cam.transform);
        // The miss label shows when a tap misses (playercontrol.cs:2453).
        player.miss = Closed("miss", cam.transform);
        // The combo label's animation event resets an unrenewed combo (lianjiUI.cs:10).
        player.gb_lianji = Obj("gb_lianji", cam.transform, typeof(Animator), typeof(lianjiUI));
        // The invincibility icon's animation event ends the invincibility (wuditushanshuo.cs:5).
        player.wuditu = Obj("wuditu", cam.transform, typeof(Image), typeof(Animator), typeof(wuditushanshuo)).GetComponent<Animator>();
        // The scroll effect plays half a second before the scroll run starts (playercontrol.cs:1844).
        player.texiao_juanzhou = Obj("texiao_juanzhou", root.transform, typeof(ParticleSystem));
        var scroll = player.texiao_juanzhou.GetComponent<ParticleSystem>().main;
        scroll.duration = 0.5f;
        // The settlement, the pause countdown, its play button and the first-time help panels open when the code opens them (GameManger.cs:951, 2943, 2949; playercontrol.cs:484, 523, 536, 1664).
        gm.MemuGameover = Closed("MemuGameover", cam.transform, typeof(Animator));
        gm.PauseText = Closed("PauseText", cam.transform);
        // The countdown label sits in the pause countdown and closes with it (GameManger.cs:2964, 2967).
        gm.pauseDaoJiShi = Obj("pauseDaoJiShi", gm.PauseText.transform, typeof(Text)).GetComponent<Text>();
        gm.playButton = Closed("playButton", cam.transform);
        gm.frist_juanzhouMemu = Closed("frist_juanzhouMemu", cam.transform);
        gm.frist_wudiMemu = Closed("frist_wudiMemu", cam.transform);
        gm.frist_xuepingMemu = Closed("frist_xuepingMemu", cam.transform);
        gm.frist_flyMemu = Closed("frist_flyMemu", cam.transform);
        // The revive button shows only during the revive countdown (GameManger.cs:939).
        gm.fuHuoBtn = Closed("fuHuoBtn", cam.transform);
        // The background follows the player (Bgmanager.cs:16).
        Obj("Bgmanager", null, typeof(Bgmanager)).GetComponent<Bgmanager>().player = root;

        // Prefabs. An enemy: tagged, animated, its model (child 0), its slash effect (child 1) and its blood (child 2) (playercontrol.cs:347, 560, 1058, 2403).
        GameObject enemy = Prefab(prefabs, "enmy", "enmy", 0, typeof(Animator));
        Obj("model", enemy.transform);
        Closed("hit", enemy.transform, typeof(Animator), typeof(nueshadie));
        Obj("blood", enemy.transform, typeof(ParticleSystem));
        gm.enemy = enemy;
        // The New Year enemy is an enemy as well (floorcreat.cs:72).
        gm.enemyNianShou = enemy;
        // A gap is jumped over (playercontrol.cs:2540).
        player.gb_null = Prefab(prefabs, "gb_null", "kongdi", 0);
        // Items are on layer 8; index 1 is the invincibility, kept back while invincible (floorcreat.cs:1089, playercontrol.cs:469, 511, 527).
        player.daoju = new[] { Prefab(prefabs, "juanzhou", "juanzhou", 8), Prefab(prefabs, "wudi", "wudi", 8), Prefab(prefabs, "xueping", "blood", 8) };
        // A hunhuo orb of the flight arc: a trigger the player collects (floorcreat.cs:1186, playercontrol.cs:427).
        GameObject coin = Prefab(prefabs, "rewardCoin", "reward", 0, typeof(awardcoin));
        coin.AddComponent<SphereCollider>().isTrigger = true;
        gm.rewardCoin = coin;
        gm.cloud = new[] { Prefab(prefabs, "cloud", "Untagged", 0) };
        gm.achievements = Prefab(prefabs, "achievement", "Untagged", 0, typeof(showachievement));
        // Each achievement pop-up shows its own text (GameManger.cs:2478).
        gm.achievements.GetComponent<showachievement>().des = Obj("des", gm.achievements.transform).AddComponent<Text>();

        // Floor tiles: a block, a two-block tile, a small block that forces a jump next (floorcreat.cs:628), the guzhen tile of the side-view levels (floorcreat.cs:652).
        GameObject tile = Tile(prefabs, "floor", "Untagged", "Untagged", 1);
        GameObject tile2 = Tile(prefabs, "floor2", "Untagged", "Untagged", 2);
        GameObject small = Tile(prefabs, "xiaokuai", "Untagged", "xiaokuai", 1);
        GameObject guzhen = Tile(prefabs, "guzhen", "guzhen", "Untagged", 1);
        GameObject[] plain = { tile, tile2, small };
        // A level: its first block is the spawn point and, reached from the previous level, the end of a stage (GameManger.cs:2632, playercontrol.cs:1630).
        gm.gamelevel = new GameObject[13];
        for (int i = 0; i < gm.gamelevel.Length; i++) gm.gamelevel[i] = Tile(prefabs, "level" + i, "Untagged", "yufloor", 1);
        foreach (GameObject g in new[] { tile, tile2, small, guzhen }.Concat(gm.gamelevel))
            foreach (floorcreat f in g.GetComponentsInChildren<floorcreat>(true))
            {
                // Each block makes its successor from the level's tiles, with an enemy on it (floorcreat.cs:545, 1100).
                bool side = g == guzhen || g == gm.gamelevel[4] || g == gm.gamelevel[6];
                f.floorprefab_1 = side ? new[] { guzhen } : plain;
                f.floorprefab_2 = new[] { side ? guzhen : tile };
                f.floorprefab_3 = new[] { side ? guzhen : tile };
                f.enmy = enemy;
                // No HenNian (boss) enemies here (floorcreat.cs:445).
                f.HenNianEnemy = new System.Collections.Generic.List<GameObject>();
            }
        return gm;
    }

    static GameObject Hero(string name, GameObject player) { return Closed(name, player.transform, typeof(Animator), typeof(HeroEvents)); }

    /// <summary>A prefab: kept under an inactive holder, so only its copies live.</summary>
    static GameObject Prefab(Transform holder, string name, string tag, int layer, params Type[] scripts)
    {
        var g = Obj(name, holder, scripts);
        g.tag = tag;
        g.layer = layer;
        return g;
    }

    /// <summary>A floor tile: blocks 1.25 apart, the last one carrying the floorcreat that makes the next tile.</summary>
    static GameObject Tile(Transform holder, string name, string tag, string blockTag, int blocks)
    {
        GameObject g = Prefab(holder, name, tag, 0);
        for (int i = 0; i < blocks; i++)
        {
            var block = i == blocks - 1 ? Obj("block" + i, g.transform, typeof(floorcreat)) : Obj("block" + i, g.transform);
            block.tag = blockTag;
            block.transform.localPosition = new Vector3(0f, 0f, 1.25f * i);
        }
        return g;
    }
}

/// <summary>What the hero's animation events call: the death animation's event goes to the player's script (playercontrol.cs:1411).</summary>
public class HeroEvents : MonoBehaviour
{
    void Playerdie()
    {
        transform.parent.SendMessage("Playerdie");
    }
}
