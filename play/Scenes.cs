// The scenes of the build, as the start registers them: build index, name, and the scripts each carries, with what
// the scene or a prefab held that the code relies on (tags, inspector values, animation events), one line each.
using UnityEngine;

public static class Scenes
{
    static bool registered;

    /// <summary>Registers every scene and animation event; the tests call it too.</summary>
    public static void Register()
    {
        if (registered) return;
        registered = true;

        // The logo's animation ends with the event that lets the loading scene activate (logo_script.cs:28).
        Animator.RegisterEvent("logo", 3f, "_logocomplte");
        Animator.RegisterEvent("nandu", 1f, "UiMove");
        Engine.RegisterScene(0, "logo", () =>
        {
            var logo = new GameObject("logo");
            logo.AddComponent<logo_script>();
            logo.AddComponent<Animator>().defaultState = "logo";
        });
        Engine.RegisterScene(1, "loading", () => Obj("loadscence", null, typeof(loadscence)));
        Engine.RegisterScene(2, "memu 2", BuildMenu);
    }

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

    static void BuildMenu()
    {
        var cam = Obj("Main Camera", null, typeof(Camera), typeof(AudioSource), typeof(Uimanager), typeof(ClearNativeScore));
        cam.tag = "MainCamera";
        Uimanager ui = cam.GetComponent<Uimanager>();
        Obj("GameSetting", null, typeof(GameSetting));
        Obj("taskManager", null, typeof(taskManager));
        Obj("myfuwen", null, typeof(myfuwen));
        Obj("MyPaint", null, typeof(MyPaint));
        Obj("myscreenphoto", null, typeof(myscreenphoto));
        Obj("MyWeaponGM", null, typeof(MyWeaponGM));
        Obj("weaponUiManager", null, typeof(weaponUiManager));
        Obj("levelButton", null, typeof(levelButton));
        Obj("rankscroll", null, typeof(rankscroll));
        Obj("ShareDemo", null, typeof(ShareDemo));
        ui.RedeemCodePanel = Closed("RedeemCodePanel", cam.transform, typeof(RedeemCode), typeof(Animator));
        ui.WeaponMenu = Closed("WeaponMenu", cam.transform, typeof(UiRoleMove));
        // The difficulty unlock plays its fly-in, whose animation event moves it to its toggle (UiDifficulty.cs:28).
        ui.DiffcultyAnim = Closed("DiffcultyAnim", cam.transform, typeof(UiDifficulty));
        ui.DiffcultyAnim.AddComponent<Animator>().defaultState = "nandu";
        // The quality names fill the dropdown's three options (Uimanager.cs:594).
        ui.qualityDrop = Obj("qualityDrop", cam.transform).AddComponent<UnityEngine.UI.Dropdown>();
        for (int i = 0; i < 3; i++) ui.qualityDrop.options.Add(new UnityEngine.UI.Dropdown.OptionData());
    }

    /// <summary>A fresh player: everything ended, scene 0 loaded.</summary>
    public static void Start(string link = null)
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        Engine.LoadScene(0);
    }
}
