/*
 * Shows one of three item descriptions in a shared panel, and each button toggles the panel on and
 * off with its own click counter. Pressing a button resets the other two counters, so only
 * repeated clicks on the same button hide the panel. Every press also closes the shop through
 * mOnMouseDown. Awake stores the latest instance in _instance.
 */
using UnityEngine;
using UnityEngine.UI; 


public class levelButton : MonoBehaviour
{
    public static levelButton _instance;
    public GameObject leveldescribe;

    public GameObject BloodlevelDes;
    public GameObject AcrosslevelDes;
    public GameObject ShieldlevelDes;

    int Bloodbtnnum;
    int Acrossbtnnum;
    int Shieldbtnnum;
    private void Awake()
    {
        _instance = this;
    }


    public void mOnMouseDown()
    {
        Uimanager._instance.CloseShop();
    }
    public void mOnMouseExit()
    {
        leveldescribe.SetActive(false); 
    }
    /// <summary>
    /// 血包描述
    /// </summary>
    public void mBloodDescribe()
    {
        Acrossbtnnum = 0;
        Shieldbtnnum = 0;
        // Example: Blood then Blood sets the counter to 1 and then 2, so the panel shows and then
        // hides with the counter back at 0. Blood, Cross, Blood shows it every time, because Cross
        // zeroed Bloodbtnnum.
        Bloodbtnnum+=1;
        if (Bloodbtnnum == 2)
        {
            leveldescribe.SetActive(false);
            Bloodbtnnum = 0;
        }
        else
        {
            leveldescribe.SetActive(true);
        }
        // The matching description is switched on even when the panel was just hidden, so the
        // panel opens on it next time.
        BloodlevelDes.SetActive(true);
        AcrosslevelDes.SetActive(false);
        ShieldlevelDes.SetActive(false);
        mOnMouseDown();
    }
    /// <summary>
    /// 穿墙
    /// </summary>
    public void mCrossDescribe()
    {
        Bloodbtnnum = 0;
        Shieldbtnnum = 0;
        Acrossbtnnum += 1;
        if (Acrossbtnnum == 2)
        {
            leveldescribe.SetActive(false);
            Acrossbtnnum = 0;
        }
        else
        {
            leveldescribe.SetActive(true);
        }
        BloodlevelDes.SetActive(false);
        AcrosslevelDes.SetActive(true);
        ShieldlevelDes.SetActive(false);
        mOnMouseDown();
    }
    /// <summary>
    /// 无敌
    /// </summary>
    public void mWudiDescribe()
    {
        Acrossbtnnum = 0;
        Bloodbtnnum = 0;
        Shieldbtnnum += 1;
        if (Shieldbtnnum == 2)
        {
            leveldescribe.SetActive(false);
            Shieldbtnnum = 0;
        }
        else
        {
            leveldescribe.SetActive(true);
        }
        BloodlevelDes.SetActive(false);
        AcrosslevelDes.SetActive(false);
        ShieldlevelDes.SetActive(true);
        mOnMouseDown();
    }
}
