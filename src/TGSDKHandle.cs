/*
 * Static helpers around video ads and two registered UI objects. ShowAd hands the request to
 * DSDKManager. The lock overlay and tip menu must first be passed in through SetLockGo and
 * SetTipMenu before the open and close methods have any effect on them. CloseLockUI also ends the
 * run outside build index 2, hiding the revive controls and setting GameManger.GameOver. GetTGId
 * and GetTGScenceId pick ids from SDKManager's channel fields.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TGSDKHandle
{
    private static bool isInit;
    private static bool isShow;
    private static string tgsdkId;
    private static string sceneId;
    private static GameObject lockGo;
    private static GameObject TipMenu;
    private static Text logText;

    public static void Initialize()
    {
        isInit = true;
    }

    public static void PreloadAd()
    {
    }

    public static void ShowAd()
    {
        MonoSingleton<DSDKManager>.Instance.ShowVideoAd();
    }

    public static void Show()
    {
    }

    public static void OpenLockUI()
    {
        // isShow records the requested state even when no lock object has been registered yet.
        isShow = true;
        if (lockGo != null)
        {
            lockGo.SetActive(isShow);
        }
    }

    public static void CloseLockUI()
    {
        isShow = false;
        if (lockGo != null)
        {
            lockGo.SetActive(isShow);
            // The revive countdown and button are hidden only when a lock object is registered and
            // the active scene is not build index 2.
            if (SceneManager.GetActiveScene().buildIndex != 2)
            {
                GameManger._instance.fuHuoTimeDaoJiShi.gameObject.SetActive(false);
                GameManger._instance.fuHuoBtn.SetActive(false);
            }
        }
        // Unlike the block above, this runs even with no lock object, so closing the lock UI
        // outside scene 2 always ends the game and calls RecoverBtn.
        if (SceneManager.GetActiveScene().buildIndex != 2)
        {
            GameManger.GameOver = true;
            GameManger._instance.RecoverBtn();
        }
    }

    public static void AdRewardSuccessCallback(Action<string> cb)
    {
    }

    public static void SetLockGo(GameObject go)
    {
        lockGo = go;
    }

    public static void SetTipMenu(GameObject tipMenu)
    {
        TipMenu = tipMenu;
    }

    public static void SetLogText(Text text)
    {
        logText = text;
    }

    private static void ShowLog(string msg)
    {
        if (logText == null)
        {
            return;
        }
        // Messages are appended with no separator, and are dropped while no Text is registered.
        logText.text += msg;
    }

    public static string GetTGId()
    {
        string id = "TGSDK_APP_ID_DEFAULT";
        // Under anysdk the id depends on subChannelId: "ysdk" and "yyh" get their own ids, while
        // any other sub-channel, such as the default "4399", keeps the default. Channels other
        // than anysdk, ios and google also keep the default, and GetTGScenceId makes the same
        // choice.
        if (SDKManager.curChannelId == "anysdk")
        {
            if (SDKManager.subChannelId == "ysdk")
            {
                id = "TGSDK_APP_ID_YSDK";
            }
            else if (SDKManager.subChannelId == "yyh")
            {
                id = "TGSDK_APP_ID_YYH";
            }
        }
        else if (SDKManager.curChannelId == "ios")
        {
            id = "TGSDK_APP_ID_IOS";
        }
        else if (SDKManager.curChannelId == "google")
        {
            id = "TGSDK_APP_ID_GOOGLE";
        }
        return id;
    }

    public static string GetTGScenceId()
    {
        string id = "TGSDK_SCENE_ID_DEFAULT";
        if (SDKManager.curChannelId == "anysdk")
        {
            if (SDKManager.subChannelId == "ysdk")
            {
                id = "TGSDK_SCENE_ID_YSDK";
            }
            else if (SDKManager.subChannelId == "yyh")
            {
                id = "TGSDK_SCENE_ID_YYH";
            }
        }
        else if (SDKManager.curChannelId == "ios")
        {
            id = "TGSDK_SCENE_ID_IOS";
        }
        else if (SDKManager.curChannelId == "google")
        {
            id = "TGSDK_SCENE_ID_GOOGLE";
        }
        return id;
    }

    public static void OpenTipMenu()
    {
        if (TipMenu != null)
        {
            TipMenu.SetActive(true);
            // UiMenu is enabled on every open, so a component that was switched off earlier
            // becomes active again.
            TipMenu.GetComponent<UiMenu>().enabled = true;
        }
    }

    public static void ClosedTipMenu()
    {
        if (TipMenu != null)
        {
            TipMenu.SetActive(false);
        }
    }
}
