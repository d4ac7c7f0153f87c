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
        Engine.RegisterScene(0, "logo", () =>
        {
            var logo = new GameObject("logo");
            logo.AddComponent<logo_script>();
            logo.AddComponent<Animator>().defaultState = "logo";
        });
        Engine.RegisterScene(1, "loading", () =>
        {
        });
    }

    /// <summary>A fresh player: everything ended, scene 0 loaded.</summary>
    public static void Start(string link = null)
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        Engine.LoadScene(0);
    }
}
