/*
 * Drives the weapon screen and moves it between two layouts. The equip layout is set by Start,
 * ClosedZhaoYuPage and SetWeaponProperty outside ZhaoYu mode; the ZhaoYu layout is set by
 * OpenZhaoYuPage and SetWeaponProperty in ZhaoYu mode. The stat panels show one weapon and a
 * second one, with arrows comparing each stat to GameSetting.currentWeapon. The draw flow goes
 * UpdateSelectWeaponPage (add cards), OnOkButtonDown (pick one, add it, show the result page),
 * then ClosedSelectWeaponPage (clear, scroll the list to the new item and select it). Shared state
 * lives in MyWeaponGM._instance, and sounds and common panels come from Uimanager._instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
 
public class weaponUiManager : MonoBehaviour
{
    /// <summary>
    /// Hidden with pressStartZY when the ZhaoYu property panel or the select page opens.
    /// ClosedWeaponPropertyMenu shows both again.
    /// </summary>
    public GameObject mFreeZYBtn;

    public Image yiZhuangBeiImage;
    /// <summary>
    /// First stat column, filled by SetWeaponProperty. The parent of each Text must have an arrow
    /// Image at child index 1, which JudgeProperty recolors and flips.
    /// </summary>
    public Text Atk, Crit, CritAtk, ComboAtk, m100Atk, m1000Atk, score;
    /// <summary>
    /// Second stat column, filled by SetInsteadWeaponProperty with the same formats and the same
    /// arrow layout.
    /// </summary>
    public Text AtkInstead, CritInstead, CritAtkInstead, ComboAtkInstead, m100AtkInstead, m1000AtkInstead, scoreInstead;

    public GameObject selectWeaponMenu;
    public GameObject propertyMenu;
    public GameObject yiZhuangBei;
    public GameObject WeaponChuanDaiMode;
    public GameObject WeaponZhaoYuMode;

    public ParticleSystem yiZhuangBeiScoreParticle;
    public ParticleSystem yiXuanZhongScoreParticle;

    public GameObject DestoryTipPage;
    public GameObject propertyZhaoYuBg;
    public GameObject propertyBg;
    public GameObject changeRolePage;
    public GameObject weaponBackGroud;
    public GameObject weaponsPage;
    public GameObject ZhaoYuPage;
    public LeftToRightDemoScript LeftToRightDemoScript;

    public GameObject SelectWeaponPage;
    public GameObject getNewWeaponPage;
    public GameObject SelectWeaponPageTitle;

    public GameObject SelectWeaponPrefab;
    public GameObject SelectDisapperPage;
    public Text weaponBaiRenDes, weaponDaoKuangDes, weaponXueJiDes, WeaponPlayerDes;

    /// <summary>
    /// ClearZYChild moves these objects back under weaponModelPage and then empties the list.
    /// </summary>
    public List<GameObject> ZYHandeChild;
    //武器模型
    public GameObject weaponModelPage;

    public Text hunHuoNum;
    public GameObject hunhuoAnima;
    public GameObject showWeaponModelPage;
    public Color[] weaponColor;
    public HorizontalGalleryDemoScript horizontalGalleryDemoScript;

    public GameObject pressStartZY;
    public GameObject help_Btn;

    void Start()
    {
        // Equip-layout position, also used by SetWeaponProperty and ClosedZhaoYuPage; keep the
        // three in step when moving the panel.
        propertyMenu.transform.localPosition = new Vector3(-86.5f, -130.1f, 0);
        yiZhuangBei.SetActive(true);
        WeaponZhaoYuMode.SetActive(false);
        WeaponChuanDaiMode.SetActive(true);
        propertyZhaoYuBg.SetActive(false);
        propertyBg.SetActive(false);
    }

    private void Update()
    {
        // Set every frame, so the label follows GameSetting.hunhuonum without any change event.
        hunHuoNum.text = GameSetting.hunhuonum.ToString();
    }

    /// <summary>
    /// 更新可选武器界面
    /// </summary>
    /// <param name="weaponId"></param>
    /// <param name="weaponType"></param>
    public void UpdateSelectWeaponPage(int weaponId, int weaponType)
    {
        GameObject weapon = Instantiate(SelectWeaponPrefab);
        // SetParent keeps the world position here. That is why the local position and the 1.5
        // scale are set after parenting, so they are measured from the panel.
        weapon.transform.SetParent(SelectWeaponPage.transform.Find("Panel"));
        weapon.transform.localPosition = new Vector3(0, 0, 0);
        weapon.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        weapon.GetComponent<weaponSelectUi>().InitModel(weaponId, weaponType, true);
    }

    /// <summary>
    /// 清空选择武器界面
    /// </summary>
    public void ClearSelectWeaponPage()
    {
        GameObject panel = SelectWeaponPage.transform.Find("Panel").gameObject;
        // Destroys every candidate card and empties selectWeapons, then sets ishand false on every
        // weapon model. The next draw then starts with no cards and no held models.
        for (int i = 0; i < MyWeaponGM._instance.selectWeapons.Count; i++)
        {
            Destroy(MyWeaponGM._instance.selectWeapons[i].gameObject);
        }

        MyWeaponGM._instance.selectWeapons.Clear();
        for (int i = 0; i < MyWeaponGM._instance.weaponsModel.Count; i++)
        {
            MyWeaponGM._instance.weaponsModel[i].GetComponent<weaponMove>().ishand = false;
        }
    }

    /// <summary>
    /// 设置更新武器属性
    /// </summary>
    /// <param name="myWeapon"></param>
    public void SetWeaponProperty(MyWeapon myWeapon)
    {
        // In ZhaoYu mode the panel moves to x 238, turns 30° about Y and shows the ZhaoYu widgets,
        // while the start buttons are hidden. Otherwise it goes back to x -86.5 with no turn and
        // shows the equip widgets.
        if (MyWeaponGM._instance.isZhaoYuMenu)
        {
            propertyMenu.transform.gameObject.SetActive(true);
            propertyMenu.transform.localPosition = new Vector3(238, -130.1f, 0);
            propertyMenu.transform.localEulerAngles = new Vector3(0, 30, 0);
            WeaponZhaoYuMode.SetActive(true);
            yiZhuangBei.SetActive(false);
            WeaponChuanDaiMode.SetActive(false);
            propertyMenu.transform.GetComponent<UiMenu>().enabled = true;
            propertyZhaoYuBg.SetActive(true);

            propertyBg.SetActive(true);
            pressStartZY.SetActive(false);
            mFreeZYBtn.SetActive(false);
        }

        else
        {
            propertyMenu.SetActive(true);
            propertyMenu.GetComponent<UiMenu>().enabled = true;
            propertyMenu.transform.localPosition = new Vector3(-86.5f, -130.1f, 0);
            propertyMenu.transform.localEulerAngles = new Vector3(0, 0, 0);
            yiZhuangBei.SetActive(true);
            WeaponZhaoYuMode.SetActive(false);
            WeaponChuanDaiMode.SetActive(true);
            propertyBg.SetActive(false);
        }

        Atk.text = myWeapon.WeaponAtk.ToString();
        // Crit is stored as a fraction, so 0.125 shows as "12.5%". The multipliers below get an
        // "x" prefix and one decimal, so 1.5 shows as "x1.5".
        Crit.text = (myWeapon.WeaponCrit * 100).ToString("0.0") + "%";
        CritAtk.text = "x" + myWeapon.WeaponCritAtk.ToString("0.0");
        ComboAtk.text = "x" + myWeapon.WeaponComboAtk.ToString("0.0");
        m100Atk.text = "x" + myWeapon.Weapon100Atk.ToString("0.0");
        m1000Atk.text = "x" + myWeapon.Weapon1000Atk.ToString("0.0");
        score.text = myWeapon.WeaponScore.ToString();

        // The icon index is turned into a sprite name, and that name is used to look up the
        // sprite.
        yiZhuangBeiImage.sprite = ResManagerWeapon.Get.GetSpriteByName(ResManagerWeapon.Get.GetSpriteNameByIndex(myWeapon.icon));
        yiZhuangBeiImage.color = MyWeaponGM._instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore);
        // The particle start colour is given the same tier colour as the icon, so both match for a
        // given score.
        var mymain = yiZhuangBeiScoreParticle.main;
        mymain.startColor = MyWeaponGM._instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore);
        yiZhuangBeiScoreParticle.gameObject.SetActive(true);

        // Arrows change only while a weapon is equipped. With none equipped, they keep the colour
        // and direction from the last call.
        if (GameSetting.currentWeapon != null)
        {
            // The arrows sit beside the first column, which shows this weapon's stats.
            JudgeProperty(myWeapon.WeaponAtk, GameSetting.currentWeapon.WeaponAtk, Atk);
            JudgeProperty(myWeapon.WeaponCrit, GameSetting.currentWeapon.WeaponCrit, Crit);
            JudgeProperty(myWeapon.WeaponCritAtk, GameSetting.currentWeapon.WeaponCritAtk, CritAtk);
            JudgeProperty(myWeapon.WeaponComboAtk, GameSetting.currentWeapon.WeaponComboAtk, ComboAtk);
            JudgeProperty(myWeapon.Weapon100Atk, GameSetting.currentWeapon.Weapon100Atk, m100Atk);
            JudgeProperty(myWeapon.Weapon1000Atk, GameSetting.currentWeapon.Weapon1000Atk, m1000Atk);
        }

        // Hides the menu that SetInsteadWeaponProperty shows, so the later of the two calls
        // decides whether it is visible.
        selectWeaponMenu.SetActive(false);
    }

    public void SetInsteadWeaponProperty(MyWeapon myWeapon)
    {
        // Same formats as the first column, so both columns line up for comparison.
        AtkInstead.text = myWeapon.WeaponAtk.ToString();
        CritInstead.text = (myWeapon.WeaponCrit * 100).ToString("0.0") + "%";
        CritAtkInstead.text = "x" + myWeapon.WeaponCritAtk.ToString("0.0");
        ComboAtkInstead.text = "x" + myWeapon.WeaponComboAtk.ToString("0.0");
        m100AtkInstead.text = "x" + myWeapon.Weapon100Atk.ToString("0.0");
        m1000AtkInstead.text = "x" + myWeapon.Weapon1000Atk.ToString("0.0");
        scoreInstead.text = myWeapon.WeaponScore.ToString();

        if (GameSetting.currentWeapon != null)
        {
            JudgeProperty(myWeapon.WeaponAtk, GameSetting.currentWeapon.WeaponAtk, AtkInstead);
            JudgeProperty(myWeapon.WeaponCrit, GameSetting.currentWeapon.WeaponCrit, CritInstead);
            JudgeProperty(myWeapon.WeaponCritAtk, GameSetting.currentWeapon.WeaponCritAtk, CritAtkInstead);
            JudgeProperty(myWeapon.WeaponComboAtk, GameSetting.currentWeapon.WeaponComboAtk, ComboAtkInstead);
            JudgeProperty(myWeapon.Weapon100Atk, GameSetting.currentWeapon.Weapon100Atk, m100AtkInstead);
            JudgeProperty(myWeapon.Weapon1000Atk, GameSetting.currentWeapon.Weapon1000Atk, m1000AtkInstead);
        }

        // The menu opens only when MyWeaponGM has a selected weapon.
        if (MyWeaponGM._instance.selectWeapon != null)
            selectWeaponMenu.SetActive(true);
    }

    /// <summary>
    /// 属性对比
    /// </summary>
    public void JudgeProperty(int selectWeapon, int currentWeapon, Text text)
    {
        // A higher value gets a red arrow with y scale 1, and a lower one gets a green arrow
        // flipped by y scale -1. When the values are equal, the alpha is set to 0 and the scale
        // stays as before. For example, 120 against 100 gives a red arrow.
        if (selectWeapon > currentWeapon)
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = Color.red;
            text.transform.parent.GetChild(1).localScale = new Vector3(1, 1, 1);
        }
        else if (selectWeapon < currentWeapon)
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = Color.green;
            text.transform.parent.GetChild(1).localScale = new Vector3(1, -1, 1);
        }
        else
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = new Color(0, 0, 0, 0);
        }
    }

    public void JudgeProperty(double selectWeapon, double currentWeapon, Text text)
    {
        // Same rules for the fractional stats, using exact double comparison, so only identical
        // values hide the arrow.
        if (selectWeapon > currentWeapon)
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = Color.red;
            text.transform.parent.GetChild(1).localScale = new Vector3(1, 1, 1);
        }
        else if (selectWeapon < currentWeapon)
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = Color.green;
            text.transform.parent.GetChild(1).localScale = new Vector3(1, -1, 1);
        }
        else
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = new Color(0, 0, 0, 0);
        }
    }


    /// <summary>
    /// 关闭武器属性面板
    /// </summary>
    public void ClosedWeaponPropertyMenu()
    {
        // Only the UiMenu component is turned off here; the panel object stays active.
        propertyMenu.GetComponent<UiMenu>().enabled = false;
        MyWeaponGM._instance.ClearYiXuanZhong();
        // Also plays the button sound, through ClosedDestoryWeaponPage.
        ClosedDestoryWeaponPage();
        showWeaponModelPage.SetActive(false);
        pressStartZY.SetActive(true);
        mFreeZYBtn.SetActive(true);
        MyWeaponGM._instance.weaponuiManager.help_Btn.SetActive(true);
    }

    /// <summary>
    /// 拆解面板
    /// </summary>
    public void OpenDestoryWeaponPage()
    {
        // Needs MyWeaponGM._instance.selectWeapon to be set and to carry a weaponItem. Its icon
        // sprite and tint are copied into child 2 of the tip page.
        Uimanager._instance.au_QueRenChaiJieTanChuang.Play();
        DestoryTipPage.SetActive(true);
        DestoryTipPage.GetComponent<UiMenu>().enabled = true;
        DestoryTipPage.transform.GetChild(2).GetComponent<Image>().sprite =
            MyWeaponGM._instance.selectWeapon.GetComponent<weaponItem>().mIcon.sprite;
        DestoryTipPage.transform.GetChild(2).GetComponent<Image>().color =
            MyWeaponGM._instance.selectWeapon.GetComponent<weaponItem>().mIcon.color;
    }

    public void ClosedDestoryWeaponPage()
    {
        Uimanager._instance.au_anniu.Play();
        // Closing turns off the UiMenu but leaves the page active.
        DestoryTipPage.GetComponent<UiMenu>().enabled = false;
        Debug.Log("12321321331231231313");
    }

    /// <summary>
    /// 召唤
    /// </summary>
    public void OpenZhaoYuPage()
    {
        Uimanager._instance.au_anniu.Play();
        Uimanager._instance.au_ZyBgm.Play();
        // Music is lowered to 0.1 while the ZhaoYu music plays, and ClosedZhaoYuPage sets it back
        // to 0.4.
        Uimanager._instance.transform.GetComponent<AudioSource>().volume = 0.1f;
        MyWeaponGM._instance.isZhaoYuMenu = true;
        ZhaoYuPage.SetActive(true);
        changeRolePage.SetActive(false);
        weaponBackGroud.SetActive(false);
        weaponsPage.SetActive(false);
        propertyZhaoYuBg.SetActive(true);
        propertyMenu.SetActive(false);
        Uimanager._instance.bottomSelection.SetActive(false);
        Uimanager._instance.light.SetActive(false);
        // The list is refreshed on every open except the first.
        if (isOpenedZhaoYuPage == true)
        {
            LeftToRightDemoScript.UpdateData();
        }

        isOpenedZhaoYuPage = true;
        // Models are brought in one by one, and the quality level is raised to 3. ClosedZhaoYuPage
        // hands quality back to Uimanager.ChangeQuality.
        StartCoroutine(InitWeaponZYModel(MyWeaponGM._instance.weaponsModel));
        QualitySettings.SetQualityLevel(3);
    }

    /// <summary>
    /// Set true on the first OpenZhaoYuPage call and never cleared in this class.
    /// </summary>
    private bool isOpenedZhaoYuPage = false;

    /// <summary>
    /// 关闭召唤页面
    /// </summary>
    public void ClosedZhaoYuPage()
    {
        Uimanager._instance.au_anniu.Play();
        Uimanager._instance.au_ZyBgm.Stop();
        Uimanager._instance.transform.GetComponent<AudioSource>().volume = 0.4f;
        // Reverses OpenZhaoYuPage and restores the equip layout that Start sets.
        MyWeaponGM._instance.isZhaoYuMenu = false;
        ZhaoYuPage.SetActive(false);
        changeRolePage.SetActive(true);
        weaponBackGroud.SetActive(true);
        weaponsPage.SetActive(true);
        Uimanager._instance.bottomSelection.SetActive(true);
        Uimanager._instance.light.SetActive(true);
        propertyMenu.transform.localPosition = new Vector3(-86.5f, -130.1f, 0);
        yiZhuangBei.SetActive(true);
        WeaponZhaoYuMode.SetActive(false);
        WeaponChuanDaiMode.SetActive(true);
        propertyZhaoYuBg.SetActive(false);
        propertyBg.SetActive(false);
        propertyMenu.SetActive(true);


        propertyMenu.GetComponent<UiMenu>().enabled = true;
        // After the pages are shown again, the role view, the list, the gallery and the selection
        // are refreshed for MyWeaponGM's roleNum, in this order.
        Uimanager._instance.WeaponMenu.GetComponent<UiRoleMove>().OnEnable();
        LeftToRightDemoScript.UpdateData();
        horizontalGalleryDemoScript.OnChangeRole(MyWeaponGM._instance.roleNum);
        MyWeaponGM._instance.updateYiXuanZhong();
        MyWeaponGM._instance.weaponuiManager.horizontalGalleryDemoScript.myTopToBottomDemoScript.
            OnChangeRoleWeaponShow(MyWeaponGM._instance.roleNum);
        showWeaponModelPage.SetActive(false);
        Uimanager._instance.ChangeQuality();
    }

    //抽卡武器
    public void OnOkButtonDown()
    {
        // Hides every card that is not selected. If several are selected, the last one in the list
        // wins.
        var weaponType = 0;
        var id = 0;
        GameObject weapon = null;
        for (int i = 0; i < MyWeaponGM._instance.selectWeapons.Count; i++)
        {
            if (!MyWeaponGM._instance.selectWeapons[i].GetComponent<weaponSelectUi>().isSelect)
            {
                MyWeaponGM._instance.selectWeapons[i].SetActive(false);
            }
            else
            {
                weapon = MyWeaponGM._instance.selectWeapons[i];
                weaponType = weapon.GetComponent<weaponSelectUi>().weapontType;
                id = weapon.GetComponent<weaponSelectUi>().weaponId;
            }
        }

        if (weapon == null)
        {
            // With nothing selected, a card is picked at random. The int Range excludes its upper
            // bound, so 3 cards give index 0 to 2.
            int selectNum = UnityEngine.Random.Range(0, MyWeaponGM._instance.selectWeapons.Count);

            weapon = MyWeaponGM._instance.selectWeapons[selectNum];
            weapon.GetComponent<weaponSelectUi>().isSelect = true;
            weaponType = weapon.GetComponent<weaponSelectUi>().weapontType;
            id = weapon.GetComponent<weaponSelectUi>().weaponId;
            weapon.SetActive(true);
        }

        // Every model is reset and the staggered entry starts again.
        for (int i = 0; i < MyWeaponGM._instance.weaponsModel.Count; i++)
        {
            MyWeaponGM._instance.weaponsModel[i].GetComponent<weaponMove>().ishand = false;
            MyWeaponGM._instance.weaponsModel[i].GetComponent<weaponMove>().ResetPos();
        }

        StartCoroutine(InitWeaponZYModel(MyWeaponGM._instance.weaponsModel));
        MyWeaponGM._instance.AddWeapon(weaponType, id);

        // The last entry of myWeapons is read as the weapon AddWeapon just added.
        OpenAndSetGetNewMweaponUi(MyWeaponGM._instance.myWeapons[MyWeaponGM._instance.myWeapons.Count - 1].icon,
            MyWeaponGM._instance.myWeapons[MyWeaponGM._instance.myWeapons.Count - 1].WeaponScore);
        SelectWeaponPageTitle.SetActive(false);
        // Shows the effect on the chosen card only.
        weapon.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        //选择武器显示粒子特效

        weapon.GetComponent<weaponSelectUi>().currentEffect.SetActive(true);
        weapon.GetComponent<weaponSelectUi>().selectParticl.transform.GetChild(0).localScale = Vector3.one;
        weapon.GetComponent<weaponSelectUi>().selectParticl.transform.GetChild(1).localScale = Vector3.one;
        var main = weapon.GetComponent<weaponSelectUi>().currentEffect.transform.GetChild(0)
            .GetComponent<ParticleSystem>().main;
        // The colours come from the result page icon, which OpenAndSetGetNewMweaponUi has just
        // tinted from the score. That call must therefore come first.
        main.startColor = getNewWeaponPage.transform.GetChild(0).GetChild(1).GetComponent<Image>().color;
        var main1 = weapon.transform.GetChild(0).GetComponent<ParticleSystem>().main;
        main1.startSize = 1.0f;
        main1.startColor = getNewWeaponPage.transform.GetChild(0).GetChild(1).GetComponent<Image>().color;
    }

    /// <summary>
    /// 初始化武器模型
    /// </summary>
    public IEnumerator InitWeaponZYModel(List<GameObject> gb)
    {
        // A single WaitForSeconds is reused, so models start 0.25 s apart. With 4 models, the last
        // one starts at 0.75 s.
        WaitForSeconds wait = new WaitForSeconds(0.25f);
        for (int i = 0; i < gb.Count; i++)
        {
            gb[i].SetActive(true);
            // The object is turned on before its weaponMove is enabled and its position is set.
            gb[i].GetComponent<weaponMove>().enabled = true;
            gb[i].GetComponent<weaponMove>().InitPos();

            yield return wait;
        }
    }

    /// <summary>
    /// 打开选择武器界面
    /// </summary>
    public void OpenSelectWeaponPage()
    {
        Uimanager._instance.au_XuanZeBinQiPanel.Play();
        // Also shows the title, which OnOkButtonDown hides again once a card is chosen.
        SelectWeaponPage.SetActive(true);
        SelectWeaponPageTitle.SetActive(true);
        pressStartZY.SetActive(false);
        mFreeZYBtn.SetActive(false);
    }

    /// <summary>
    /// 关闭选择武器界面
    /// </summary>
    public void ClosedSelectWeaponPage()
    {
        Uimanager._instance.au_anniu.Play();
        SelectWeaponPage.SetActive(false);
        getNewWeaponPage.SetActive(false);

        SelectDisapperPage.SetActive(false);
        // Cards and held models are cleared before the list is scrolled.
        ClearSelectWeaponPage();
        ClearZYChild();
        // Scrolls to index TotalItemCount with offset 0, then looks for the item at index
        // TotalItemCount - 1 that is marked new. The first match is selected with a simulated
        // pointer-down, and the loop stops there.
        LeftToRightDemoScript.mLoopListView.MovePanelToItemIndex(WeaponDataMgr.Get.TotalItemCount, 0f);
        for (int i = 0; i < MyWeaponGM._instance.weaponItems.Count; i++)
        {
            if (MyWeaponGM._instance.weaponItems[i].GetComponent<weaponItem>().mItemDataIndex ==
                WeaponDataMgr.Get.TotalItemCount - 1 && MyWeaponGM._instance.weaponItems[i].GetComponent<weaponItem>().MyWeapon.isNew == true)
            {
                MyWeaponGM._instance.weaponItems[i].GetComponent<weaponItem>().MyOnPointerDown();
                return;
            }
        }
    }

    /// <summary>
    /// 清空手持状态
    /// </summary>
    public void ClearZYChild()
    {
        if (ZYHandeChild != null)
        {
            for (int i = 0; i < ZYHandeChild.Count; i++)
            {
                // Each object goes back under weaponModelPage before the list is emptied.
                ZYHandeChild[i].transform.SetParent(weaponModelPage.transform);
            }
        }

        ZYHandeChild.Clear();
    }


    /// <summary>
    /// 打开获得武器界面并设置图片
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="weaponScore"></param>
    public void OpenAndSetGetNewMweaponUi(int icon, int weaponScore)
    {
        Uimanager._instance.au_GetBinQi.Play();

        // Expected layout: child 0 holds the icon at child 1 and the score Text at child 2, and
        // that Text has a ParticleSystem as its child 0.
        Image iconImage = getNewWeaponPage.transform.GetChild(0).GetChild(1).GetComponent<Image>();
        Text getWeaponScore = getNewWeaponPage.transform.GetChild(0).GetChild(2).GetComponent<Text>();
        // The main module is a handle to the particle system, so setting startColor on this local
        // changes the system.
        var mymian = getWeaponScore.transform.GetChild(0).GetComponent<ParticleSystem>().main;
        // The page is shown before its icon, score and colours are filled in.
        getNewWeaponPage.SetActive(true);
        iconImage.sprite = ResManagerWeapon.Get.GetSpriteByIndex(icon);
        iconImage.color = SetImageColor(weaponScore);
        getWeaponScore.text = weaponScore.ToString();
        mymian.startColor = SetImageColor(weaponScore);
        SelectDisapperPage.SetActive(true);
    }

    /// <summary>
    /// 判断摧毁后消失界面的图片颜色
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    public Color SetImageColor(int score)
    {
        // Score tiers: 1–30 green, 31–60 blue, 61–80 magenta, 81–95 yellow, 96–100 red. Any other
        // value, such as 0, a negative number or a value above 100, falls through to green. For
        // example, 85 gives yellow.
        if (score >= 1 && score <= 30)
        {
            return Color.green;
        }

        if (score >= 31 && score <= 60)
        {
            return Color.blue;
        }

        if (score >= 61 && score <= 80)
        {
            return Color.magenta;
        }

        if (score >= 81 && score <= 95)
        {
            return Color.yellow;
        }

        if (score >= 96 && score <= 100)
        {
            return Color.red;
        }

        return Color.green;
    }
}
