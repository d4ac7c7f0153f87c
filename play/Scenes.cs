// The scenes of the build, as the start registers them: build index, name, and the scripts each carries, with what
// the scene or a prefab held that the code relies on (tags, inspector values, animation events), one line each.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static bool registered;
    static string link;

    /// <summary>Registers every scene and animation event; the tests call it too.</summary>
    public static void Register()
    {
        if (registered) return;
        registered = true;

        // The logo's animation ends with the event that lets the loading scene activate (logo_script.cs:28).
        Animator.RegisterEvent("logo", 3f, "_logocomplte");
        Animator.RegisterEvent("nandu", 1f, "UiMove");
        Animator.RegisterEvent("qiehuanchangjin2", 0.5f, "loadgame");
        Engine.RegisterScene(0, "logo", () =>
        {
            var logo = new GameObject("logo");
            logo.AddComponent<logo_script>();
            logo.AddComponent<Animator>().defaultState = "logo";
        });
        Engine.RegisterScene(1, "loading", () => Obj("loadscence", null, typeof(loadscence)));
        Engine.RegisterScene(2, "memu 2", BuildMenu);
        // A link in the game's scheme that opened it reaches the code once the menu is up, as the platform's focus call (SDKManager.cs:248).
        Engine.FrameUpdate += () => { if (link != null && Engine.ActiveSceneIndex == 2) { string l = link; link = null; SDKManager.OnFocusWXPublic(l); } };
        RegisterRun();
        RegisterBoss();
    }

    // The run scene (3) and the boss scenes (4-8), in RunScene.cs and BossScenes.cs.
    static partial void RegisterRun();
    static partial void RegisterBoss();

    /// <summary>A scene object with its scripts.</summary>
    public static GameObject Obj(string name, Transform parent, params System.Type[] scripts)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        foreach (System.Type t in scripts) g.AddComponent(t);
        return g;
    }

    /// <summary>A panel the scene holds closed until the code opens it.</summary>
    static GameObject Closed(string name, Transform parent, params System.Type[] scripts)
    {
        var g = Obj(name, parent, scripts);
        g.SetActive(false);
        return g;
    }

    static readonly string[] RuneStats = { "最大生命上限", "生命回复上限", "交换次数", "无敌时间", "白刃玩家技能", "刀狂玩家技能", "血祭玩家技能", "冷却时间" };
    const int RuneSlotCount = 4;

    /// <summary>A hero's rune panel of slots "fuwen&lt;hero&gt;&lt;slot&gt;", each its button, label, frame and take-down mark; the rune goes in at index 2 (myfuwen.cs:1384, 1693).</summary>
    static GameObject RuneSlots(myfuwen mf, int hero, out int[] numbers)
    {
        GameObject memu = Obj("player" + hero + "fuwenMemu", mf.transform);
        for (int s = 0; s < RuneSlotCount; s++)
        {
            string name = "fuwen" + hero + s;
            Transform slot = Obj(name, memu.transform).transform;
            Obj(name + "put", slot);
            Obj(name + "text", slot).AddComponent<UnityEngine.UI.Text>();
            Obj(name + "kuang", slot);
            mf.chagua[hero * RuneSlotCount + s] = Obj(name + "chagua", slot);
        }
        numbers = new int[RuneSlotCount];
        return memu;
    }

    static void BuildMenu()
    {
        var cam = Obj("Main Camera", null, typeof(Camera), typeof(AudioSource), typeof(Uimanager), typeof(ClearNativeScore));
        cam.tag = "MainCamera";
        Uimanager ui = cam.GetComponent<Uimanager>();
        // The menu's entry transition plays on the camera; its event loads the saved settings (Uimanager.cs:616, 1277).
        ui.qiehuanchangjin = cam;
        cam.AddComponent<Animator>();
        Obj("GameSetting", null, typeof(GameSetting));
        Obj("taskManager", null, typeof(taskManager));
        myfuwen mf = Obj("myfuwen", null, typeof(myfuwen)).GetComponent<myfuwen>();
        // The forge page's stat labels, which each rune's text starts with and equipping compares (myfuwen.cs:1447, 1749).
        mf.FWdes = System.Array.ConvertAll(RuneStats, n => { var t = Obj(n, mf.transform).AddComponent<UnityEngine.UI.Text>(); t.text = n; return t; });
        // The rune bag is the bar that equipping from it tests for (myfuwen.cs:1375).
        mf.fuwenpanel = Obj("fuwenpanel", mf.transform);
        mf.fuwenpanel.tag = "fuwentiao";
        // Each hero's rune slots with their take-down marks, and one saved number a slot (myfuwen.cs:1372, 1427, 1503).
        mf.chagua = new GameObject[3 * RuneSlotCount];
        mf.player0fuwenMemu = RuneSlots(mf, 0, out mf.playerfuwenNum);
        mf.player1fuwenMemu = RuneSlots(mf, 1, out mf.player1fuwenNum);
        mf.player2fuwenMemu = RuneSlots(mf, 2, out mf.player2fuwenNum);
        // The rune panels open when the code opens them: the forge's result, the failed drawing, dismantling, the full bag, hunhuo short (myfuwen.cs:221, 688; MyPaint.cs:104, 111; Uimanager.cs:1497).
        mf.fuwenshowmemu = Closed("fuwenshowmemu", mf.transform);
        mf.destoryFuWenMemu = Closed("destoryFuWenMemu", mf.transform);
        mf.manfuwenMemu = Closed("manfuwenMemu", mf.transform);
        mf.hunhuobuzuMemu = Closed("hunhuobuzuMemu", mf.transform);
        ui.fuwenDefeatMemu = Closed("fuwenDefeatMemu", cam.transform);
        Obj("MyPaint", null, typeof(MyPaint));
        Obj("myscreenphoto", null, typeof(myscreenphoto));
        MyWeaponGM weaponGM = Obj("MyWeaponGM", null, typeof(MyWeaponGM)).GetComponent<MyWeaponGM>();
        // The summon models, off until the summon page turns them on (weaponUiManager.cs:441): weaponId = index, 0 never drawn (MyWeaponGM.cs:155); weaponType = icon 0-8 (MyWeaponGM.cs:510); the name ends in the look + 1 (MyWeaponGM.cs:592).
        weaponGM.weaponsModel = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            var m = Closed("weapon" + (i + 8) % 9 + "_" + (1 + i % 3), weaponGM.transform, typeof(weaponMove)).GetComponent<weaponMove>();
            m.weaponId = i;
            m.weaponType = (i + 8) % 9;
            weaponGM.weaponsModel.Add(m.gameObject);
        }
        // No summon card and no list row exists before the code adds them (MyWeaponGM.cs:586, 797).
        weaponGM.selectWeapons = new List<GameObject>();
        weaponGM.weaponItems = new List<SuperScrollView.weaponItem>();
        weaponUiManager weaponUi = Obj("weaponUiManager", null, typeof(weaponUiManager)).GetComponent<weaponUiManager>();
        // The summon page and the summoned cards' page open when the code opens them (weaponUiManager.cs:309, 455).
        weaponUi.ZhaoYuPage = Closed("ZhaoYuPage", weaponUi.transform);
        weaponUi.SelectWeaponPage = Closed("SelectWeaponPage", weaponUi.transform);
        Obj("levelButton", null, typeof(levelButton));
        Obj("rankscroll", null, typeof(rankscroll));
        // The menu's screenshot share button carries ShareDemo (Uimanager.cs:516, ShareDemo.cs:9).
        ui.gamememu = Obj("gamememu", cam.transform, typeof(Animator)).GetComponent<Animator>();
        Obj("share (1)", ui.gamememu.transform, typeof(ShareDemo));
        // The 18 skin models, hidden until the current skin of the hero is shown (GameSetting.cs:779, 836); the skin buttons find the shown one by activeInHierarchy (GameSetting.cs:592, 850), its stats by activeSelf (GameSetting.cs:1834-1950).
        ui.skinRole = Enumerable.Range(0, 18).Select(i => Closed("skin" + i, cam.transform)).ToArray();
        // The language source holds the terms the skin stat Texts name, in the seven languages GetSkinLanguage reads (Uimanager.cs:4194).
        ui.mLanguageSource = Obj("I2Languages", null, typeof(I2.Loc.LanguageSource)).GetComponent<I2.Loc.LanguageSource>();
        ui.mLanguageSource.mLanguages.AddRange(new[] { "Chinese (Simplified)", "English", "Japanese", "Korean", "German", "French", "Chinese (Traditional)" });
        Transform stats = Closed("SkinStats", cam.transform).transform;
        ui.text_SkinNrmal = new[]
        {
            SkinStat(ui, stats, "Skin/MaxLife", "最大生命值", "Max HP", "最大HP", "최대 체력", "Max. Leben", "PV max", "最大生命值"), // GameSetting.cs:2546
            SkinStat(ui, stats, "Skin/LifeRecover", "生命回复速度", "HP Regen", "HP回復速度", "체력 회복 속도", "Lebensregeneration", "Régénération PV", "生命回復速度"), // GameSetting.cs:2551
            SkinStat(ui, stats, "Skin/Cross", "穿梭数量", "Dash Count", "ダッシュ回数", "대시 횟수", "Sprintanzahl", "Nombre de sprints", "穿梭數量"), // GameSetting.cs:2556
            SkinStat(ui, stats, "Skin/Invincible", "无敌时间", "Invincibility Time", "無敵時間", "무적 시간", "Unverwundbarkeit", "Durée d'invincibilité", "無敵時間"), // GameSetting.cs:2561
            SkinStat(ui, stats, "Skin/SkillRecover", "元精恢复速度", "Energy Regen", "元精回復速度", "원정 회복 속도", "Energieregeneration", "Régénération d'énergie", "元精恢復速度"), // GameSetting.cs:2566
        };
        ui.text_SkinSkill = new[]
        {
            SkinStat(ui, stats, "Skin/BaiRenSkill", "白刃闪耀", "Blade Flash", "白刃閃耀", "백인 섬광", "Klingenblitz", "Éclat de lame", "白刃閃耀"), // GameSetting.cs:2571
            SkinStat(ui, stats, "Skin/DaoKuangSkill", "刀狂技能", "Daokuang Skill", "刀狂スキル", "도광 스킬", "Daokuang-Fertigkeit", "Compétence Daokuang", "刀狂技能"), // taskManager.cs:23
            SkinStat(ui, stats, "Skin/XueJiSkill", "雪姬技能", "Xueji Skill", "雪姫スキル", "설희 스킬", "Xueji-Fertigkeit", "Compétence Xueji", "雪姬技能"), // taskManager.cs:23
        };
        // The boss tip, help, about, name entry and bind pages open when the code opens them (Uimanager.cs:3080, 3196, 1475, 2491, 3934).
        ui.bossTip = Closed("bossTip", cam.transform);
        ui.helpMenu = Closed("helpMenu", cam.transform);
        ui.AboutMemu = Closed("AboutMemu", cam.transform);
        ui.CreatUserMenu = Closed("CreatUserMenu", cam.transform);
        ui.mBindPage = Closed("mBindPage", cam.transform);
        ui.RedeemCodePanel = Closed("RedeemCodePanel", cam.transform, typeof(RedeemCode), typeof(Animator));
        ui.WeaponMenu = Closed("WeaponMenu", cam.transform, typeof(UiRoleMove));
        // The weapon page's weapon list and role gallery (weaponUiManager.cs:37, 55, 362; UiRoleMove.cs:11).
        Obj("weaponList", ui.WeaponMenu.transform, typeof(SuperScrollView.LeftToRightDemoScript));
        Obj("roleGallery", ui.WeaponMenu.transform, typeof(SuperScrollView.HorizontalGalleryDemoScript), typeof(SuperScrollView.TopToBottomDemoScript));
        // The difficulty unlock plays its fly-in, whose animation event moves it to its toggle (UiDifficulty.cs:28).
        ui.DiffcultyAnim = Closed("DiffcultyAnim", cam.transform, typeof(UiDifficulty));
        ui.DiffcultyAnim.AddComponent<Animator>().defaultState = "nandu";
        // The quality names fill the dropdown's three options (Uimanager.cs:594).
        ui.qualityDrop = Obj("qualityDrop", cam.transform).AddComponent<UnityEngine.UI.Dropdown>();
        for (int i = 0; i < 3; i++) ui.qualityDrop.options.Add(new UnityEngine.UI.Dropdown.OptionData());
        // The settings' toggles and dropdowns call their switches when changed (Uimanager.cs:1778-1887).
        ui.qualityDrop.onValueChanged.AddListener(i => ui.ChangeQuality());
        // The language dropdown, as I2 Localization's sits in the settings: one option a language of the source, showing the
        // saved one; a choice sets the current language and its saved index (GameManger.cs:569, Uimanager.cs:4229), then the skin stats follow (Uimanager.cs:4121).
        var languageDrop = Obj("languageDrop", cam.transform).AddComponent<UnityEngine.UI.Dropdown>();
        foreach (string language in ui.mLanguageSource.mLanguages) languageDrop.options.Add(new UnityEngine.UI.Dropdown.OptionData(language));
        languageDrop.value = PlayerPrefs.GetInt("language");
        languageDrop.onValueChanged.AddListener(i =>
        {
            I2.Loc.LocalizationManager.CurrentLanguage = languageDrop.options[i].text;
            PlayerPrefs.SetInt("language", i);
            ui.OnSkinPropertyLanguageChange();
        });
        ui.BgmmusicT = Obj("BgmmusicT", cam.transform).AddComponent<UnityEngine.UI.Toggle>();
        ui.BgmmusicT.onValueChanged.AddListener(on => ui.BGMMusicSwitch());
        ui.soundeffectT = Obj("soundeffectT", cam.transform).AddComponent<UnityEngine.UI.Toggle>();
        ui.soundeffectT.onValueChanged.AddListener(on => ui.SoundEffectSwitch());
        ui.fanzhuanT = Obj("fanzhuanT", cam.transform).AddComponent<UnityEngine.UI.Toggle>();
        ui.fanzhuanT.onValueChanged.AddListener(on => ui.Handedness());
        ui.ScreenEffectT = Obj("ScreenEffectT", cam.transform).AddComponent<UnityEngine.UI.Toggle>();
        ui.ScreenEffectT.onValueChanged.AddListener(on => ui.ClosedScreenSwitch());
        // The tip's text when fragments are short (GameSetting.cs:1099).
        ui.meiYouZuGouPiFuSuiPian_text = Closed("meiYouZuGouPiFuSuiPian_text", cam.transform).AddComponent<UnityEngine.UI.Text>();
        ui.meiYouZuGouPiFuSuiPian_text.text = "皮肤碎片不足";
        // The boss tip's texts: a hunted boss offers the fast refresh, which says when hunhuo is short (Uimanager.cs:3079, 3122).
        ui.mKuaiSUShuaBoss = Closed("mKuaiSUShuaBoss", cam.transform).AddComponent<UnityEngine.UI.Text>();
        ui.mKuaiSUShuaBoss.text = "快速刷新BOSS";
        ui.mFyHunHuoBuZu = Closed("mFyHunHuoBuZu", cam.transform).AddComponent<UnityEngine.UI.Text>();
        ui.mFyHunHuoBuZu.text = "魂火不足";
    }

    /// <summary>A skin stat Text: its Localize names the term, which the language source holds; it shows the first language.</summary>
    static UnityEngine.UI.Text SkinStat(Uimanager ui, Transform parent, string term, params string[] languages)
    {
        ui.mLanguageSource.mTerms.Add(new I2.Loc.TermData { Term = term, Languages = languages });
        GameObject g = Obj(term, parent, typeof(UnityEngine.UI.Text), typeof(I2.Loc.Localize));
        g.GetComponent<I2.Loc.Localize>().mTerm = term;
        g.GetComponent<UnityEngine.UI.Text>().text = languages[0];
        return g.GetComponent<UnityEngine.UI.Text>();
    }

    /// <summary>A fresh player: everything ended, scene 0 loaded; a link in the game's scheme, if given, opened it.</summary>
    public static void Start(string link = null)
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        Scenes.link = link;
        // The platform's cloud-save plug-in hands itself over at launch; nothing in src calls SDKManager.SetNativeMedia (loadscence.cs:50 needs it).
        SDKManager.SetNativeMedia(new NativeMedia());
        Engine.LoadScene(0);
    }
}
