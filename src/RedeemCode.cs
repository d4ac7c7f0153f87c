/*
 * Sends a typed redeem code to the server and reports the award it gets. OnClick builds a request
 * from NetWorkManager's "user_c"/"getAward" data plus the code and the device identifier, and
 * CallBack takes the reply. On error it shows the result text; otherwise it builds a tip from the
 * nonzero money and fragment amounts, adds them to GameSetting's totals, saves them and plays a
 * sound. OnEnable puts the tip back to its first text each time the panel is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RedeemCode : MonoBehaviour
{

    public Text codeText;

    public Text tipText;

    /// <summary>
    /// Holds the tip's first text, captured on the first enable, so later enables can restore it
    /// after a redeem result has replaced it.
    /// </summary>
    string defaultStr = "";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        if (defaultStr == "")
        {
            defaultStr = tipText.text;
        }
        tipText.text = defaultStr;
    }

    public void OnClick()
    {
        // An empty code sends no request.
        if (codeText.text == "")
            return;
        MyNetWork<ResultClass> network = NetWorkManager.Instance.GetNetInstance<ResultClass>();
        var dict = NetWorkManager.Instance.GetData("user_c", "getAward");
        dict.TryAdd("code", codeText.text);
        dict.TryAdd("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        network.Request(this, dict, CallBack);
    }

    public void CallBack(bool error,object result)
    {
        if (error)
        {
            tipText.text = result.ToString();
            Debug.Log("error:"+error.ToString() + "  result:" + result);
            return;
        }
        ResultClass award = (ResultClass)System.Convert.ChangeType(result, typeof(ResultClass));
        Debug.Log("error:" + error.ToString() + "  result:" + award.awardChange.money);
        string tip = "兑换成功,获得";
        if (award.awardChange.money != 0)
        {
            tip += award.awardChange.money + "魂火 ";
        }
        if (award.awardChange.fragment != 0)
        {
            tip += award.awardChange.fragment + "个皮肤碎片";
        }
        tipText.text = tip;
        AddMoney(award.awardChange.money, award.awardChange.fragment);
    }

    private void AddMoney(int money,int fragment)
    {
        GameSetting.hunhuonum += money;
        GameSetting.suiPianNum += fragment;
        // The saved user gets the new money total before mSaveUser persists it.
        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
        GameSetting.SaveSuiPianNum();
        loadscence.mSaveUser(true);
        Uimanager._instance.au_huode.Play();
    }
    [System.Serializable]
    class ResultClass {
        public AwardChange awardChange;
    }

    [System.Serializable]
    class AwardChange
    {
        public int money;
        public int fragment;
    }
}
