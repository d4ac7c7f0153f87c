// Stands in for the channel SDK wrapper DSDKManager (video ads, sign-in, share, exit).
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// No SDK here: a video ad is closed on the next frame with the reward granted; sign-in, share and
/// exit log what they were asked.
/// </summary>
public class DSDKManager : MonoSingleton<DSDKManager>
{
    public static bool isUsing = false;
    public static string Version = "1.0.0";
    public string ChannelId = "";
    public GameObject adLock;
    public Action<string> onShowVideoAdFailed;
    public Action<VideoAdInfo> onVideoAdClose;

    public void Login()
    {
        Debug.Log("DSDKManager.Login");
    }

    public void ShowVideoAd()
    {
        Debug.Log("DSDKManager.ShowVideoAd");
        if (adLock != null)
        {
            adLock.SetActive(true);
        }
        StartCoroutine(PlayVideoAd());
    }

    private IEnumerator PlayVideoAd()
    {
        yield return null;
        if (adLock != null)
        {
            adLock.SetActive(false);
        }
        if (onVideoAdClose != null)
        {
            onVideoAdClose(new VideoAdInfo { couldReward = true });
        }
    }

    public void ShareImg(string fileName)
    {
        // Written past Debug.Log, which the menu turns off (Uimanager.Awake), as the plug-in's own log.
        Console.Out.WriteLine("[DSDK] ShareImg " + fileName);
    }

    public void Exit()
    {
        Debug.Log("DSDKManager.Exit");
        Application.Quit();
    }
}
