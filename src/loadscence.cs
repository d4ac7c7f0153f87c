/*
 * Boots the game from a loading scene and keeps the player record in static fields that later
 * scenes use. Awake restores the saved user JSON from ObscuredPrefs, or asks SDKManager to load
 * data when none is stored. It then starts an async load of the next scene in build order with
 * activation held, and a second coroutine releases activation after 2.6 seconds. SaveGame writes
 * myuser back to ObscuredPrefs and, when logged in, to SDKManager. myCheakdingdan sends each
 * pending order number to a server, grants currency by product id, removes the order and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class loadscence : MonoBehaviour
{
    public static loadscence _instance;
    public static List<testfuwen> loadMyFuWenList = new List<testfuwen>();
    public static List<string> loadMyFuWenNumberList = new List<string>();
    /// <summary>
    /// Pending order numbers, restored in Awake from the JSON text in myuser.usermydingdan. Each
    /// settled order is removed and the list is serialised back into myuser before saving.
    /// </summary>
    public static List<string> usermydingdan = new List<string>();
    public static bool isLogin = false;
    /// <summary>
    /// Assigned by loadScene and read by CompletLoadScene. CompletLoadScene starts first but yields
    /// for 2.6 seconds straight away, and loadScene, started later in the same Awake, assigns this
    /// before its own first yield.
    /// </summary>
    private AsyncOperation async;
    public static myUser myuser;
    /// <summary>
    /// One more than the number of the last entry in loadMyFuWenList, as set by loadFuWen.
    /// </summary>
    public static int num;
    public static bool ishavefuwen = false;
    private testfuwen loadfuwen;
    private static long endSaveGameTime = 0L;
    void Awake()
    {
        MonoSingleton<DSDKManager>.Instance.Login();
        _instance = this;
        // The object survives scene changes, so the coroutines started below keep running after
        // the next scene activates.
        DontDestroyOnLoad(this);
        Application.targetFrameRate = 60;
        StartCoroutine(CompletLoadScene());
        myuser = new myUser();
        SDKManager.Login();
        // GetString is given null as its default, so null here means nothing has been saved under
        // this key yet.
        string localUser = ObscuredPrefs.GetString("myuser", null);
        if (localUser != null)
            {
                myuser = JsonMapper.ToObject<myUser>(localUser);
                // userTaskList is itself JSON text inside the record and is parsed a second time
                // into the task list.
                taskManager.mytaskList = JsonMapper.ToObject<List<task>>(myuser.userTaskList);
                // When the record carries no order list, the static list keeps its current
                // contents.
                if (myuser.usermydingdan != null)
                {
                    usermydingdan = JsonMapper.ToObject<List<string>>(myuser.usermydingdan);
                }
            if (isLogin)
            {
                SDKManager.SaveGameData(localUser);
            }
                // "fristGame" is set to 2 when a saved record exists and to -1 when it does not.
                PlayerPrefs.SetInt("fristGame", 2);
            }
            else
            {
                PlayerPrefs.SetInt("fristGame", -1);
                SDKManager.LoadData();
            }
        // Started only after the saved state above has been restored.
        StartCoroutine(loadScene());
        ishavefuwen = false;
        Dictionary<string, object> paromaers = new Dictionary<string, object>();
        paromaers.Add("jinruloading", "1");
    }
    /// <summary>
    /// Reads the fuwen list from myuser only when its JSON is neither null nor "[]". In that case
    /// it stores the list, sets num to one past the number of the last element (numbers 0, 1, 4
    /// give num 5) and sets ishavefuwen. Otherwise the lists, num and ishavefuwen are left as they
    /// are.
    /// </summary>
    public void loadFuWen()
    {
        string fuWenListJson = myuser.userFuWenList;

        if (fuWenListJson != null&& fuWenListJson!= "[]")
        {
            if (myuser.userFuWenList != "[]")
            {
                loadMyFuWenList = JsonMapper.ToObject<List<testfuwen>>(myuser.userFuWenList);
                Debug.Log(loadMyFuWenList.Count);
                loadfuwen = JsonMapper.ToObject<List<testfuwen>>(myuser.userFuWenList)[loadMyFuWenList.Count - 1];
                Debug.Log(loadfuwen.number);
                num = loadfuwen.number + 1;
            }
            ishavefuwen = true;
        }
    }
    IEnumerator loadScene()
    {
        // Requires a scene after the active one in the build order.
        async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex+1);
        // With activation held, the load does not finish and this coroutine stays suspended until
        // CompletLoadScene allows activation.
        async.allowSceneActivation = false;
        yield return async;
        
    }
    IEnumerator CompletLoadScene()
    {
        // The loading scene shows for at least 2.6 seconds. If loading takes longer, the switch
        // happens when loading completes.
        yield return new WaitForSeconds(2.6f);
        
        async.allowSceneActivation = true;
    }
    /// <summary>
    /// Both paths save at once, and the flag only decides whether the attempt is logged first.
    /// </summary>
    public static void mSaveUser(bool isImmediately = false)
    {
        if (isImmediately)
        {
            SaveGame();
            return;
        }
        
        Debug.Log("尝试保存游戏数据....");
        SaveGame();
    }
    /// <summary>
    /// Static, so it must be passed to StartCoroutine on some live MonoBehaviour. It waits
    /// delaySeconds and then runs action if one was given.
    /// </summary>
    static IEnumerator OnDelayDo(Action action, float delaySeconds = .0f)
    {
        yield return new WaitForSeconds(delaySeconds);
        action?.Invoke();
    }
    /// <summary>
    /// Serialises myuser, then overwrites userhunhuonum and userleijiScore in the JSON tree with
    /// their int-cast values before serialising again, so the stored text holds these two fields as
    /// plain ints.
    /// </summary>
    static void SaveGame()
    {
        string userJson = JsonMapper.ToJson(myuser);
        int ints_to_add_userhunhuonum = (int)myuser.userhunhuonum;
        int ints_to_add_userleijiScore = (int)myuser.userleijiScore;
        JsonData data = JsonMapper.ToObject<JsonData>(userJson);
        data["userhunhuonum"] = ints_to_add_userhunhuonum;
        data["userleijiScore"] = ints_to_add_userleijiScore;

        string newString = JsonMapper.ToJson(data);
        // Awake reads this same key on the next launch.
        ObscuredPrefs.SetString("myuser", newString);


        Debug.Log(newString);
        Debug.Log("已保存游戏数据");
        if (isLogin)
        {
            SDKManager.SaveGameData(newString);
        }

    }

    /// <summary>
    /// Running totals shared by all Cheakdingdan coroutines started from one myCheakdingdan call.
    /// They are reset there, and each coroutine adds its grants before showing the totals so far.
    /// </summary>
    int mHunHuo;
    int mSuiPian;
    public void myCheakdingdan()
    {
        if (usermydingdan != null)
        {
            Debug.Log("myCheakdingdan!!! " + usermydingdan.Count);
            mSuiPian = 0;
            mHunHuo = 0;

            if (usermydingdan.Count > 0)
            {
                // One coroutine per order, all running at once. Each waits 2 seconds first, so
                // this loop finishes before any of them removes an entry from the list.
                for (int i = 0; i < usermydingdan.Count; i++)
                { 
                    StartCoroutine(Cheakdingdan(usermydingdan[i]));
                }
               
            }
            else 
            {
                // An empty list ends the flow at once: the loading menu is hidden and the fixed
                // no-order tip is shown.
                Debug.Log("myCheakdingdan2!!!");
                Uimanager._instance.iapLoadingmemu.SetActive(false);
                Uimanager._instance.tipPanel.SetActive(true);
                Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
                Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text = "没有可补订单";
            }

        }
        else
        {
            Debug.Log("myCheakdingdan2!!!");
            Uimanager._instance.iapLoadingmemu.SetActive(false);
            Uimanager._instance.tipPanel.SetActive(true);
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text = "没有可补订单";
        }
        
    }
    /// <summary>
    /// Posts orderNo to the order endpoint and reads result.billInfoChange.result and productId
    /// from the JSON reply.
    /// </summary>
    public IEnumerator Cheakdingdan(string orderNo)
    {
        yield return new WaitForSeconds(2f);
        WWWForm form = new WWWForm();
        form.AddField("orderNo", orderNo);
        WWW www = new WWW("http://www.orders.example:82/shop/index.php/ajaxgateway/index/pay_c/billSubmit", form);
        yield return www;


        // On a network error it shows the no-order tip and stops. The order stays in the list for
        // a later attempt.
        if (www.error != null)
        {
            Debug.Log(www.error);
            Uimanager._instance.iapLoadingmemu.SetActive(false);
            Uimanager._instance.tipPanel.SetActive(true);
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text = "没有可补订单";
            yield break;
        }
        JsonData jsonInfro = JsonMapper.ToObject(www.text);
        string a = jsonInfro["result"]["billInfoChange"]["result"].ToString();
        string b = jsonInfro["result"]["billInfoChange"]["productId"].ToString();
        Debug.Log(a + "ok");
        Debug.Log(b + "productId");
        // Result "0" removes the order and saves without granting anything. Result "1" grants by
        // productId and then removes and saves. Any other result leaves the order pending.
        if (a == "0")
        {
            usermydingdan.Remove(orderNo);
            myuser.usermydingdan = JsonMapper.ToJson(usermydingdan);
            mSaveUser(true);
        }
        if (a == "1")
        {
            // Adds 3300 hunhuo. If jiesuo_num is 0 it is raised to 1, task 18 is updated and
            // checked, and achievement tip 0 is shown. The three checks after that set daokuangsuo
            // and xuejisuo from the final value: 0 shows both, 1 shows only xuejisuo, and 2 or -1
            // hides both.
            if (b == "hunhuo_1")
            {
                GameSetting.hunhuonum += 3300;
                mHunHuo += 3300;

                if (GameSetting.jiesuo_num < 1 && GameSetting.jiesuo_num != -1)
                {
                    GameSetting.jiesuo_num = 1;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    taskManager._instacnce.OnOpenTaskMemu();
                    taskManager._instacnce.ShowCompleteAchTip(18, 0);
                }
                if (GameSetting.jiesuo_num == 0)
                {
                    Uimanager._instance.daokuangsuo.SetActive(true);
                    Uimanager._instance.xuejisuo.SetActive(true);

                }
                if (GameSetting.jiesuo_num == 1)
                {
                    Uimanager._instance.daokuangsuo.SetActive(false);
                    Uimanager._instance.xuejisuo.SetActive(true);
                }
                if (GameSetting.jiesuo_num == 2 || GameSetting.jiesuo_num == -1)
                {
                    Uimanager._instance.daokuangsuo.SetActive(false);
                    Uimanager._instance.xuejisuo.SetActive(false);
                }
            }

            if (b == "hunhuo_2")
            {
                GameSetting.hunhuonum += 13200;
                mHunHuo += 13200;

                // Walks task 18 through 1 and then 2, checking completion after each step so both
                // stages are evaluated. It then shows achievement tip 1.
                if (GameSetting.jiesuo_num < 2)
                {
                    GameSetting.jiesuo_num = 1;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    GameSetting.jiesuo_num = 2;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    taskManager._instacnce.OnOpenTaskMemu();
                    taskManager._instacnce.ShowCompleteAchTip(18, 1);
                }
                if (GameSetting.jiesuo_num == 0)
                {
                    Uimanager._instance.daokuangsuo.SetActive(true);
                    Uimanager._instance.xuejisuo.SetActive(true);

                }
                if (GameSetting.jiesuo_num == 1)
                {
                    Uimanager._instance.daokuangsuo.SetActive(false);
                    Uimanager._instance.xuejisuo.SetActive(true);
                }
                if (GameSetting.jiesuo_num == 2 || GameSetting.jiesuo_num == -1)
                {
                    Uimanager._instance.daokuangsuo.SetActive(false);
                    Uimanager._instance.xuejisuo.SetActive(false);
                }
            }

            if (b == "hunhuo_3")
            {
                GameSetting.hunhuonum += 33000;
                mHunHuo += 33000;

                // Runs when jiesuo_num is below 2 or task 18 is not yet "-1". It steps the task
                // through 1, 2 and then "-1", leaves jiesuo_num at -1, and shows achievement tip
                // 2.
                if (GameSetting.jiesuo_num < 2 || taskManager.mytaskList[18].currentvalue != "-1")
                {
                    GameSetting.jiesuo_num = 1;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    GameSetting.jiesuo_num = 2;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    GameSetting.jiesuo_num = 2;
                    taskManager.mytaskList[18].currentvalue = "-1";
                    GameSetting.jiesuo_num = -1;
                    taskManager._instacnce.CheakTasksComplete();
                    taskManager._instacnce.OnOpenTaskMemu();
                    taskManager._instacnce.ShowCompleteAchTip(18, 2);
                }
                if (GameSetting.jiesuo_num == 0)
                {
                    Uimanager._instance.daokuangsuo.SetActive(true);
                    Uimanager._instance.xuejisuo.SetActive(true);

                }
                if (GameSetting.jiesuo_num == 1)
                {
                    Uimanager._instance.daokuangsuo.SetActive(false);
                    Uimanager._instance.xuejisuo.SetActive(true);
                }
                if (GameSetting.jiesuo_num == 2 || GameSetting.jiesuo_num == -1)
                {
                    Uimanager._instance.daokuangsuo.SetActive(false);
                    Uimanager._instance.xuejisuo.SetActive(false);
                }
            }

            if (b == "hunhuo_4")
            {
                // Grants 74800 hunhuo and 68 suipian. It refreshes both labels, persists the
                // suipian count, and then applies the same unlock chain as hunhuo_3.
                GameSetting.hunhuonum += 74800;
                GameSetting.suiPianNum += 68;
                mHunHuo += 74800;
                mSuiPian += 68;

                myfuwen._instance.hunhuoui_text.text = "" + GameSetting.hunhuonum;
                Uimanager._instance.iaphunhuonum.text = "" + GameSetting.hunhuonum;
                GameSetting.SaveSuiPianNum();

                myuser.userhunhuonum = GameSetting.hunhuonum;

                if (GameSetting.jiesuo_num < 2 || taskManager.mytaskList[18].currentvalue != "-1")
                {
                    GameSetting.jiesuo_num = 1;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    GameSetting.jiesuo_num = 2;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    GameSetting.jiesuo_num = 2;
                    taskManager.mytaskList[18].currentvalue = "-1";
                    GameSetting.jiesuo_num = -1;
                    taskManager._instacnce.CheakTasksComplete();
                    taskManager._instacnce.OnOpenTaskMemu();
                    taskManager._instacnce.ShowCompleteAchTip(18, 2);
                }
                if (GameSetting.jiesuo_num == 0)
                {
                    Uimanager._instance.daokuangsuo.SetActive(true);
                    Uimanager._instance.xuejisuo.SetActive(true);

                }
                if (GameSetting.jiesuo_num == 1)
                {
                    Uimanager._instance.daokuangsuo.SetActive(false);
                    Uimanager._instance.xuejisuo.SetActive(true);
                }
                if (GameSetting.jiesuo_num == 2 || GameSetting.jiesuo_num == -1)
                {
                    Uimanager._instance.daokuangsuo.SetActive(false);
                    Uimanager._instance.xuejisuo.SetActive(false);
                }
            }

            if (b == "suipian_1")
            {
                // Grants 300 suipian and 3000 hunhuo and does not change jiesuo_num.
                GameSetting.suiPianNum += 300;
                GameSetting.hunhuonum += 3000;
                mHunHuo += 3000;
                mSuiPian += 300;

                GameSetting.SaveSuiPianNum();
                myfuwen._instance.hunhuoui_text.text = "" + GameSetting.hunhuonum;
                Uimanager._instance.iaphunhuonum.text = "" + GameSetting.hunhuonum;

                myuser.userhunhuonum = GameSetting.hunhuonum;
            }

            // Labels are refreshed for every product only when their objects still exist.
            if (myfuwen._instance && myfuwen._instance.hunhuoui_text)
            {
                myfuwen._instance.hunhuoui_text.text = "" + GameSetting.hunhuonum;
            }

            if (Uimanager._instance && Uimanager._instance.iaphunhuonum)
            {
                Uimanager._instance.iaphunhuonum.text = "" + GameSetting.hunhuonum;
            }

            // Runs for any "1" result, even an unrecognised productId, so that order is removed
            // and saved either way.
            myuser.userhunhuonum = GameSetting.hunhuonum;
            usermydingdan.Remove(orderNo);
            myuser.usermydingdan = JsonMapper.ToJson(usermydingdan);
            mSaveUser(true);
        }
        // Every product grants hunhuo, so a nonzero mHunHuo means something was granted. For
        // example, if orders hunhuo_1 and suipian_1 are checked together, the first to finish
        // shows 3300 and 0, and the second shows 6300 and 300. If nothing was granted, the
        // no-order tip appears.
        if (mHunHuo != 0)
        {
            Uimanager._instance.iapLoadingmemu.SetActive(false);
            Uimanager._instance.tipPanel.SetActive(true);
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text = "获得" + mHunHuo + "魂火" + "\n" + "获得" + mSuiPian + "碎片";
        }
        else
        {
            Uimanager._instance.iapLoadingmemu.SetActive(false);
            Uimanager._instance.tipPanel.SetActive(true);
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text = "没有可补订单";
        }
    }
}
